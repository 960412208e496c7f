using System.Web.UI.WebControls;
using System.Drawing;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// 定数クラスを記述するクラスです。
	/// </summary>
	internal class ConstUtility
	{

		/// <summary>
		/// デフォルトの数値を定義しているクラスです。
		/// </summary>
		internal class ControlClassDefaultValue
		{
			/// <summary>デフォルトのトップを設定します。</summary>
			public static readonly int TOP = 1;
			/// <summary>デフォルトのレフトを設定します。</summary>
			public static readonly int LEFT = 1;
			/// <summary>デフォルトのヘッダ部の行数です。</summary>
			public static readonly int HEADER_COLUMN = 1;
			/// <summary>デフォルトの固定列の数です。</summary>
			public static readonly int FIXED_COLUMN = 0;
			/// <summary>デフォルトのデータ部の行数。</summary>
			public static readonly int RECORD_COUNT = 10;
			/// <summary>デフォルトのセル結合数です。</summary>
			public static readonly int ROW_SPAN = 1;
			/// <summary>デフォルトのセル結合数です。</summary>
			public static readonly int COLUMN_SPAN = 1;
			/// <summary>デフォルトの選択を設定します。</summary>
			public static readonly int SELECT = -1;
			/// <summary>messageFileパス</summary>
			public static readonly string FILE_NAME ="./DesignForm/Messages.xml";
			/// <summary>CONTROL要素の比率（1:9の場合は9）</summary>
			public static readonly int CONTROL_RATE = 9;
		}
		/// <summary>
		/// 製品情報を定義しているクラスです。
		/// </summary>
		internal class ConstForProductInfo
		{
			/// <summary>著作権表示です。</summary>
			public const string Copyright = GKitSpread.Copyright;
		}

		/// <summary>
		/// ブラウザに書き出す設定文字列の区切り文字を定義しているクラスです。
		/// </summary>
		internal class Punctuation
		{
			/// <summary>
			/// The same comma separator in string and char form; if it ever changes, change both
			/// together or the two forms will disagree.
			/// </summary>
			public static readonly string COMMA = ",";
			public static readonly char COMMA_CHAR = ',';
			public static readonly string DOT = ".";
			public static readonly string ONE = "1";
			public static readonly string ZERO_STRING = "0";
			public static readonly string VBAR = "|";
			public static readonly string WAVE = "~";
		}

		/// <summary>
		/// Output-side defaults. Several values repeat those in ControlClassDefaultValue (header
		/// column 1, fixed column 0, record count 10, spans 1) as separate fields, so changing one
		/// set leaves the other as it was.
		/// </summary>
		internal class HtmlOutPutDefaultValue
		{
			public static readonly string ZERO_STRING = "0";
			internal class Table
			{
				/// <summary>
				/// The bottom tables use this only when the control's CellPadding is negative; a
				/// CellPadding of zero is kept as given.
				/// </summary>
				public static readonly int CELL_PADDING = 1;
				public static readonly System.Drawing.Color SELECT_COLOR = System.Drawing.Color.LightSteelBlue;
				public static readonly System.Drawing.Color CURSOR_COLOR = System.Drawing.Color.PaleGreen;
				public static readonly System.Drawing.Color EDIT_COLOR = System.Drawing.Color.LightPink;
				public static readonly int HEADER_COLUMN = 1;
				public static readonly int FIXED_COLUMN = 0;
				public static readonly int RECORD_COUNT = 10;
				/// <summary>
				/// Unit converts implicitly from int as a pixel value, so 600 and 400 become 600px
				/// and 400px; the same holds for the other Unit fields here.
				/// </summary>
				public static readonly Unit WIDTH = 600;
				public static readonly Unit HEIGHT = 400;
				public static readonly Color BACK_COLOR = Color.LightGray;
				public static readonly Unit BORDER_WIDTH = 1;
				public static readonly Color BORDER_COLOR = Color.Gray;
				public static readonly Color FORE_COLOR = Color.Black;
				/// <summary>
				/// These suffixes are appended to the control's ID. The bottom tables join the div
				/// suffix and the table suffix, so a grid with ID "grid" gets a bottom-left table
				/// ID of "grid_bottomleftdiv_bottomlefttable".
				/// </summary>
				public static readonly string TOP_LEFT_TABLE_ID = "_toplefttable";
				public static readonly string TOP_RIGHT_TABLE_ID = "_toprighttable";
				public static readonly string BOTTOM_LEFT_TABLE_ID = "_bottomlefttable";
				public static readonly string BOTTOM_RIGHT_TABLE_ID = "_bottomrighttable";
				public static readonly string TOP_RIGHT_DIV_ID = "_toprightdiv";
				public static readonly string BOTTOM_LEFT_DIV_ID = "_bottomleftdiv";
				public static readonly string BOTTOM_RIGHT_DIV_ID = "_bottomrightdiv";
				public static readonly string CHECK_ID = "_check";
				public static readonly string TEXT_ID = "_text";
				public static readonly string HTC_FILE_PATH = "scripts/TORTELIO.GKit.Web.Spreadsheet.htc";
				public static readonly int INDEX_OF_ROW = 1;
				public static readonly int INDEX_OF_COLUMN = 0;
				/// <summary>
				/// With a CellBorderWidth of 1, the bottom-right table's allowance (border width
				/// minus 2, raised to at least 1) comes out as 1 pixel.
				/// </summary>
				public static readonly Unit CELLBORDER_WIDTH = 1;
				public static readonly Color CELLBORDER_COLOR = Color.Gray;
			}


			internal class Column
			{
				/// <summary>
				/// Width given to a column whose Width is empty. The bottom tables write its
				/// numeric Value, 100, into col width attributes, and the right table adds the
				/// border allowance when that column is the last one.
				/// </summary>
				public static readonly Unit WIDTH = 100;
			}

			internal class HeaderRow
			{
				public static readonly Unit HEIGHT = 25;
				public static readonly Color BACK_COLOR = Color.LightGray;
				public static readonly Color FORE_COLOR = Color.Black;
			}

			internal class HeaderCell
			{
				/// <summary>
				/// A span of 1 means the cell covers only its own row and column.
				/// </summary>
				public static readonly int ROW_SPAN = 1;
				public static readonly int COLUMN_SPAN = 1;
				public static readonly Color BACK_COLOR = Color.LightGray;
				public static readonly Color FORE_COLOR = Color.Black;
			}

			internal class RecordRow
			{
				public static readonly Unit HEIGHT = 25;
				public static readonly Color BACK_COLOR = Color.White;
				/// <summary>
				/// The even, odd and plain record backgrounds are all white, so alternating rows
				/// look the same until these values differ.
				/// </summary>
				public static readonly Color EVENBACK_COLOR = Color.White;
				public static readonly Color ODDBACK_COLOR = Color.White;
				public static readonly Color FORE_COLOR = Color.Black;
			}

			internal class RecordCell
			{
				public static readonly int ROW_SPAN = 1;
				public static readonly int COLUMN_SPAN = 1;
				public static readonly Color BACK_COLOR = Color.White;
				public static readonly Color EVENBACK_COLOR = Color.White;
				public static readonly Color ODDBACK_COLOR = Color.White;
				public static readonly Color FORE_COLOR = Color.Black;
			}
			
			internal class RecordItem
			{
				public static readonly bool CHECK = false;
				public static readonly int SELECT = -1;
				public static readonly bool CHANGE = false;
			}

			internal class TagName 
			{
				public static readonly string ROW_COUNT_NAME = "RowCount";
				public static readonly string FIXED_COLUMN_NAME = "FixedColumn";
				public static readonly string HEADER_COLUMN_NAME = "HeaderColumn";
				public static readonly string EDIT_COLOR_NAME = "EditColor";
				public static readonly string CURSOR_COLOR_NAME = "CursorColor";
				public static readonly string SELECT_COLOR_NAME = "SelectColor";
				public static readonly string CHECK_NAME = "checkname";
				public static readonly string TEXT_NAME = "textname";
				public static readonly string BACK_COLOR_NAME = "BgColor";
				/// <summary>
				/// HEIGHT_NAME and WIDTH_NAME serve both as CSS property names in Style.Add and,
				/// for height, as a row attribute read back and rewritten by the bottom-right
				/// table. NAME is the cell attribute that holds the control ID joined with the row
				/// and column indexes.
				/// </summary>
				public static readonly string WIDTH_NAME = "width";
				public static readonly string HEIGHT_NAME = "height";
				public static readonly string BORDER_COLOR_NAME = "BorderColor";
				public static readonly string BORDER_WIDTH_NAME = "border";
				public static readonly string FORE_COLOR_NAME = "ForeColor";
				public static readonly string ODD_BACK_COLOR_NAME = "OddBackColor";
				public static readonly string EVEN_BACK_COLOR_NAME = "EvenBackColor";
				public static readonly string COLUMN_NAME = "col";
				public static readonly string SORT_NAME = "sort";
				public static readonly string RECORD_ROW_NAME = "recordrow";
				public static readonly string RECORD_CONFIG_NAME = "recordconfig";
				public static readonly string NAME = "name";
			}

			/// <summary>
			/// HTML fragments whose #...# tokens, such as #name#, #value#, #checked# and #enabled#,
			/// are placeholders. The multi-line radio and check box variants wrap the input and its
			/// label in a one-row table and add a #font# token to the label style. LITERAL_SELECT
			/// only opens the select element, so LITERAL_SELECT_OPTION entries and a closing tag
			/// must follow it.
			/// </summary>
			internal class LiteralControl
			{
				/// <summary>radio文字列</summary>
				public static readonly string LITERAL_RADIO = "<nobr><input name='#name#' value=\"#index#\" copyValue='#value#' type='radio' #checked# tabindex=\"#tabindex#\" #class# isCheck=\"true\" onclick=\"#onclick#\" #enabled# /><span style='color:#color#' isText=\"true\" #enabled# thisDisabled=\"true\">#value#</span></nobr>";
				/// <summary>multiRadio文字列</summary>
				public static readonly string LITERAL_RADIO_MULTI_LINE = "<table><tr notMainTable=\"true\"><td valign=\"top\" notMainTable=\"true\"><input name='#name#' value=\"#index#\" copyValue='#value#' type='radio' #checked# tabindex=\"#tabindex#\" #class# isCheck=\"true\" onclick=\"#onclick#\" #enabled# /></td><td notMainTable=\"true\"><span style='color:#color#;#font#' isText=\"true\" #enabled# thisDisabled=\"true\">#value#</span></td></tr></table>";
				/// <summary>checkBox文字列</summary>
				public static readonly string LITERAL_CHECKBOX = "<nobr><input name='#name#' value=\"#index#\" copyValue='#value#' type='checkbox' #checked# tabindex=\"#tabindex#\" #class# isCheck=\"true\" onclick=\"#onclick#\" #enabled# /><span style='color:#color#' isText=\"true\" #enabled# thisDisabled=\"true\">#value#</span></nobr>";
				/// <summary>multiCheckBox文字列</summary>
				public static readonly string LITERAL_CHECKBOX_MULTI_LINE = "<table><tr notMainTable=\"true\"><td valign=\"top\" notMainTable=\"true\"><input name='#name#' value=\"#index#\" copyValue='#value#' type='checkbox' #checked# tabindex=\"#tabindex#\" #class# isCheck=\"true\" onclick=\"#onclick#\" #enabled# /></td><td notMainTable=\"true\"><span style='color:#color#;#font#' isText=\"true\" #enabled# thisDisabled=\"true\">#value#</span></td></tr></table>";
				/// <summary>select文字列</summary>
				public static readonly string LITERAL_SELECT = "<select name='#name#' style='width:100%;color:#foreColor#;cursor:default;#font#' tabindex=\"#tabindex#\" #class# onchange=\"#onchange#\" isSelect=\"true\" #enabled#>";
				/// <summary>selectOption文字列</summary>
				public static readonly string LITERAL_SELECT_OPTION = "<option value=\"#index#\" #selected#>#text#</option>";
			}
		}

		/// <summary>
		///  デフォルトデザインフォームプロパティ値を定義しているクラスです
		/// </summary>
		internal class FormDesignerDefaultValue
		{
		}

		/// <summary>
		///  システム用の値を定義しているクラスです
		/// </summary>
		internal class SystemDefaultValue
		{

			///<summary>
			/// システム用のログファイル出力場所
			///</summary>
			public static readonly string LOG_FILE_PATH = "c:\\SpreadLog";
		}
	}
}

/*
 * Renders a table whose contents begin with a stored colgroup HTML string, with optional start and
 * end checkbox HTML strings placed around the rows the base Table writes. All three strings are
 * written exactly as given, without encoding, and each defaults to empty.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// Tableを継承しているが、colgroupをレンダリングするように修正したクラスです。
	/// 内部利用用です。
	/// </summary>
	internal class BaseTable : Table
	{
		//colgroup分のHtmlを格納するメンバです
		string _colgroup = string.Empty;

		//列の先頭に表示するチェックボックスのhtmlを格納します
		private string _checkBoxStart = string.Empty;

		//列の最後尾に表示するチェックボックスのhtmlを格納します
		private string _checkBoxEnd = string.Empty;

		//インスタンスを初期化する
		public BaseTable() : base()
		{
		}

		/// <summary>
		/// colgroupタグのhtmlを取得、もしくは格納します。
		/// </summary>
		public string ColGroup
		{
			get
			{
				return _colgroup;
			}
			set
			{
				_colgroup = value;
			}
		}

		/// <summary>
		/// 最初のチェックボックスのhtmlを取得、もしくは格納します。
		/// </summary>
		public string CheckBoxStart
		{
			get
			{
				return _checkBoxStart;
			}
			set
			{
				_checkBoxStart = value;
			}
		}

		/// <summary>
		/// 最後尾のチェックボックスのhtmlを取得、もしくは格納します。
		/// </summary>
		public string CheckBoxEnd
		{
			get
			{
				return _checkBoxEnd;
			}
			set
			{
				_checkBoxEnd = value;
			}
		}
		/// <summary>
		///  親クラスでレンダリングされる値の前にcolgroupタグをレンダリングします。
		///  colgroupタグのhtmlはcolgroupプロパティに格納されている値を利用しています。
		/// </summary>
		/// <param name="writer"></param>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Written first and without any check; with the default empty string nothing appears
			// before the rows.
			writer.Write(ColGroup);
			// checkBoxがある場合先頭にチェックボックスを追加する。
			if (CheckBoxStart != string.Empty)
			{
				writer.Write(CheckBoxStart);
			}
			base.RenderContents(writer);
			// checkBoxがある場合最後尾にチェックボックスを追加する。
			if (CheckBoxEnd != string.Empty)
			{
				// This is still inside the table tag, after the last row, because RenderContents
				// runs between the opening and closing tags.
				writer.Write(CheckBoxEnd);
			}
		}

	
	}
}

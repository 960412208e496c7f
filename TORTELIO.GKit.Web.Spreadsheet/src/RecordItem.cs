using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Design;
using static TORTELIO.GKit.Web.Spreadsheet.ConstUtility;
using TORTELIO.GKit.Web.Spreadsheet.Design;

namespace TORTELIO.GKit.Web.Spreadsheet 
{
	// The RecordItem class represents a Record item on a Record.
	/// <summary>
	/// セル部品
	/// </summary>
	[ToolboxItem(false)]

	public class RecordItem
	{
		#region Variable control declaration section
        /// <summary>著作権</summary>
        public const string Copyright = ConstForProductInfo.Copyright;
		// define control variables
		private string _text = String.Empty;
		private bool _check = HtmlOutPutDefaultValue.RecordItem.CHECK;
		private int _select = HtmlOutPutDefaultValue.RecordItem.SELECT;
		private Color _backColor = Color.Empty;
		private Color _foreColor = Color.Empty;
		private string _navigateUrl = String.Empty;
		private bool _enabled = true;
		private string _radioButtonGroupName = String.Empty;
		#endregion  Variable control declaration section

		#region Various constructor, destructor
		/// <summary>
		/// Default constructor for RecordItem.
		/// </summary>
		public RecordItem()
		{
		}
		
		/// <summary>
		/// Constructor for RecordItem..
		/// </summary>
		/// <param name="text">Text of item.</param>
		public RecordItem(string text)
		{
			Text = text;
		}

		/// <summary>
		/// Constructor for RecordItem..
		/// </summary>
		/// <param name="text">Text of item.</param>
		/// <param name="check">check of item.</param>
		/// <param name="select">select of item.</param>
		public RecordItem(string text, bool check, int select)
		{
			Text = text;
			Check = check;
			Select = select;
		}
		#endregion Various constructor, destructor

		#region Various property setting section
		/// <summary>
		/// Get or set text of RecordItem.
		/// </summary>
		[
			Description("テキストです。"),
			Browsable(true),
			DefaultValue(""),
			Category("Data")
		]
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		/// <summary>
		/// Get or set check of RecordItem.
		/// </summary>
		[
			Description("チェック状態を表す。"),
			Browsable(true),
			DefaultValue(typeof(bool), "false"),
			Category("Data")
		]
		public bool Check
		{
			get
			{
				return _check;
			}
			set
			{
				_check = value;
			}
		}

		/// <summary>
		/// Get or set select of RecordItem.
		/// </summary>
		[
			Description("選択されたリストのインデックス番号を表す。"),
			Browsable(true),
			DefaultValue(-1),
			Category("Data")
		]
		public int Select
		{
			get
			{
				return _select;
			}
			set
			{
				_select = value;
			}
		}


		/// <summary>
		/// Gets or sets the background color of the cell.
		/// </summary>
		[
		   Description("レコードのセルの背景色の設定です。"),
		   Browsable(true),
		   DefaultValue(typeof(Color),""),
		   TypeConverter(typeof(WebColorConverter)),
		   Editor(typeof(System.Drawing.Design.ColorEditor),typeof(System.Drawing.Design.UITypeEditor)),
		   Category("Appearance")
		]

		public Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of the cell.
		/// </summary>
		[
		   Description("レコードのセルのフォントの色の設定です。"),
		   Browsable(true),
		   DefaultValue(typeof(Color),""),
		   TypeConverter(typeof(WebColorConverter)),
		   Editor(typeof(System.Drawing.Design.ColorEditor),typeof(System.Drawing.Design.UITypeEditor)),
		   Category("Appearance")
		]

		public Color ForeColor
		{
			get
			{
				return _foreColor;
			}
			set
			{
				_foreColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the target URL.
		/// </summary>
		[
		   Description("移動先のURLです。"),
		   Browsable(true),
		   DefaultValue(""),
		   Bindable(true),
		   Category("ナビゲーション")
		]
		public string NavigateUrl
		{
			get
			{
				return _navigateUrl;
			}
			set
			{
				_navigateUrl = value;
			}
		}

		/// <summary>
		/// The enabled attribute
		/// </summary>
		[
		   Description("セル部品を有効にするかです。"),
		   Browsable(true),
		   DefaultValue(true),
		   Category("Behavior")
		]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}

		[
		   Description("ラジオボタンのグループ名です。"),
		   Browsable(true),
		   DefaultValue(""),
		   Category("ラジオボタン")
		]
		public string RadioButtonGroupName
		{
			get
			{
				return _radioButtonGroupName;
			}
			set
			{
				for (int i = 0;i < value.Length;i++)
				{
					if ((value[i] >= 'A' && value[i] <= 'Z') || (value[i] >= 'a' && value[i] <= 'z') || (value[i] >= '0' && value[i] <= '9') || value[i] == '_')
					{
					}
					else
					{
						return;
					}
				}
				_radioButtonGroupName = value;
			}
		}
		#endregion Various property setting section

		#region Various method section
		/// <summary>
		/// Clear all value of RecordItem.
		/// </summary>
		public void Clear()
		{
			_text = string.Empty;
			_check = HtmlOutPutDefaultValue.RecordItem.CHECK;
			_select = HtmlOutPutDefaultValue.RecordItem.SELECT;
			_enabled = true;
			_navigateUrl = string.Empty;
			_backColor = Color.Empty;
			_foreColor = Color.Empty;
			_radioButtonGroupName = string.Empty;
		}

		/// <summary>
		/// Clone RecordItem.
		/// </summary>
		/// <returns>Cloned RecordItem.</returns>
		internal RecordItem Clone()
		{
			RecordItem recordItem = new RecordItem();
			recordItem.Text = Text;
			recordItem.Check = Check;
			recordItem.Select = Select;
			recordItem.BackColor = BackColor;
			recordItem.ForeColor = ForeColor;
			recordItem.NavigateUrl = NavigateUrl;
			recordItem.Enabled = Enabled;
			recordItem.RadioButtonGroupName = RadioButtonGroupName;
			return recordItem;
		}

		/// <summary>
		/// Copy all value from another RecordItem.
		/// </summary>
		/// <param name="fromSource">Another RecordItem.(fromSource)</param>
		internal void CopyFrom(RecordItem fromSource)
		{
			Text = fromSource.Text;
			Check = fromSource.Check;
			Select = fromSource.Select;
			BackColor = fromSource.BackColor;
			ForeColor = fromSource.ForeColor;
			NavigateUrl = fromSource.NavigateUrl;
			Enabled = fromSource.Enabled;
			RadioButtonGroupName = fromSource.RadioButtonGroupName;
		}
		#endregion Various method section
	}
}

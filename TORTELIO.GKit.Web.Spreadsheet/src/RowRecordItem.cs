/*
 * Holds four per-row settings for record rows: back colour, fore colour, Enabled and Height. Clear
 * resets them, Clone makes a separate copy and CopyFrom overwrites them from another row. All four
 * are value types, so no object is shared between copies.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI.WebControls;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// レコード行の各行を指すクラスです
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class RowRecordItem
	{
		public const string Copyright = "All Right Reserved, Copyright Example Co. 2005-2010";

        private Color _backColor = System.Drawing.Color.Empty;
        private Color _foreColor = System.Drawing.Color.Empty;
        /// <summary>
        /// Rows start enabled, and Clear sets this back to true.
        /// </summary>
        private bool _enabled = true;
        /// <summary>
        /// Unit.Empty means no row height is set. The DefaultValue of "" matches it for designer
        /// serialization.
        /// </summary>
        private System.Web.UI.WebControls.Unit _height = Unit.Empty;

		public RowRecordItem()
		{
		}

		/// <summary>
		/// レコード行の各行の背景色を設定します
		/// </summary>
        [Browsable( true )]
		[DefaultValue( typeof(Color), "" )]
        [Category( "Appearance" )]
		[Description( "レコードの行の背景色の設定です。" )]
		[TypeConverter(typeof(WebColorConverter))]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }
		
		/// <summary>
		/// レコード行の各行のフォントの色を指定します
		/// </summary>
		/// <remarks>
		/// ForeColorプロパティを設定しない場合は空白「""」を設定してください。
		/// </remarks>
        [Browsable( true )]
		[Category( "Appearance" )]
		[DefaultValue( typeof(Color), "" )]
		[Description( "レコードの行のフォントの色の設定です。" )]
		[TypeConverter(typeof(WebColorConverter))]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }
		
		/// <summary>
		/// レコード行の各行のフォントに入力が可能かを指定します
		/// </summary>
        [Browsable( true )]
		[Category( "Behavior" )]
		[DefaultValue( true )]
        [Description( "セル部品を有効にするかです。" )]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

		/// <summary>
		/// レコード行の各行の行の高さを設定します
		/// </summary>
		[DefaultValue( typeof(System.Web.UI.WebControls.Unit), "" )]
		[Category( "Layout" )]
        [Browsable( true )]
		[Description( "レコードの行の高さを設定です。" )]
		public System.Web.UI.WebControls.Unit Height
        {
            get { return _height; }
            set { _height = value; }
        }

		/// <summary>
		/// 初期値にプロパティをリセットします
		/// </summary>
		public void Clear()
		{
			// Some fields are reset directly and others through their setters. The setters are
			// plain stores, so both ways give the same result.
			_backColor = Color.Empty;
			ForeColor = Color.Empty;
			_enabled = true;
			Height = Unit.Empty;
		}

		/// <summary>
		/// RowRecordItemをクローンする場合に使用します
		/// </summary>
		/// <param name="item"></param>
		private void CloneValue( RowRecordItem item )
		{
			// Copies all four settings onto the target through its properties. Only Clone calls
			// it.
			item.BackColor = BackColor;
			item.ForeColor = ForeColor;
			item.Enabled = Enabled;
			item.Height = Height;
		}

		internal RowRecordItem Clone()
		{
			// The new instance starts at its defaults and then takes every value from this row.
			RowRecordItem newInstance = new RowRecordItem();
			CloneValue( newInstance );
			return newInstance;
		}

		/// <summary>
		/// RowRecordItemのプロパティをコピーします
		/// </summary>
		/// <param name="fromSource"></param>
		internal void CopyFrom( RowRecordItem fromSource )
		{
			// Overwrites the same four settings as CloneValue, but onto this row instead of a new
			// one. A null fromSource throws on the first read.
			BackColor = fromSource.BackColor;
			ForeColor = fromSource.ForeColor;
			Enabled = fromSource.Enabled;
			Height = fromSource.Height;
		}
	}
}

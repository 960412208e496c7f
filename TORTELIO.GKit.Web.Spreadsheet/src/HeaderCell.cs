/*
 * HeaderCell is a settings holder for one cell of the upper header row. It stores text, colours,
 * alignment, spans, a sort target, HTML-encoding and wrapping flags, border styles, colours and
 * widths for the whole border and for each side, and a Left/Top position, and it renders nothing
 * itself. Design-time attributes give the property grid categories, defaults and colour editors.
 * Clear puts every field back to its initial value. Clone, CopyFrom and CopyValueFrom move every
 * setting between instances, and IsVirtualCell decides from the Left/Top position alone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI.WebControls;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// 上側ヘッダ行が持つ、セルを指すクラスです
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class HeaderCell
	{
		public const string Copyright = "All Right Reserved, Copyright Example Co. 2005-2010";

		/// <summary>
		/// Starts as null, not empty, and Clear puts it back to null, so readers must allow a
		/// missing name.
		/// </summary>
		private string _name = null;
        private string _text = string.Empty;
        private Color _backColor = Color.Empty;
        private HorizontalAlign _horizontalAlign = HorizontalAlign.NotSet;
        private VerticalAlign _verticalAlign = VerticalAlign.NotSet;
        /// <summary>
        /// Raw span as set by the caller; nothing stops 0 or a negative value being stored here,
        /// which is why RowSpanFormat exists.
        /// </summary>
        private int _rowSpan = ConstUtility.HtmlOutPutDefaultValue.HeaderCell.ROW_SPAN;
        private int _columnSpan = ConstUtility.HtmlOutPutDefaultValue.HeaderCell.COLUMN_SPAN;
        private Color _foreColor = Color.Empty;
		/// <summary>
		/// Only the Font of this Style is ever read. Both the Font setter and Clear replace the
		/// whole object, so a FontInfo taken from an earlier Font get stops affecting this cell.
		/// </summary>
		private Style _controlStyle;
        private string _sort = string.Empty;
        private string _style = null;
		private string _cssClass = null;
        private bool _htmlEncode = true;
        private bool _noBreak = true;
        private BorderStyle _borderStyle = BorderStyle.NotSet;
        private BorderStyle _borderTopStyle = BorderStyle.NotSet;
        private BorderStyle _borderBottomStyle = BorderStyle.NotSet;
        private BorderStyle _borderLeftStyle = BorderStyle.NotSet;
        private BorderStyle _borderRightStyle = BorderStyle.NotSet;
        private Color _borderColor = Color.Empty;
        private Color _borderTopColor = Color.Empty;
        private Color _borderBottomColor = Color.Empty;
        private Color _borderLeftColor = Color.Empty;
        private Color _borderRightColor = Color.Empty;
        private Unit _borderWidth = Unit.Empty;
        private Unit _borderTopWidth = Unit.Empty;
        private Unit _borderBottomWidth = Unit.Empty;
        private Unit _borderLeftWidth = Unit.Empty;
        private Unit _borderRightWidth = Unit.Empty;
        /// <summary>
        /// Left and Top start at the ConstUtility defaults. While both still equal those defaults,
        /// IsVirtualCell returns false.
        /// </summary>
        private int _left = ConstUtility.ControlClassDefaultValue.LEFT;
        private int _top = ConstUtility.ControlClassDefaultValue.TOP;

		public HeaderCell()
		{
			// Creating the Style here guarantees the Font getter never reads through a null
			// reference on a fresh instance.
			_controlStyle = new Style();
		}

		/// <summary>
		/// 上側ヘッダ行のセルの名前を設定します
		/// </summary>
		[Browsable( true )]
		[DefaultValue( null )]
		[Description( "上側ヘッダ行のセルの名前です。" )]
		internal string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// 上側ヘッダ行のセルに表示されるテキストを設定します
		/// </summary>
		[Browsable( true )]
        [Category( "Appearance" )]
        [DefaultValue( "" )]
        [Description( "上側ヘッダ行のセルに表示されるテキストです。" )]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの背景色を設定します
		/// </summary>
		[Category( "Appearance" )]
        [Browsable( true )]
        [TypeConverter(typeof(WebColorConverter))]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
		[DefaultValue( typeof(Color), "" )]
		[Description( "上側ヘッダ行のセルの背景色です。" )]
		public Color BackColor
        {
            // Color.Empty is the default and stands for no colour chosen. The DefaultValue of ""
            // on the property matches it, so the designer leaves an unset colour out of the
            // markup.
            get { return _backColor; }
            set { _backColor = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの内横方向位置を設定します
		/// </summary>
		[Browsable( true )]
        [Category( "Layout" )]
		[DefaultValue( typeof(HorizontalAlign), "NotSet" )]
        [Description( "上側ヘッダ行のセルの内横方向位置です。" )]
        public HorizontalAlign HorizontalAlign
        {
            get { return _horizontalAlign; }
            set { _horizontalAlign = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの内縦方向位置を設定します
		/// </summary>
		[Browsable( true )]
		[Bindable( true )]
		[Category( "Layout" )]
		[DefaultValue( typeof(VerticalAlign), "NotSet" )]
        [Description( "上側ヘッダ行のセルの内縦方向位置です。" )]
        public VerticalAlign VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの結合する行数を設定します
		/// </summary>
		[Browsable( false )]
		[DefaultValue( 1 )]
		public int RowSpan
        {
            // Stores any value unchanged, including 0 or negatives. Code that needs a usable span
            // reads RowSpanFormat instead.
            get { return _rowSpan; }
            set { _rowSpan = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの結合する行数を整形して取得します
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		internal int RowSpanFormat
		{
			get
			{
				// Clamps spans below 1 to 1. For example, a RowSpan of 0 or -3 gives 1, and 2
				// gives 2. Because the property is Hidden from designer serialization, only the
				// raw RowSpan is persisted.
				if ( _rowSpan < 1 ) return 1;
				return _rowSpan;
			}
		}

		/// <summary>
		/// 上側ヘッダ行のセルの結合する列数を設定します
		/// </summary>
		[DefaultValue( 1 )]
		[Browsable( false )]
		public int ColumnSpan
        {
			// Like RowSpan, the setter accepts any integer without checking it.
			get	{ return _columnSpan; }
            set	{ _columnSpan = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの結合する列数を整形して取得します
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		internal int ColumnSpanFormat
		{
			get
			{
				// Same clamp for columns: a ColumnSpan of -1 gives 1, and 3 gives 3.
				if ( _columnSpan < 1 ) return 1;
				return _columnSpan;
			}
		}

		/// <summary>
		/// 上側ヘッダ行のセルのフォントの色を設定します
		/// </summary>
		/// <remarks>
		/// ForeColorプロパティを設定しない場合は空白「""」を設定してください。
		/// </remarks>
        [Browsable( true )]
        [Category( "Appearance" )]
        [TypeConverter(typeof(WebColorConverter))]
		[DefaultValue( typeof(Color), "" )]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        [Description( "上側ヘッダ行のセルのフォントの色です。" )]
        public Color ForeColor
        {
            // Color.Empty means no colour is set. The remarks ask for "" to leave it unset, and
            // WebColorConverter turns "" into Color.Empty.
            get { return _foreColor; }
            set { _foreColor = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルのフォントを設定します
		/// </summary>
        [Browsable( true )]
		[Category( "Appearance" )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
        [Description( "上側ヘッダ行のセルのフォントです。" )]
		public FontInfo Font
        {
            // Returns the live FontInfo of the current Style, so changing its members through this
            // getter changes this cell directly.
            get { return _controlStyle.Font; }
			set
			{
				// The setter builds a fresh Style and copies the given font into it, so the cell
				// never shares the caller's FontInfo object. Any reference obtained earlier from
				// the getter is detached from this cell after this runs.
				_controlStyle = new Style();
				_controlStyle.Font.CopyFrom( value );
			}
        }
		
		/// <summary>
		/// 上側ヘッダ行のソートを行う、レコード部のセルを指定します
		/// </summary>
        [Browsable( true )]
        [Category( "Behavior" )]
        [DefaultValue( "" )]
        [Description( "上側ヘッダ行のソートを行うレコード部のセルの名前です。" )]
        public string Sort
        {
            // Kept as a plain string with an empty default. No check is made here that the named
            // cell exists.
            get { return _sort; }
            set { _sort = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルに設定する、スタイルを取得・設定します
		/// </summary>
        [Browsable( true )]
        [Category( "Appearance" )]
		[DefaultValue( null )]
        [Description( "上側ヘッダ行のセルのスタイルです。" )]
        internal string Style
        {
            // This string is separate from _controlStyle. It defaults to null, not empty, and
            // Clear restores null.
            get { return _style; }
            set { _style = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルに設定する、スタイルクラス名を取得・設定します
		/// </summary>
        [Browsable( true )]
		[Category( "Appearance" )]
		[DefaultValue( null )]
        [Description( "HTMLタグに適用されるCSSクラス名です。" )]
		internal string CssClass
		{
			get { return _cssClass; }
			set { _cssClass = value; }
		}

		/// <summary>
		/// 上側ヘッダ行のセルのテキストをHTMLエンコードするかどうかを設定します
		/// </summary>
		/// <remarks>
		/// HTMLエンコードすると、HTMLの構文としてTextが使用される文字が使えなくなります。
		/// 例 &lt; と &gt; のエンティティ参照文字列を表示したい場合
		///		HtmlEncode = true の場合
		///			例えば&amp;lt;と&amp;gt;と表示されます。（&amp;はCSSの&の意味です）
		///		HtmlEncode = false の場合
		///			例えば&lt;と&gt;は&lt;と&gt;と表示されます。
		/// つまり HtmlEncode = false として、エンティティ参照文字列を表示したい場合、
		/// Text には &amp;lt; と &amp;gt; を設定します（&amp;はエスケープが必要）
		/// </remarks>
        [Browsable( true )]
		[Category( "Appearance" )]
		[DefaultValue( true )]
        [Description( "テキストをHTML形式にエンコードします。" )]
        public bool HtmlEncode
        {
            // Only stored here. The encoding described in the remarks happens wherever the header
            // is written out, not in this class.
            get { return _htmlEncode; }
            set { _htmlEncode = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルのテキストを折り返して表示するかどうかを設定します
		/// </summary>
        [Browsable( true )]
		[Category( "Appearance" )]
		[DefaultValue( true )]
        [Description( "テキストを改行なしで表示します。" )]
        public bool NoBreak
        {
            // Defaults to true; the flag is only stored here.
            get { return _noBreak; }
            set { _noBreak = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの境界線のスタイルを設定します
		/// </summary>
        [Browsable( true )]
        [Category( "Appearance" )]
		[DefaultValue( typeof(BorderStyle), "NotSet" )]
        [Description( "セルの境界線のスタイルです。" )]
        public BorderStyle BorderStyle
        {
            // The overall border style and the four per-side styles are stored independently, and
            // nothing here merges or overrides one with another.
            get { return _borderStyle; }
            set { _borderStyle = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの上側の境界線のスタイルを設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(上境界線)" )]
		[DefaultValue( typeof(BorderStyle), "NotSet" )]
        [Description( "セルの上境界線のスタイルです。" )]
        public BorderStyle BorderTopStyle
        {
            // NotSet is the default on every side, and Clear restores it.
            get { return _borderTopStyle; }
            set { _borderTopStyle = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの下側の境界線のスタイルを設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(下境界線)" )]
		[DefaultValue( typeof(BorderStyle), "NotSet" )]
        [Description( "セルの下境界線のスタイルです。" )]
        public BorderStyle BorderBottomStyle
        {
            get { return _borderBottomStyle; }
            set { _borderBottomStyle = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの左側の境界線のスタイルを設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(左境界線)" )]
		[DefaultValue( typeof(BorderStyle), "NotSet" )]
        [Description( "セルの境界線のスタイルです。" )]
        public BorderStyle BorderLeftStyle
        {
            get { return _borderLeftStyle; }
            set { _borderLeftStyle = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの右側の境界線のスタイルを設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(右境界線)" )]
		[DefaultValue( typeof(BorderStyle), "NotSet" )]
        [Description( "セルの右境界線のスタイルです。" )]
        public BorderStyle BorderRightStyle
        {
            get { return _borderRightStyle; }
            set { _borderRightStyle = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの境界線の色を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "Appearance" )]
        [TypeConverter(typeof(WebColorConverter))]
		[DefaultValue( typeof(Color), "" )]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        [Description( "セルの境界線の色です。" )]
        public Color BorderColor
        {
            // Color.Empty means no border colour. The per-side colours below default the same way
            // and are kept apart from this one.
            get { return _borderColor; }
            set { _borderColor = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの上側の境界線の色を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(上境界線)" )]
        [TypeConverter(typeof(WebColorConverter))]
		[DefaultValue( typeof(Color), "" )]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        [Description( "セルの上境界線の色です。" )]
        public Color BorderTopColor
        {
            // The designer offers the colour editor, and WebColorConverter lets the value be
            // written as an HTML colour string.
            get { return _borderTopColor; }
            set { _borderTopColor = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの下側の境界線の色を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(下境界線)" )]
        [TypeConverter(typeof(WebColorConverter))]
		[DefaultValue( typeof(Color), "" )]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        [Description( "セルの下境界線の色です。" )]
        public Color BorderBottomColor
        {
            get { return _borderBottomColor; }
            set { _borderBottomColor = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルの左側の境界線の色を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(左境界線)" )]
        [TypeConverter(typeof(WebColorConverter))]
		[DefaultValue( typeof(Color), "" )]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        [Description( "セルの左境界線の色です。" )]
        public Color BorderLeftColor
        {
            get { return _borderLeftColor; }
            set { _borderLeftColor = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの右側の境界線の色を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(右境界線)" )]
        [TypeConverter(typeof(WebColorConverter))]
		[DefaultValue( typeof(Color), "" )]
		[Editor( typeof( System.Drawing.Design.ColorEditor ), typeof( UITypeEditor ) )]
        [Description( "セルの右境界線の色です。" )]
        public Color BorderRightColor
        {
            get { return _borderRightColor; }
            set { _borderRightColor = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの境界線の幅を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "Appearance" )]
		[DefaultValue( typeof(Unit), "" )]
        [Description( "セルの境界線の幅です。" )]
        public Unit BorderWidth
        {
            // Unit.Empty is the default and means no width set. The per-side widths default and
            // reset the same way.
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの上側の境界線の幅を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(上境界線)" )]
		[DefaultValue( typeof(Unit), "" )]
        [Description( "セルの上境界線の幅です。" )]
        public Unit BorderTopWidth
        {
            // Stored as given. No relation to BorderWidth is enforced here.
            get { return _borderTopWidth; }
            set { _borderTopWidth = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの下側の境界線の幅を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(下境界線)" )]
		[DefaultValue( typeof(Unit), "" )]
        [Description( "セルの下境界線の幅です。" )]
        public Unit BorderBottomWidth
        {
            get { return _borderBottomWidth; }
            set { _borderBottomWidth = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの左側の境界線の幅を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(左境界線)" )]
		[DefaultValue( typeof(Unit), "" )]
        [Description( "セルの左境界線の幅です。" )]
        public Unit BorderLeftWidth
        {
            get { return _borderLeftWidth; }
            set { _borderLeftWidth = value; }
        }
		
		/// <summary>
		/// 上側ヘッダ行のセルの右側の境界線の幅を設定します
		/// </summary>
        [Browsable( true )]
        [Category( "表示(右境界線)" )]
		[DefaultValue( typeof(Unit), "" )]
        [Description( "セルの右境界線の幅です。" )]
        public Unit BorderRightWidth
        {
            get { return _borderRightWidth; }
            set { _borderRightWidth = value; }
        }
 
		/// <summary>
		/// 上側ヘッダ行のセルの左位置を設定します
		/// </summary>
		[Browsable( false )]
        internal int Left
        {
            // Moving Left away from its default makes IsVirtualCell return true, even if Top stays
            // at its default.
            get { return _left; }
            set	{ _left = value; }
        }

		/// <summary>
		/// 上側ヘッダ行のセルのTOP位置を設定します
		/// </summary>
		[Browsable( false )]
		internal int Top
		{
			// Same role as Left: Top takes part in the IsVirtualCell test.
			get { return _top; }
			set { _top = value; }
		}

		/// <summary>
		/// 初期値にプロパティをリセットします
		/// </summary>
		public void Clear()
		{
			// Each assignment matches a field initializer, so after Clear the cell is set up the
			// same as a newly constructed one.
			_name = null;
			_text = String.Empty;
			_backColor = Color.Empty;
			_horizontalAlign = HorizontalAlign.NotSet;
			_verticalAlign = VerticalAlign.NotSet;
			_rowSpan = ConstUtility.HtmlOutPutDefaultValue.HeaderCell.ROW_SPAN;
			_columnSpan = ConstUtility.HtmlOutPutDefaultValue.HeaderCell.COLUMN_SPAN;
			_foreColor = Color.Empty;
			// A new Style drops every font setting made so far, and the old FontInfo is no longer
			// linked to this cell.
			_controlStyle = new Style();
	        _sort = String.Empty;
	        _style = null;
			_cssClass = null;
			_htmlEncode = true;
			_noBreak = true;
	        _borderStyle = BorderStyle.NotSet;
	        _borderTopStyle = BorderStyle.NotSet;
	        _borderBottomStyle = BorderStyle.NotSet;
	        _borderLeftStyle = BorderStyle.NotSet;
	        _borderRightStyle = BorderStyle.NotSet;
	        _borderColor = Color.Empty;
	        _borderTopColor = Color.Empty;
	        _borderBottomColor = Color.Empty;
	        _borderLeftColor = Color.Empty;
	        _borderRightColor = Color.Empty;
	        _borderWidth = Unit.Empty;
	        _borderTopWidth = Unit.Empty;
	        _borderBottomWidth = Unit.Empty;
	        _borderLeftWidth = Unit.Empty;
	        _borderRightWidth = Unit.Empty;

			// Resetting the position to the defaults makes IsVirtualCell return false from here
			// on.
			_left = ConstUtility.ControlClassDefaultValue.LEFT;
			_top = ConstUtility.ControlClassDefaultValue.TOP;
		}
		
		/// <summary>
		/// セルが仮想セルの場合に、trueが戻ります。
		/// </summary>
		/// <returns></returns>
		internal bool IsVirtualCell()
		{
			// Returns false only when both Left and Top equal their defaults. For example, default
			// Left with a changed Top, or a changed Left with default Top, both return true. The
			// span, name and text play no part in the result.
			if ( ( _left == ConstUtility.ControlClassDefaultValue.LEFT ) && ( _top == ConstUtility.ControlClassDefaultValue.TOP ) )
			{
				// メモリとしてないセルの場合
				return false;
			}
			// Reached when at least one of Left and Top differs from its default.
			return true;
		}

		/// <summary>
		/// HeaderCellをクローンする場合に使用します
		/// </summary>
		/// <param name="headerCell"></param>
		private void CloneValue( HeaderCell headerCell )
		{
			// Copies every setting onto the target through its properties, including the internal
			// Name, Style, CssClass, Left and Top. It is private and only Clone calls it.
			headerCell.Name = Name;
			headerCell.Text = Text;
			headerCell.BackColor = BackColor;
			headerCell.HorizontalAlign = HorizontalAlign;
			headerCell.VerticalAlign = VerticalAlign;
			headerCell.RowSpan = RowSpan;
			headerCell.ColumnSpan = ColumnSpan;
			headerCell.ForeColor = ForeColor;
			// Copies the font into the target's own Style instead of using the Font setter, so the
			// clone keeps the Style it created in its constructor.
			headerCell.Font.CopyFrom( Font );
			headerCell.Sort = Sort;
			headerCell.Style = Style;
			headerCell.CssClass = CssClass;
			headerCell.HtmlEncode = HtmlEncode;
			headerCell.NoBreak = NoBreak;
			headerCell.BorderStyle = BorderStyle;
			headerCell.BorderTopStyle = BorderTopStyle;
			headerCell.BorderBottomStyle = BorderBottomStyle;
			headerCell.BorderLeftStyle = BorderLeftStyle;
			headerCell.BorderRightStyle = BorderRightStyle;
			headerCell.BorderColor = BorderColor;
			headerCell.BorderTopColor = BorderTopColor;
			headerCell.BorderBottomColor = BorderBottomColor;
			headerCell.BorderLeftColor = BorderLeftColor;
			headerCell.BorderRightColor = BorderRightColor;
			headerCell.BorderWidth = BorderWidth;
			headerCell.BorderTopWidth = BorderTopWidth;
			headerCell.BorderBottomWidth = BorderBottomWidth;
			headerCell.BorderLeftWidth = BorderLeftWidth;
			headerCell.BorderRightWidth = BorderRightWidth;
			// Copying the position as well gives the clone the same IsVirtualCell result as the
			// source.
			headerCell.Left = Left;
			headerCell.Top = Top;
		}

		internal HeaderCell Clone()
		{
			// Builds a fresh cell and fills it through CloneValue, so the copy shares no Style or
			// FontInfo object with this one.
			HeaderCell newInstance = new HeaderCell();
			CloneValue( newInstance );
			return newInstance;
		}
		
		/// <summary>
		/// HeaderCellのプロパティをコピーします
		/// </summary>
		/// <param name="fromSource"></param>
		internal void CopyFrom( HeaderCell fromSource )
		{
			// Overwrites every setting of this cell with the source's, Name included. A null
			// fromSource throws on the first read.
			Name = fromSource.Name;
			Text = fromSource.Text;
			BackColor = fromSource.BackColor;
			HorizontalAlign = fromSource.HorizontalAlign;
			VerticalAlign = fromSource.VerticalAlign;
			RowSpan = fromSource.RowSpan;
			ColumnSpan = fromSource.ColumnSpan;
			ForeColor = fromSource.ForeColor;
			// Goes through the Font setter, which replaces this cell's Style with a new one
			// holding a copy of the source font.
			Font = fromSource.Font;
			Sort = fromSource.Sort;
			Style = fromSource.Style;
			CssClass = fromSource.CssClass;
			HtmlEncode = fromSource.HtmlEncode;
			NoBreak = fromSource.NoBreak;
			BorderStyle = fromSource.BorderStyle;
			BorderTopStyle = fromSource.BorderTopStyle;
			BorderBottomStyle = fromSource.BorderBottomStyle;
			BorderLeftStyle = fromSource.BorderLeftStyle;
			BorderRightStyle = fromSource.BorderRightStyle;
			BorderColor = fromSource.BorderColor;
			BorderTopColor = fromSource.BorderTopColor;
			BorderBottomColor = fromSource.BorderBottomColor;
			BorderLeftColor = fromSource.BorderLeftColor;
			BorderRightColor = fromSource.BorderRightColor;
			BorderWidth = fromSource.BorderWidth;
			BorderTopWidth = fromSource.BorderTopWidth;
			BorderBottomWidth = fromSource.BorderBottomWidth;
			BorderLeftWidth = fromSource.BorderLeftWidth;
			BorderRightWidth = fromSource.BorderRightWidth;
			// Position is written to the fields directly. Since the Left and Top setters are plain
			// stores, the result is the same as assigning the properties.
			_left = fromSource.Left;
			_top = fromSource.Top;
		}

		/// <summary>
		/// HeaderCellのバリューをコピーします
		/// </summary>
		/// <param name="fromSource"></param>
		internal void CopyValueFrom( HeaderCell fromSource )
		{
			// Assigns the same members in the same order as CopyFrom, Left and Top included, so
			// both methods leave this cell in the same state.
			Name = fromSource.Name;
			Text = fromSource.Text;
			BackColor = fromSource.BackColor;
			HorizontalAlign = fromSource.HorizontalAlign;
			VerticalAlign = fromSource.VerticalAlign;
			RowSpan = fromSource.RowSpan;
			ColumnSpan = fromSource.ColumnSpan;
			ForeColor = fromSource.ForeColor;
			Font = fromSource.Font;
			Sort = fromSource.Sort;
			Style = fromSource.Style;
			CssClass = fromSource.CssClass;
			HtmlEncode = fromSource.HtmlEncode;
			NoBreak = fromSource.NoBreak;
			BorderStyle = fromSource.BorderStyle;
			BorderTopStyle = fromSource.BorderTopStyle;
			BorderBottomStyle = fromSource.BorderBottomStyle;
			BorderLeftStyle = fromSource.BorderLeftStyle;
			BorderRightStyle = fromSource.BorderRightStyle;
			BorderColor = fromSource.BorderColor;
			BorderTopColor = fromSource.BorderTopColor;
			BorderBottomColor = fromSource.BorderBottomColor;
			BorderLeftColor = fromSource.BorderLeftColor;
			BorderRightColor = fromSource.BorderRightColor;
			BorderWidth = fromSource.BorderWidth;
			BorderTopWidth = fromSource.BorderTopWidth;
			BorderBottomWidth = fromSource.BorderBottomWidth;
			BorderLeftWidth = fromSource.BorderLeftWidth;
			BorderRightWidth = fromSource.BorderRightWidth;
			_left = fromSource.Left;
			_top = fromSource.Top;
		}

		public void Dispose()
		{
			// Only calls Clear, so the instance can be used again afterwards. No other resource is
			// released.
			Clear();
		}
	}
}

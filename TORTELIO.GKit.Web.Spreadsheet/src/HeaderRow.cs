/*
 * Holds the display settings of a spreadsheet header row for the page designer and the markup
 * parser. These cover size, colours, alignment and font, a general border plus per-side border
 * style, colour and width, and a lazily created HeaderCellCollection that ParseChildren fills from
 * inner markup. The font lives in a private Style object, so font values are copied in and never
 * shared. Clear resets every field to its starting value and drops the cells; Clone builds an
 * independent copy with cloned cells, while CopyFrom overwrites this row in place. CloneValue and
 * CopyValueFrom list the same properties and must be extended together.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	/// This class defines the HeaderRow Object
	/// </summary>
	[
		ParseChildren(true, "Cells"),
		PersistChildren(false),
		ToolboxItem(false)
	]
	public class HeaderRow
	{
		/// <summary>
		/// Copyright info public constant member
		/// </summary>
		public const String Copyright = "All Right Reserved, Copyright Example Engineering Limited 2005-2010";
		#region private member of the class
		/// <summary>
		/// the header row name. never display on html.
		/// </summary>
		private String _name = null;

		/// <summary>
		/// the headerrow height style.
		/// </summary>
		private Unit _height = ConstUtility.HtmlOutPutDefaultValue.HeaderRow.HEIGHT;
		/// <summary>
		/// the headerrow's background color.
		/// </summary>
		private Color _backColor = ConstUtility.HtmlOutPutDefaultValue.HeaderRow.BACK_COLOR;
		/// <summary>
		/// the header cell's alignment horizontal.
		/// </summary>
		private HorizontalAlign _horizontalAlign = HorizontalAlign.NotSet;
		/// <summary>
		/// the header cell's alignment vertical.
		/// </summary>
		private VerticalAlign _verticalAlign = VerticalAlign.NotSet;

		/// <summary>
		/// the header cell's text color
		/// </summary>
		private Color _foreColor = Color.Empty;
		/// <summary>
		/// the header cell's text font
		/// </summary>
		private Style _controlStyle;

		/// <summary>
		/// the style data never output. only passed by spread for making actual header.
		/// </summary>
		private String _style = null;

		/// <summary>
		/// the cssclass data never output. only passed by spread for making actual header.
		/// </summary>
		private String _cssClass = null;

		/// <summary>
		/// the header cell's border line style.
		/// </summary>
		private BorderStyle _borderStyle = BorderStyle.NotSet;
		/// <summary>
		/// Per-side border styles; each starts at NotSet like the general BorderStyle, and all five
		/// are stored separately with no merging done in this class.
		/// </summary>
		private BorderStyle _borderTopStyle = BorderStyle.NotSet;
		private BorderStyle _borderBottomStyle = BorderStyle.NotSet;
		private BorderStyle _borderLeftStyle = BorderStyle.NotSet;
		private BorderStyle _borderRightStyle = BorderStyle.NotSet;

		/// <summary>
		/// the header cell's border line colors.
		/// </summary>
		private Color _borderColor = Color.Empty;
		/// <summary>
		/// Per-side border colours; Color.Empty is the unset state, matching the empty-string
		/// DefaultValue on their properties.
		/// </summary>
		private Color _borderTopColor = Color.Empty;
		private Color _borderBottomColor = Color.Empty;
		private Color _borderLeftColor = Color.Empty;
		private Color _borderRightColor = Color.Empty;
		/// <summary>
		/// the header cell's border linewidths.
		/// </summary>
		private Unit _borderWidth = Unit.Empty;
		/// <summary>
		/// Per-side border widths; Unit.Empty is the unset state, matching the empty-string
		/// DefaultValue on their properties.
		/// </summary>
		private Unit _borderTopWidth = Unit.Empty;
		private Unit _borderBottomWidth = Unit.Empty;
		private Unit _borderLeftWidth = Unit.Empty;
		private Unit _borderRightWidth = Unit.Empty;

		/// <summary>
		/// the header row's cell collection.
		/// </summary>
		private HeaderCellCollection _cells;
		#endregion

		/// <summary>
		/// the constructor of the class.
		/// </summary>
		public HeaderRow()
		{
			// control style add for font setting.
			this._controlStyle = new Style();
		}

		#region public properties
		/// <summary>
		/// the header row name. never display on html.
		/// </summary>
		[
		Browsable(true),
		DefaultValue(null),
		Description("上側ヘッダ行の名前です。"),
		]
		internal String Name
		{
			set { this._name = value; }
			get { return this._name; }
		}
		/// <summary>
		/// the headerrow height style.
		/// </summary>
		[
		Browsable(true),
		Category("Layout"),
		DefaultValue(typeof(Unit),"25"),
		Description("上側ヘッダ行の高さです。"),
		]
		public Unit Height
		{
			// Stored as given with no range check; the DefaultValue of "25" is what the designer
			// compares against when deciding whether to write Height to markup.
			set { this._height = value; }
			get { return this._height; }
		}
		/// <summary>
		/// the headerrow's background color.
		/// </summary>
		[
		Browsable(true),
		Category("Appearance"),
		DefaultValue(typeof(Color), "LightGray"),
		Description("上側ヘッダ行の背景色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color BackColor
		{
			// BackColor starts at the header-row default from ConstUtility, and Clear restores
			// that same default rather than Color.Empty.
			set { this._backColor = value; }
			get { return this._backColor; }
		}
		/// <summary>
		/// the header cell's alignment horizontal.
		/// </summary>
		[
		Browsable(true),
		Category("Layout"),
		DefaultValue(typeof(HorizontalAlign), "NotSet"),
		Description("上側ヘッダ行の内横方向位置です。"),
		]
		public HorizontalAlign HorizontalAlign
		{
			// NotSet leaves the alignment unspecified; it is both the starting value and what
			// Clear restores.
			set { this._horizontalAlign = value; }
			get { return this._horizontalAlign; }
		}
		/// <summary>
		/// the header cell's alignment vertical.
		/// </summary>
		[
		Browsable(true),
		Category("Layout"),
		DefaultValue(typeof(VerticalAlign), "NotSet"),
		Description("上側ヘッダ行の内縦方向位置です。"),
		]
		public VerticalAlign VerticalAlign
		{
			set { _verticalAlign = value; }
			get { return _verticalAlign; }
		}

		/// <summary>
		/// the header cell's text color
		/// </summary>
		[
		Browsable(true),
		Category("Appearance"),
		DefaultValue(typeof(Color), ""),
		Description("上側ヘッダ行のセルのフォントの色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color ForeColor
		{
			// Color.Empty is the unset state; because the DefaultValue is "", the designer leaves
			// an unset colour out of markup.
			set { this._foreColor = value; }
			get { return this._foreColor; }
		}
		/// <summary>
		/// the header cell's text font
		/// </summary>
		[
		Browsable(true),
		Category("Appearance"),
		Description("上側ヘッダ行のセルのフォントです。"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public FontInfo Font {
			// Setting Font replaces the inner Style and copies every font value from the given
			// FontInfo, so this row never keeps a reference to another row's font. Assigning a row
			// its own Font still works, because value still points at the old Style's font while
			// the copy runs.
			set
			{
				this._controlStyle = new Style();
				this._controlStyle.Font.CopyFrom( value );
			}
			// The getter returns the live FontInfo of the inner Style, so a change such as
			// Font.Bold = true alters this row directly. DesignerSerializationVisibility.Content
			// makes the designer write those sub-values instead of replacing the object.
			get { return this._controlStyle.Font; }
		}

		/// <summary>
		/// the style data never output. only passed by spread for making actual header.
		/// </summary>
		[
		Browsable(true),
		Category("Appearance"),
		DefaultValue(null),
		Description("上側ヘッダ行のスタイルです。"),
		]
		internal String Style
		{
			// Stored as given; null is the default and is what Clear sets back.
			set { this._style = value; }
			get { return this._style; }
		}

		/// <summary>
		/// the cssclass data never output. only passed by spread for making actual header.
		/// </summary>
		[
		Browsable(true),
		Category("Appearance"),
		DefaultValue(null),
		Description("HTMLタグに適用されるCSSクラス名です。"),
		]
		internal String CssClass
		{
			// Stored as given; null is the default and is what Clear sets back.
			set { this._cssClass = value; }
			get { return this._cssClass; }
		}


		[DefaultValue(typeof(BorderStyle), "NotSet")]
		[Category("Appearance"),
		Description("セルの境界線のスタイルです。"),
		Browsable (true)
		]
		public BorderStyle BorderStyle {
			// The general border style is kept beside the four per-side styles below; nothing in
			// this class derives one from the other.
			set { this._borderStyle = value; }
            get { return this._borderStyle; }
		}

		[DefaultValue(typeof(BorderStyle), "NotSet")]
		[Category("表示(上境界線)"),
		Description("セルの上境界線のスタイルです。"),
		Browsable (true)
		]
		public BorderStyle BorderTopStyle {
			// Each per-side style sits in its own designer category, grouped with the matching
			// side's colour and width.
			set { this._borderTopStyle = value; }
			get { return this._borderTopStyle; }
		}

		[DefaultValue(typeof(BorderStyle), "NotSet")]
		[Category("表示(下境界線)"),
		Description("セルの下境界線のスタイルです。"),
		Browsable (true)
		]
		public BorderStyle BorderBottomStyle {
			set { this._borderBottomStyle = value; }
			get { return this._borderBottomStyle; }
		}

		[DefaultValue(typeof(BorderStyle), "NotSet")]
		[Category("表示(左境界線)"),
		Description("セルの境界線のスタイルです。"),
		Browsable (true)
		]
		public BorderStyle BorderLeftStyle {
			set { this._borderLeftStyle = value; }
			get { return this._borderLeftStyle; }
		}

		[DefaultValue(typeof(BorderStyle), "NotSet")]
		[Category("表示(右境界線)"),
		Description("セルの右境界線のスタイルです。"),
		Browsable (true)
		]
		public BorderStyle BorderRightStyle {
			set { this._borderRightStyle = value; }
			get { return this._borderRightStyle; }
		}

		[DefaultValue(typeof(Color), "")]
		[Category("Appearance"),
		Description("セルの境界線の色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Browsable(true),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color BorderColor {
			// The general border colour is stored independently of the four per-side colours.
			set { this._borderColor = value; }
			get { return this._borderColor; }
		}

		[DefaultValue(typeof(Color), "")]
		[Category("表示(上境界線)"),
		Description("セルの上境界線の色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Browsable(true),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color BorderTopColor {
			set { this._borderTopColor = value; }
			get { return this._borderTopColor; }
		}

		[DefaultValue(typeof(Color), "")]
		[Category("表示(下境界線)"),
		Description("セルの下境界線の色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Browsable(true),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color BorderBottomColor {
			set { this._borderBottomColor = value; }
			get { return this._borderBottomColor; }
		}

		[DefaultValue(typeof(Color), "")]
		[Category("表示(左境界線)"),
		Description("セルの左境界線の色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Browsable(true),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color BorderLeftColor {
			set { this._borderLeftColor = value; }
			get { return this._borderLeftColor; }
		}

		[DefaultValue(typeof(Color), "")]
		[Category("表示(右境界線)"),
		Description("セルの右境界線の色です。"),
		TypeConverter(typeof(WebColorConverter)),
		Browsable(true),
		Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public Color BorderRightColor {
			set { this._borderRightColor = value; }
			get { return this._borderRightColor; }
		}

		[DefaultValue(typeof(Unit), "")]
		[Category("Appearance"),
		Description("セルの境界線の幅です。"),
		Browsable(true),
		]
		public Unit BorderWidth {
			// The general border width; Unit.Empty means unset, and it is stored independently of
			// the per-side widths.
			set { this._borderWidth = value; }
			get { return this._borderWidth; }
		}

		[DefaultValue(typeof(Unit), "")]
		[Category("表示(上境界線)"),
		Description("セルの上境界線の幅です。"),
		Browsable(true),
		]
		public Unit BorderTopWidth {
			set { this._borderTopWidth = value; }
			get { return this._borderTopWidth; }
		}

		[DefaultValue(typeof(Unit), "")]
		[Category("表示(下境界線)"),
		Description("セルの下境界線の幅です。"),
		Browsable(true),
		]
		public Unit BorderBottomWidth {
			set { this._borderBottomWidth = value; }
			get { return this._borderBottomWidth; }
		}

		[DefaultValue(typeof(Unit), "")]
		[Category("表示(左境界線)"),
		Description("セルの左境界線の幅です。"),
		Browsable(true),
		]
		public Unit BorderLeftWidth {
			set { this._borderLeftWidth = value; }
			get { return this._borderLeftWidth; }
		}

		[DefaultValue(typeof(Unit), "")]
		[Category("表示(右境界線)"),
		Description("セルの右境界線の幅です。"),
		Browsable(true),
		]
		public Unit BorderRightWidth {
			set { this._borderRightWidth = value; }
			get { return this._borderRightWidth; }
		}

		/// <summary>
		/// the header row's cell collection.
		/// </summary>
		[
		Browsable(false),
		PersistenceMode(PersistenceMode.InnerDefaultProperty),
		]
		public HeaderCellCollection Cells
		{
			get
			{
				// The collection is created on first read, so after Clear or Dispose the next
				// access to Cells returns a fresh empty collection, not null.
				if (this._cells == null)
				{
					this._cells = new HeaderCellCollection();
				}
				return this._cells;
			}
		}
		#endregion

		#region public function
		/// <summary>
		/// clear the data of the class.
		/// </summary>
		public void Clear()
		{
			// Restores the same values the field initialisers and constructor set, so a cleared
			// row matches a newly constructed one.
			this._name = null;
			this._height = ConstUtility.HtmlOutPutDefaultValue.HeaderRow.HEIGHT;
			this._backColor = ConstUtility.HtmlOutPutDefaultValue.HeaderRow.BACK_COLOR;
			this._horizontalAlign = HorizontalAlign.NotSet;
			this._verticalAlign = VerticalAlign.NotSet;
			this._foreColor = Color.Empty;
			// A new Style discards all earlier font settings instead of keeping any state from
			// previous Font values.
			this._controlStyle = new Style();
			this._style = null;
			this._cssClass = null;
			this._borderStyle = BorderStyle.NotSet;
			this._borderTopStyle = BorderStyle.NotSet;
			this._borderBottomStyle = BorderStyle.NotSet;
			this._borderLeftStyle = BorderStyle.NotSet;
			this._borderRightStyle = BorderStyle.NotSet;
			this._borderColor = Color.Empty;
			this._borderTopColor = Color.Empty;
			this._borderBottomColor = Color.Empty;
			this._borderLeftColor = Color.Empty;
			this._borderRightColor = Color.Empty;
			this._borderWidth = Unit.Empty;
			this._borderTopWidth = Unit.Empty;
			this._borderBottomWidth = Unit.Empty;
			this._borderLeftWidth = Unit.Empty;
			this._borderRightWidth = Unit.Empty;
			// The collection is dropped rather than emptied; the Cells getter recreates it on
			// demand.
			this._cells = null;
		}
		#endregion

		#region common other internal function.
		/// <summary>
		/// Copies every setting except Cells onto the target through the property setters. The Font
		/// setter copies the font values, so both rows keep separate fonts.
		/// </summary>
		private void CloneValue( HeaderRow headerRow )
		{
			headerRow.Name = this.Name;
			headerRow.Height = this.Height;
			headerRow.BackColor = this.BackColor;
			headerRow.HorizontalAlign = this.HorizontalAlign;
			headerRow.VerticalAlign = this.VerticalAlign;
			headerRow.ForeColor = this.ForeColor;
			headerRow.Font = this.Font;
			headerRow.Style = this.Style;
			headerRow.CssClass = this.CssClass;
			headerRow.BorderStyle = this.BorderStyle;
			headerRow.BorderTopStyle = this.BorderTopStyle;
			headerRow.BorderBottomStyle = this.BorderBottomStyle;
			headerRow.BorderLeftStyle = this.BorderLeftStyle;
			headerRow.BorderRightStyle = this.BorderRightStyle;
			headerRow.BorderColor = this.BorderColor;
			headerRow.BorderTopColor = this.BorderTopColor;
			headerRow.BorderBottomColor = this.BorderBottomColor;
			headerRow.BorderLeftColor = this.BorderLeftColor;
			headerRow.BorderRightColor = this.BorderRightColor;
			headerRow.BorderWidth = this.BorderWidth;
			headerRow.BorderTopWidth = this.BorderTopWidth;
			headerRow.BorderBottomWidth = this.BorderBottomWidth;
			headerRow.BorderLeftWidth = this.BorderLeftWidth;
			headerRow.BorderRightWidth = this.BorderRightWidth;
		}

		/// <summary>
		/// clone the object.
		/// </summary>
		/// <returns></returns>
		internal HeaderRow Clone()
		{
			// Starting from a fresh row gives the clone its own Style and its own cell collection.
			HeaderRow headerrow = new HeaderRow();
			this.CloneValue(headerrow);
			// Each cell is cloned rather than shared, so editing a cell in the copy leaves this
			// row's cells unchanged.
			foreach (HeaderCell headercell in this.Cells)
			{
				headerrow.Cells.Add(headercell.Clone());
			}
			return headerrow;
		}

		/// <summary>
		/// copy the header row from other HeaderRow.
		/// </summary>
		/// <param name="fromSource"></param>
		internal void CopyFrom(HeaderRow fromSource)
		{
			// Existing cells are discarded first so that no cells from before the copy remain.
			this.Cells.Clear();
			this.CopyValueFrom(fromSource);
			// Because Cells was emptied above, each pass finds i equal to this.Cells.Count and
			// appends a clone. For example, a source with three cells leaves this row with clones
			// of those three, in the same order.
			for (int i = 0; i < fromSource.Cells.Count; i++)
			{
				if(i < this.Cells.Count)
				{
					if(i<fromSource.Cells.Count)
					{
						this.Cells[i].CopyFrom(fromSource.Cells[i]);
					}else
					{
						this.Cells.Remove(this.Cells[i].Clone());
					}
				}else
				{
					this.Cells.Add(fromSource.Cells[i].Clone());
				}
			}
		}

		/// <summary>
		/// copy the HeaderRow value from other HeaderRow.
		/// </summary>
		/// <param name="fromSource"></param>
		internal void CopyValueFrom(HeaderRow fromSource)
		{
			// Uses the same property list as CloneValue, run in the opposite direction; fromSource
			// must not be null.
			this.Name = fromSource.Name;
			this.Height = fromSource.Height;
			this.BackColor = fromSource.BackColor;
			this.HorizontalAlign = fromSource.HorizontalAlign;
			this.VerticalAlign = fromSource.VerticalAlign;
			this.ForeColor = fromSource.ForeColor;
			// Goes through the Font setter, which copies font values, so the two rows never share
			// one FontInfo.
			this.Font = fromSource.Font;
			this.Style = fromSource.Style; 
			this.CssClass = fromSource.CssClass;
			this.BorderStyle = fromSource.BorderStyle;
			this.BorderTopStyle = fromSource.BorderTopStyle;
			this.BorderBottomStyle = fromSource.BorderBottomStyle;
			this.BorderLeftStyle = fromSource.BorderLeftStyle;
			this.BorderRightStyle = fromSource.BorderRightStyle;
			this.BorderColor = fromSource.BorderColor;
			this.BorderTopColor = fromSource.BorderTopColor;
			this.BorderBottomColor = fromSource.BorderBottomColor;
			this.BorderLeftColor = fromSource.BorderLeftColor;
			this.BorderRightColor = fromSource.BorderRightColor;
			this.BorderWidth = fromSource.BorderWidth;
			this.BorderTopWidth = fromSource.BorderTopWidth;
			this.BorderBottomWidth = fromSource.BorderBottomWidth;
			this.BorderLeftWidth = fromSource.BorderLeftWidth;
			this.BorderRightWidth = fromSource.BorderRightWidth;
		}

		/// <summary>
		/// dispose the object.
		/// </summary>
		internal void Dispose()
		{
			// Dispose only resets state through Clear; the row stays usable afterwards, because
			// Cells and the font style are recreated.
			this.Clear();
		}
		#endregion

	}
}

/*
 * Holds the settings of one record row of a table as plain fields behind designer-annotated
 * properties, plus lazily created collections of cells and items. Clear restores every field to
 * its starting value and drops both collections, and Dispose only calls Clear. Clone builds a new
 * row by copying all scalar settings through CloneValue and then appending a clone of each cell
 * and item. CopyFrom rebuilds this row from another one in place: it copies the scalar settings
 * through CopyValueFrom and then rebuilds the cell list, leaving the item list as it was. Font is
 * the only setting kept inside a Style object, so copying it goes through a fresh Style rather
 * than a shared one.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    /// <summary>
    /// このクラスはrecordTableBaseのレコードの行の定義ユーティリィティです。
    /// </summary>
    [
    ParseChildren(true, "Cells"),
    PersistChildren(false),
    ToolboxItem(false)
    ]
    public class RecordRow
    {
        public const string Copyright = "All Right Reserved, Copyright Example Corp. 2005-2010";
        #region プロパティ

        /// <summary>
        /// 名前です。
        /// </summary>
        string _name;
        /// <summary>
        /// Name is internal, so only code in the same assembly reads or sets it; Clear resets it to
        /// null and both copy paths carry it over.
        /// </summary>
        [
        DefaultValue(null),
        Description("行の名前を設定します。"),
        Browsable(true)
        ]
        internal string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 高さです。
        /// </summary>
        Unit _height = ConstUtility.HtmlOutPutDefaultValue.RecordRow.HEIGHT;
        /// <summary>
        /// The field's initial value and the value Clear restores both come from the shared
        /// row-default constant, while the property grid uses the attribute's "25" to decide
        /// whether the current value is shown as changed.
        /// </summary>
        [
        DefaultValue(typeof(Unit), "25"),
        Description("レコードの行の高さを設定です。"),
        Browsable(true), Category("Layout")]
        public Unit Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 背景色です。
        /// </summary>
        Color _backColor = ConstUtility.HtmlOutPutDefaultValue.RecordRow.BACK_COLOR ;
        /// <summary>
        /// Same pattern as Height: the field starts from, and Clear restores, the shared
        /// row-default colour. WebColorConverter lets the grid and markup accept HTML colour names
        /// or hex values, and ColorEditor supplies the colour picker.
        /// </summary>
        [
        DefaultValue(typeof(System.Drawing.Color), "White"),
        Category("Appearance"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("レコードの行の背景色の設定です。")
        ]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        /// <summary>
        /// 背景色の項目の設定です。
        /// </summary>
        IDictionary _backColorItems = new Hashtable();
        /// <summary>
        /// Keyed store for background colour entries. The Hashtable is created once per row and
        /// never replaced, and Clear empties it in place. Neither Clone nor CopyFrom carries its
        /// entries to the other row. Hidden serialization and Browsable(false) keep it out of the
        /// property grid and the designer output.
        /// </summary>
        [
        Bindable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        public IDictionary BackColorItems
        {
            // The reference is read-only, but callers add and remove entries directly on the
            // returned dictionary, so their changes are seen by anything else holding it.
            get { return _backColorItems; }
        }

        /// <summary>
        /// 偶数番めの背景色です。
        /// </summary>
        Color _evenBackColor = Color.Empty;
        /// <summary>
        /// Color.Empty means no colour is set for even records. The attribute's empty string
        /// converts to Color.Empty, so an unset value is not shown as changed.
        /// </summary>
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("Appearance"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("偶数番目のレコードの背景色の設定です。")
        ]
        public Color EvenBackColor
        {
            get { return _evenBackColor; }
            set { _evenBackColor = value; }
        }

        /// <summary>
        /// 奇数番めの背景色です。
        /// </summary>
        Color _oddBackColor = Color.Empty;
        /// <summary>
        /// Counterpart of EvenBackColor for odd records, with the same Empty default.
        /// </summary>
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("Appearance"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("奇数番目のレコードの背景色の設定です。")
        ]
        public Color OddBackColor
        {
            get { return _oddBackColor; }
            set { _oddBackColor = value; }
        }

        /// <summary>
        /// 内横方向位置です。
        /// </summary>
        HorizontalAlign _horizontalAlign = HorizontalAlign.NotSet;
        /// <summary>
        /// NotSet leaves the horizontal alignment unspecified; Clear returns it to NotSet.
        /// </summary>
        [
        DefaultValue(typeof(HorizontalAlign), "NotSet"),
        Description("レコードの行の内横方向位置を設定です。"),
        Browsable(true), Category("Layout")]
        public HorizontalAlign HorizontalAlign
        {
            get { return _horizontalAlign; }
            set { _horizontalAlign = value; }
        }

        /// <summary>
        /// 内縦方向位置です。
        /// </summary>
        VerticalAlign _verticalAlign = VerticalAlign.NotSet;
        /// <summary>
        /// Vertical counterpart of HorizontalAlign, also NotSet until assigned or after Clear.
        /// </summary>
        [
        DefaultValue(typeof(VerticalAlign), "NotSet"),
        Description("レコードの行の内縦方向位置を設定です。"),
        Browsable(true), Category("Layout")]
        public VerticalAlign VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }

        /// <summary>
        /// 文字列の色です。
        /// </summary>
        Color _foreColor = Color.Empty;
        /// <summary>
        /// Empty means no text colour is set on the row itself.
        /// </summary>
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("Appearance"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("レコードの行のフォントの色の設定です。")
        ]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        /// <summary>
        /// フォントの設定です。
        /// </summary>
        Style _controlStyle;
        /// <summary>
        /// Font has no backing field of its own: it reads and writes the Font of _controlStyle,
        /// which the constructor and Clear always create, so the getter never meets a null Style.
        /// Content serialization makes the designer persist the individual font sub-properties
        /// instead of replacing the FontInfo object.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Category("Appearance"),
        Browsable(true),
        Description("レコードの行のフォントの設定です。")
        ]
        public FontInfo Font
        {
            // Returns the live FontInfo, so a change made through it, such as setting Font.Bold to
            // true, goes straight into this row's style.
            get { return _controlStyle.Font; }
            set
            {
                // Setting replaces the whole Style and copies the given font's settings into it,
                // so the row never shares a FontInfo with the caller. Assigning a row's own Font
                // back to it still works, because the old Style stays referenced through value
                // while its settings are copied.
                _controlStyle = new Style();
                _controlStyle.Font.CopyFrom(value);
            }
        }

        /// <summary>
        /// スタイルの設定です。
        /// </summary>
        string _style;
        /// <summary>
        /// Internal inline style text; null means none, and Clear resets it to null.
        /// </summary>
        [
        DefaultValue(null),
        Category("Appearance"),
        Browsable(true),
        Description("レコードの行のスタイルシートの設定です。")
        ]
        internal string Style
        {
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// CSSクラスの設定です。
        /// </summary>
        string _cssClass;
        /// <summary>
        /// Internal CSS class name, copied and reset the same way as Style.
        /// </summary>
        [
        DefaultValue(null),
        Category("Appearance"),
        Browsable(true),
        Description("HTMLタグに適用されるCSSクラス名です。")
        ]
        internal string CssClass
        {
            get { return _cssClass; }
            set { _cssClass = value; }
        }

        #region 枠線関連

        /// <summary>
        /// 枠線のスタイルです。
        /// </summary>
        BorderStyle _borderStyle = BorderStyle.NotSet;
        /// <summary>
        /// General border style for the row. The four side-specific styles below are separate
        /// settings that also start at NotSet.
        /// </summary>
        [
        DefaultValue(typeof(BorderStyle), "NotSet"),
        Category("Appearance"),
        Browsable(true),
        Description("セルの境界線のスタイルです。")
        ]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; }
        }

        /// <summary>
        /// 上枠線のスタイルです。
        /// </summary>
        BorderStyle _borderTopStyle = BorderStyle.NotSet;
        /// <summary>
        /// Each side property uses its own property-grid category, so a side's style, colour and
        /// width appear grouped together.
        /// </summary>
        [
        DefaultValue(typeof(BorderStyle), "NotSet"),
        Category("表示(上境界線)"),
        Browsable(true),
        Description("セルの上境界線のスタイルです。")
        ]
        public BorderStyle BorderTopStyle
        {
            get { return _borderTopStyle; }
            set { _borderTopStyle = value; }
        }

        /// <summary>
        /// 下枠線のスタイルです。
        /// </summary>
        BorderStyle _borderBottomStyle = BorderStyle.NotSet;
        [
        DefaultValue(typeof(BorderStyle), "NotSet"),
        Category("表示(下境界線)"),
        Browsable(true),
        Description("セルの下境界線のスタイルです。")
        ]
        public BorderStyle BorderBottomStyle
        {
            get { return _borderBottomStyle; }
            set { _borderBottomStyle = value; }
        }

        /// <summary>
        /// 左枠線のスタイルです。
        /// </summary>
        BorderStyle _borderLeftStyle = BorderStyle.NotSet;
        [
        DefaultValue(typeof(BorderStyle), "NotSet"),
        Category("表示(左境界線)"),
        Browsable(true),
        Description("セルの境界線のスタイルです。")
        ]
        public BorderStyle BorderLeftStyle
        {
            get { return _borderLeftStyle; }
            set { _borderLeftStyle = value; }
        }

        /// <summary>
        /// 右枠線のスタイルです。
        /// </summary>
        BorderStyle _borderRightStyle = BorderStyle.NotSet;
        [
        DefaultValue(typeof(BorderStyle), "NotSet"),
        Category("表示(右境界線)"),
        Browsable(true),
        Description("セルの右境界線のスタイルです。")
        ]
        public BorderStyle BorderRightStyle
        {
            get { return _borderRightStyle; }
            set { _borderRightStyle = value; }
        }

        /// <summary>
        /// 枠線の色です。
        /// </summary>
        Color _borderColor = Color.Empty;
        /// <summary>
        /// Empty means no border colour is set; the side colours use the same default.
        /// </summary>
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("Appearance"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("セルの境界線の色です。")
        ]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// 上枠線の色です。
        /// </summary>
        Color _borderTopColor = Color.Empty;
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("表示(上境界線)"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("セルの上境界線の色です。")
        ]
        public Color BorderTopColor
        {
            get { return _borderTopColor; }
            set { _borderTopColor = value; }
        }

        /// <summary>
        /// 下枠線の色です。
        /// </summary>
        Color _borderBottomColor = Color.Empty;
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("表示(下境界線)"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("セルの下境界線の色です。")
        ]
        public Color BorderBottomColor
        {
            get { return _borderBottomColor; }
            set { _borderBottomColor = value; }
        }

        /// <summary>
        /// 左枠線の色です。
        /// </summary>
        Color _borderLeftColor = Color.Empty;
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("表示(左境界線)"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("セルの左境界線の色です。")
        ]
        public Color BorderLeftColor
        {
            get { return _borderLeftColor; }
            set { _borderLeftColor = value; }
        }

        /// <summary>
        /// 右枠線の色です。
        /// </summary>
        Color _borderRightColor = Color.Empty;
        [
        DefaultValue(typeof(System.Drawing.Color), ""),
        Category("表示(右境界線)"),
        Browsable(true),
        TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)),
        System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)),
        Description("セルの右境界線の色です。")
        ]
        public Color BorderRightColor
        {
            get { return _borderRightColor; }
            set { _borderRightColor = value; }
        }

        /// <summary>
        /// 枠線の幅です。
        /// </summary>
        Unit _borderWidth = Unit.Empty;
        /// <summary>
        /// Unit.Empty means no width is set, and the empty-string default attribute converts to it;
        /// every side width starts and resets the same way.
        /// </summary>
        [
        DefaultValue(typeof(Unit), ""),
        Category("Appearance"),
        Browsable(true),
        Description("セルの境界線の幅です。")
        ]
        public Unit BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        /// <summary>
        /// 上枠線の幅です。
        /// </summary>
        Unit _borderTopWidth = Unit.Empty;
        [
        DefaultValue(typeof(Unit), ""),
        Category("表示(上境界線)"),
        Browsable(true),
        Description("セルの上境界線の幅です。")
        ]
        public Unit BorderTopWidth
        {
            get { return _borderTopWidth; }
            set { _borderTopWidth = value; }
        }

        /// <summary>
        /// 下枠線の幅です。
        /// </summary>
        Unit _borderBottomWidth = Unit.Empty;
        [
        DefaultValue(typeof(Unit), ""),
        Category("表示(下境界線)"),
        Browsable(true),
        Description("セルの下境界線の幅です。")
        ]
        public Unit BorderBottomWidth
        {
            get { return _borderBottomWidth; }
            set { _borderBottomWidth = value; }
        }

        /// <summary>
        /// 左枠線の幅です。
        /// </summary>
        Unit _borderLeftWidth = Unit.Empty;
        [
        DefaultValue(typeof(Unit), ""),
        Category("表示(左境界線)"),
        Browsable(true),
        Description("セルの左境界線の幅です。")
        ]
        public Unit BorderLeftWidth
        {
            get { return _borderLeftWidth; }
            set { _borderLeftWidth = value; }
        }

        /// <summary>
        /// 右枠線の幅です。
        /// </summary>
        Unit _borderRightWidth = Unit.Empty;
        [
        DefaultValue(typeof(Unit), ""),
        Category("表示(右境界線)"),
        Browsable(true),
        Description("セルの右境界線の幅です。")
        ]
        public Unit BorderRightWidth
        {
            get { return _borderRightWidth; }
            set { _borderRightWidth = value; }
        }

        /// <summary>
        /// 有効かです。
        /// </summary>
        bool _enabled = true;
        /// <summary>
        /// Starts true and Clear restores true; both copy paths carry it over.
        /// </summary>
        [
        DefaultValue(true),
        Category("Behavior"),
        Browsable(true),
        Description("セル部品を有効にするかです。")
        ]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        #endregion

        /// <summary>
        /// セルの定義です。
        /// </summary>
        RecordCellCollection _cells;
        /// <summary>
        /// InnerDefaultProperty, together with ParseChildren(true, "Cells") on the class, makes the
        /// markup inside a row tag be read as its cells. The collection is created on first access,
        /// so the field is null after construction and again after Clear.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerDefaultProperty), 
        Browsable(false)]
        public RecordCellCollection Cells
        {
            get
            {
                // Because of this lazy creation, anyone reading Cells, Clone and CopyFrom
                // included, gets an empty collection instead of null.
                if (_cells == null)
                {
                    _cells = new RecordCellCollection();
                }
                return _cells;
            }
        }

        /// <summary>
        /// 項目の定義です。
        /// </summary>
        RowRecordItemCollection _items;
        /// <summary>
        /// Items are hidden from the property grid and not bound; like Cells, the collection is
        /// created on first read.
        /// </summary>
        [
        TypeConverter(typeof(TORTELIO.GKit.Web.Spreadsheet.Design.NullConverter)), 
        Browsable(false),
        Bindable(false)
        ]
        public RowRecordItemCollection Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new RowRecordItemCollection();
                }
                return _items;
            }
        }

        #endregion

        #region コンストラクタ／デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RecordRow()
        {
            // The Style must exist before anything reads Font, because the Font getter
            // dereferences it without a null check.
            _controlStyle = new Style();
        }

        #endregion

        #region public メソッド

        /// <summary>
        /// Returns every setting to the value it had right after construction. The field defaults
        /// are repeated here, so any new field needs its reset added in this method as well.
        /// </summary>
        public void Clear()
        {
            _name = null;
            // Height and the background colour reset to the same shared constants used in the
            // field initialisers.
            _height = ConstUtility.HtmlOutPutDefaultValue.RecordRow.HEIGHT;
            _style = null;
            _cssClass = null;
            // A fresh Style drops all font settings at once.
            _controlStyle = new Style();
            _foreColor = Color.Empty;
            _verticalAlign = VerticalAlign.NotSet;
            _horizontalAlign = HorizontalAlign.NotSet;
            _oddBackColor = Color.Empty;
            _evenBackColor = Color.Empty;
            _backColor = ConstUtility.HtmlOutPutDefaultValue.RecordRow.BACK_COLOR;
            // The dictionary is emptied rather than replaced, so a reference obtained earlier from
            // BackColorItems stays attached to this row.
            _backColorItems.Clear();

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

            // The collections are dropped instead of cleared. References obtained earlier from
            // Cells or Items keep their old contents but no longer belong to this row, and the
            // next read creates new, empty collections.
            _cells = null;
            _items = null;

            _enabled = true;
        }

        #region クローンの実装

        /// <summary>
        /// 自分自身の値を、パラメータのインスタンスに複写します。
        /// </summary>
        /// <param name="recordRow">値の複写先です。</param>
        void CloneValue(RecordRow recordRow)
        {
            // Copies every scalar setting through the target's property setters, in the same set
            // and order as CopyValueFrom. Cells, items and BackColorItems are not touched here.
            recordRow.Name = Name;
            recordRow.Height = Height;
            recordRow.BackColor = BackColor;
            recordRow.EvenBackColor = EvenBackColor;
            recordRow.OddBackColor = OddBackColor;
            recordRow.HorizontalAlign = HorizontalAlign;
            recordRow.VerticalAlign = VerticalAlign;
            recordRow.ForeColor = ForeColor;
            // Goes through the Font setter, so the target gets a new Style that holds a copy of
            // this row's font settings rather than a shared FontInfo.
            recordRow.Font = Font;
            recordRow.Style = Style;
            recordRow.CssClass = CssClass;
            recordRow.BorderStyle = BorderStyle;
            recordRow.BorderTopStyle = BorderTopStyle;
            recordRow.BorderBottomStyle = BorderBottomStyle;
            recordRow.BorderLeftStyle = BorderLeftStyle;
            recordRow.BorderRightStyle = BorderRightStyle;
            recordRow.BorderColor = BorderColor;
            recordRow.BorderTopColor = BorderTopColor;
            recordRow.BorderBottomColor = BorderBottomColor;
            recordRow.BorderLeftColor = BorderLeftColor;
            recordRow.BorderRightColor = BorderRightColor;
            recordRow.BorderWidth = BorderWidth;
            recordRow.BorderTopWidth = BorderTopWidth;
            recordRow.BorderBottomWidth = BorderBottomWidth;
            recordRow.BorderLeftWidth = BorderLeftWidth;
            recordRow.BorderRightWidth = BorderRightWidth;
            recordRow.Enabled = Enabled;
        }

        /// <summary>
        /// 複写のコピーを作成します。
        /// </summary>
        /// <returns></returns>
        internal RecordRow Clone()
        {
            // Builds a new row, copies the settings into it, then appends a clone of each cell and
            // each item in order, so the copy owns its own cell and item objects. How deep each of
            // those copies goes depends on the RecordCell and RowRecordItem Clone methods.
            RecordRow table = new RecordRow();
            CloneValue(table);
            // Reading Cells and Items here creates them if they are still null, so cloning a row
            // that has no cells yields empty collections instead of failing.
            foreach (RecordCell controlCopy in Cells)
            {
                table.Cells.Add(controlCopy.Clone());
            }
            foreach (RowRecordItem itemCopy in Items)
            {
                table.Items.Add(itemCopy.Clone());
            }

            // The returned row has an empty BackColorItems, because no entries are carried over.
            return table;
        }

        /// <summary>
        /// Makes this row match fromSource in place: it empties the cells, copies the scalar
        /// settings, then walks the source cells. Because the list was just cleared, each pass
        /// finds index equal to Cells.Count and appends a clone. For example, a source with 3 cells
        /// leaves this row with 3 new clones in the same order. Items and BackColorItems keep their
        /// current contents.
        /// </summary>
        internal void CopyFrom(RecordRow fromSource)
        {
            Cells.Clear();
            // A null fromSource throws a NullReferenceException at the first property read, and by
            // then this row's cells have already been cleared.
            CopyValueFrom(fromSource);

            for (int index = 0; index < fromSource.Cells.Count; ++index)
            {
                if (index < Cells.Count)
                {
                    if (index < fromSource.Cells.Count)
                    {
                        Cells[index].CopyFrom(fromSource.Cells[index]);
                    }
                    else
                    {
                        Cells.Remove(Cells[index].Clone());
                    }
                }
                else
                {
                    // Each appended cell is a clone, so this row never shares RecordCell objects
                    // with fromSource.
                    Cells.Add(fromSource.Cells[index].Clone());
                }
            }
        }

        /// <summary>
        /// Copies the same scalar settings as CloneValue but in the other direction, through this
        /// row's own setters. It leaves cells, items and BackColorItems alone, so it can refresh a
        /// row's appearance without rebuilding its cell list.
        /// </summary>
        internal void CopyValueFrom(RecordRow fromSource)
        {
            Name = fromSource.Name;
            Height = fromSource.Height;
            BackColor = fromSource.BackColor;
            EvenBackColor = fromSource.EvenBackColor;
            OddBackColor = fromSource.OddBackColor;
            HorizontalAlign = fromSource.HorizontalAlign;
            VerticalAlign = fromSource.VerticalAlign;
            ForeColor = fromSource.ForeColor;
            // As in CloneValue, the Font setter gives this row its own Style holding a copy of the
            // source's font settings; copying a row onto itself still works, because the old Style
            // stays reachable until the copy is finished.
            Font = fromSource.Font;
            Style = fromSource.Style;
            CssClass = fromSource.CssClass;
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

            Enabled = fromSource.Enabled;
        }

        #endregion

        #region 破棄

        /// <summary>
        /// Disposal only resets the row through Clear and releases nothing else; the row can still
        /// be used afterwards and then reports its default values.
        /// </summary>
        internal void Dispose()
        {
            Clear();
        }
        #endregion

        #endregion
    }
}

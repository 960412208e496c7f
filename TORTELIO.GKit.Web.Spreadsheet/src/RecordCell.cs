/*
 * Holds every setting for one freely placed cell of a record layout: text, check and list
 * selection, colours, borders, alignment, input limits, navigation, button options, clipboard and
 * edit permissions, and position. Most values are plain properties over private fields. ASP.NET
 * parses the cell's inner markup into the Items collection. Clone builds a new cell through
 * CloneValue, while CopyFrom refreshes an existing cell by replacing its items and then calling
 * CopyValueFrom. Both copy paths give the target new colour and URL dictionaries but share the
 * ListItems array and the five array fields with the source. Clear, and Dispose through it, put
 * every field back to its starting value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    /// <summary>
    /// 自由に配置できるレコードのセル情報を扱うクラスです。
    /// </summary>
    [ToolboxItem(false)]
    [ParseChildren(true, "Items")]
    [PersistChildren(false)]
    public class RecordCell
    {
        /// <summary> コピーライト</summary>
        public const string Copyright = "All Right Reserved, Copyright Example Corp. 2005-2010";

        #region メンバの定義

        /// <summary>
        /// Text-valued settings start as empty strings rather than null, and Clear restores the
        /// same empty values, so a new cell and a cleared cell read alike.
        /// </summary>
        private string _name = string.Empty;
        private string _text = string.Empty;
        private bool _check;
        /// <summary>
        /// Starts from the same shared constant that Clear uses, so the selection value of a new
        /// cell equals that of a cleared cell.
        /// </summary>
        private int _select = ConstUtility.ControlClassDefaultValue.SELECT;
        private Color _backColor = Color.Empty;
        /// <summary>
        /// Created once here and exposed only through a getter. Clear empties this same table in
        /// place, but CloneValue and CopyValueFrom swap in a new Hashtable, so a reference taken
        /// before a copy no longer tracks the cell afterwards.
        /// </summary>
        private IDictionary _backColorItems = new Hashtable();
        private Color _evenBackColor = Color.Empty;
        private Color _oddBackColor = Color.Empty;
        private HorizontalAlign _horizontalAlign;
        private VerticalAlign _verticalAlign;
        /// <summary>
        /// The raw spans may be set below 1 through RowSpan and ColumnSpan. RowSpanFormat and
        /// ColumnSpanFormat clamp them when read, and Clear resets them to these same constants.
        /// </summary>
        private int _rowSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.ROW_SPAN;
        private int _columnSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.COLUMN_SPAN;
        private Color _foreColor = Color.Empty;
        /// <summary>
        /// This Style is used only for its Font. The constructor creates it, and the Font setter
        /// and Clear each replace it with a new one.
        /// </summary>
        private Style _controlStyle;
        private string _style = string.Empty;
        private string _cssClass = string.Empty;
        private string _inputCssClass = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until Type is set or Clear assigns
        /// CellType.Label.
        /// </summary>
        private CellType _type;
        private Restriction _restriction;
        private string _format = string.Empty;
        private ImeMode _imeMode;
        private string _maxValue = string.Empty;
        private string _minValue = string.Empty;
        /// <summary>
        /// Length limits are kept as strings and are not parsed or checked against each other here.
        /// </summary>
        private string _maxLength = string.Empty;
        private string _minLength = string.Empty;
        /// <summary>
        /// Null by default and after Clear. The copy methods assign the same array reference to the
        /// target rather than a copy.
        /// </summary>
        private string[] _listItems;
        /// <summary>
        /// Created on first access by the Items getter. Clear sets it back to null, so the next
        /// read yields a new empty collection.
        /// </summary>
        private RecordItemCollection _items;
        private string _navigateUrl = string.Empty;
        private bool _noBreak = true;
        /// <summary>
        /// Behaves like the background colour table: it is emptied in place by Clear and replaced
        /// with a new table by the copy methods.
        /// </summary>
        private IDictionary _navigateUrlItems = new Hashtable();
        private string _targetFrame = string.Empty;
        private ButtonType _buttonType;
        private string _realFormat = string.Empty;
        private string _viewFormat = string.Empty;
        /// <summary>
        /// All five permission flags start true, and Clear sets them true again.
        /// </summary>
        private bool _allowCopy = true;
        private bool _allowPaste = true;
        private bool _allowCut = true;
        private bool _allowDelete = true;
        private bool _allowEdit = true;
        private bool _enabled = true;
        /// <summary>
        /// Only ever holds the empty string or a value that passed the character check in the
        /// RadioButtonGroupName setter.
        /// </summary>
        private string _radioButtonGroupName = string.Empty;
        private BorderStyle _borderStyle;
        private BorderStyle _borderTopStyle;
        private BorderStyle _borderBottomStyle;
        private BorderStyle _borderLeftStyle;
        private BorderStyle _borderRightStyle;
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
        /// These default positions act as the marker IsVirtualCell tests against. A cell counts as
        /// non-virtual only while both still hold them.
        /// </summary>
        private int _top = ConstUtility.ControlClassDefaultValue.TOP;
        private int _left = ConstUtility.ControlClassDefaultValue.LEFT;

        /// <summary>
        /// These five arrays have no public property. They are written only by the Set methods and
        /// read by the Get methods, start null, return to null on Clear, and are stored and copied
        /// by reference.
        /// </summary>
        private string[] _textArray;
        private bool[] _checkArray;
        private int[] _selectArray;
        private string[] _navigateUrlArray;
        private bool[] _btnEnabledArray;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public RecordCell()
        {
            // Creating the Style here means the Font getter always has an object to read from,
            // even before any font is assigned.
            _controlStyle = new Style();
        }
        #endregion



        #region プロパティ

        /// <summary>
        /// セルの名前です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Default")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("レコードのセルの名前を設定。")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// セルに表示するテキストです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Data")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("セルに表示するテキストの設定です。")]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// セルに表示するチェックボックスの状態です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Data")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("セルに表示するチェックボックスの状態の設定です。")]
        public bool Check
        {
            get { return _check; }
            set { _check = value; }
        }

        /// <summary>
        /// セルに表示するリストの選択状態です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Data")]
        [DefaultValue(-1)]
        [Browsable(true)]
        [Description("セルに表示するリストの選択状態の設定です。")]
        public int Select
        {
            get { return _select; }
            set { _select = value; }
        }

        /// <summary>
        /// セルの背景色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("レコードのセルの背景色の設定です。")]
        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        /// <summary>
        /// バックカラーの条件付きで指定するペアです。
        /// 
        /// </summary><remarks>条件 : 色のペアの列です。</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public IDictionary BackColorItems
        {
            // Returns the live table itself, so callers add or remove entries directly on it. The
            // Hidden visibility keeps the designer from serialising it.
            get { return _backColorItems; }
        }

        /// <summary>
        /// 偶数番目のセルの背景色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("偶数番目のレコードの背景色の設定です。")]
        public Color EvenBackColor
        {
            get { return _evenBackColor; }
            set { _evenBackColor = value; }
        }

        /// <summary>
        /// 奇数番目のセルの背景色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("奇数番目のレコードの背景色の設定です。")]
        public Color OddBackColor
        {
            get { return _oddBackColor; }
            set { _oddBackColor = value; }
        }

        /// <summary>
        /// No XML summary. The attribute documents NotSet as the default, and Clear assigns NotSet
        /// explicitly.
        /// </summary>
        [DefaultValue(HorizontalAlign.NotSet)]
        [Browsable(true)]
        [Category("Layout")]
        [Description("セルの横方向位置の設定です。")]
        public HorizontalAlign HorizontalAlign
        {
            get { return _horizontalAlign; }
            set { _horizontalAlign = value; }
        }

        [DefaultValue(VerticalAlign.NotSet)]
        [Browsable(true)]
        [Category("Layout")]
        [Description("セルの縦方向位置の設定です。")]
        public VerticalAlign VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }

        /// <summary>
        /// 行分割のサイズです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [DefaultValue(1)]
        [Browsable(false)]
        public int RowSpan
        {
            // Stores whatever is given, including zero or negatives. Renderers that need a usable
            // span read RowSpanFormat instead.
            get { return _rowSpan; }
            set { _rowSpan = value; }
        }

        /// <summary>
        /// 列分割のサイズです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [DefaultValue(1)]
        [Browsable(false)]
        public int ColumnSpan
        {
            get { return _columnSpan; }
            set { _columnSpan = value; }
        }

        /// <summary>
        /// 行分割のサイズです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int RowSpanFormat
        {
            get
            {
                // Clamps any value below 1 up to 1. For example, 0 or -3 reads as 1, while 2 reads
                // as 2.
                if (_rowSpan < 1)
                {
                    return 1;
                }

                return _rowSpan;
            }
        }

        /// <summary>
        /// 列分割のサイズです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int ColumnSpanFormat
        {
            get
            {
                // Same clamp as RowSpanFormat. A ColumnSpan of 0 reads as 1, and a ColumnSpan of 4
                // reads as 4.
                if (_columnSpan < 1)
                {
                    return 1;
                }

                return _columnSpan;
            }
        }

        /// <summary>
        /// セルの文字色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("レコードのセルのフォントの色の設定です。")]
        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; }
        }

        /// <summary>
        /// セルのフォントを取得または設定するプロパティです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [Description("レコードのセルのフォントの設定です。")]
        public FontInfo Font
        {
            get
            {
                // Returns the FontInfo of the current Style, so changing its members through this
                // getter changes this cell's font directly.
                return _controlStyle.Font;
            }
            set
            {
                // Replaces the whole Style and copies the given font's values into it, so the cell
                // does not share the caller's FontInfo. A later edit to the source font does not
                // reach this cell.
                _controlStyle = new Style();
                _controlStyle.Font.CopyFrom(value);
            }
        }

        /// <summary>
        /// 参照に対してレンダリングされる CSS スタイルです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(null)]
        [Description("レコードのセルのスタイルシートの設定です。")]
        internal string Style
        {
            // Internal, so it cannot be set from page markup or by outside callers even though it
            // carries designer attributes. It is written only inside this assembly, for example by
            // the copy methods.
            get { return _style; }
            set { _style = value; }
        }

        /// <summary>
        /// 参照に対してレンダリングされる CSS クラス名です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("HTMLタグに適用されるCSSクラス名です。")]
        internal string CssClass
        {
            get { return _cssClass; }
            set { _cssClass = value; }
        }
        
        /// <summary>
        /// セルのインプットに対してレンダリングされる CSS クラス名です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("セルに表示するインプットに適用されるCSSクラス名です。")]
        public string InputCssClass
        {
            get { return _inputCssClass; }
            set { _inputCssClass = value; }
        }

        /// <summary>
        /// The attribute documents Label as the default, which matches the value Clear assigns.
        /// </summary>
        [Category("セルタイプ")]
        [DefaultValue(CellType.Label)]
        [Browsable(true)]
        [Description("レコードのセルタイプの設定です。")]
        public CellType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [Browsable(true)]
        [Category("Format")]
        [DefaultValue(Restriction.NotSet)]
        [Description("テキストの制限の設定です。")]
        public Restriction Restriction
        {
            get { return _restriction; }
            set { _restriction = value; }
        }


        /// <summary>
        /// 文字列のフォーマットです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("テキストのフォーマットの設定です。")]
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }


        [Category("Behavior")]
        [DefaultValue(ImeMode.Auto)]
        [Browsable(true)]
        [Description("IMEモードの設定です。")]
        public ImeMode ImeMode
        {
            get { return _imeMode; }
            set { _imeMode = value; }
        }


        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("数値の最大値の設定です。")]
        public string MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }


        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("数値の最小値の設定です。")]
        public string MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }


        /// <summary>
        /// 最大文字数です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("最大文字数の設定です。")]
        public string MaxLength
        {
            get { return _maxLength; }
            set { _maxLength = value; }
        }


        /// <summary>
        /// 最少文字数です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("最小文字数の設定です。")]
        public string MinLength
        {
            get { return _minLength; }
            set { _minLength = value; }
        }

        /// <summary>
        /// The FontNamesConverter lets a comma-separated string in markup become a string array.
        /// For example, "A, B" would give two entries.
        /// </summary>
        [Category("リスト")]
        [Browsable(true)]
        [Description("リストアイテムです。")]
        [TypeConverter(typeof(FontNamesConverter))]
        public string[] ListItems
        {
            get { return _listItems; }
            set { _listItems = value; }
        }

        [Category("Default")]
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        [Browsable(true)]
        [Description("レコード項目の設定です。")]
        public RecordItemCollection Items
        {
            get
            {
                // Lazy creation means reading Items never returns null. The collection is built
                // the first time it is needed, including right after Clear.
                if (_items == null)
                {
                    _items = new RecordItemCollection();
                }

                return _items;
            }
        }


        [Category("ナビゲーション")]
        [DefaultValue("")]
        [Bindable(true)]
        [Browsable(true)]
        [Description("移動先のURLです。")]
        public string NavigateUrl
        {
            get { return _navigateUrl; }
            set { _navigateUrl = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("テキストを改行なしで表示します。")]
        public bool NoBreak
        {
            get { return _noBreak; }
            set { _noBreak = value; }
        }

        /// <summary>
        /// ナビゲートURIのペアです。
        /// 
        /// </summary><remarks>URI : ターゲット の列です。</remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public IDictionary NavigateUrlItems
        {
            // Like BackColorItems, this has a getter only, returns the live table, and is hidden
            // from designer serialisation.
            get { return _navigateUrlItems; }
        }


        [Category("ナビゲーション")]
        [Browsable(true)]
        [DefaultValue("")]
        [TypeConverter(typeof(TargetConverter))]
        [Description("NavigateUrlのターゲットフレームです。")]
        public string TargetFrame
        {
            get { return _targetFrame; }
            set { _targetFrame = value; }
        }

        [Category("ボタン")]
        [DefaultValue(ButtonType.Submit)]
        [Browsable(true)]
        [Description("ボタンタイプの設定です。")]
        public ButtonType ButtonType
        {
            get { return _buttonType; }
            set { _buttonType = value; }
        }

        /// <summary>
        /// 実テキストのフォーマットです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("実テキストのフォーマットの設定です。")]
        public string RealFormat
        {
            get { return _realFormat; }
            set { _realFormat = value; }
        }

        /// <summary>
        /// 表示テキストのフォーマットです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Format")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("表示テキストのフォーマットの設定です。")]
        public string ViewFormat
        {
            get { return _viewFormat; }
            set { _viewFormat = value; }
        }

        /// <summary>
        /// コピーの操作を許可するかです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("コピー操作を許可するかです。")]
        public bool AllowCopy
        {
            get { return _allowCopy; }
            set { _allowCopy = value; }
        }

        /// <summary>
        /// ペーストの操作を許可するかです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("ペースト操作を許可するかです。")]
        public bool AllowPaste
        {
            get { return _allowPaste; }
            set { _allowPaste = value; }
        }

        /// <summary>
        /// 切り取りの操作を許可するかです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("切り取り操作を許可するかです。")]
        public bool AllowCut
        {
            get { return _allowCut; }
            set { _allowCut = value; }
        }

        /// <summary>
        /// 削除の操作を許可するかです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("削除操作を許可するかです。")]
        public bool AllowDelete
        {
            get { return _allowDelete; }
            set { _allowDelete = value; }
        }

        /// <summary>
        /// テキストの編集の操作を許可するかです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("テキストの編集操作を許可するかです。")]
        public bool AllowEdit
        {
            get { return _allowEdit; }
            set { _allowEdit = value; }
        }


        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(true)]
        [Description("セル部品を有効にするかです。")]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// ラジオボタンのグループ名です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("ラジオボタン")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("ラジオボタンのグループ名です。")]
        public string RadioButtonGroupName
        {
            get { return _radioButtonGroupName; }
            set
            {
                // Checks each character against ASCII letters, digits and underscore only. An
                // empty string runs no iterations and is accepted, and a null value fails at
                // value.Length.
                for (int i = 0; i < value.Length; i++)
                {
                    if ((value[i] >= 'A' && value[i] <= 'Z') ||
                        (value[i] >= 'a' && value[i] <= 'z') ||
                        (value[i] >= '0' && value[i] <= '9') ||
                        (value[i] == '_'))
                    {
                    }
                    else
                    {
                        // Leaves the previous name in place without raising an error. For example,
                        // setting "grp-1" after "grp_1" keeps "grp_1".
                        return;
                    }
                }
                // Reached only when every character passed the check. For example, "Group_01" is
                // stored.
                _radioButtonGroupName = value;
            }
        }


        #region セル境界線のプロパティ

        /// <summary>
        /// 境界線のスタイルです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(BorderStyle.NotSet)]
        [Browsable(true)]
        [Description("セルの境界線のスタイルです。")]
        public BorderStyle BorderStyle
        {
            // The overall border settings and the four per-side settings are stored independently.
            // Nothing in this class derives one from the other.
            get { return _borderStyle; }
            set { _borderStyle = value; }
        }

        /// <summary>
        /// 上境界線のスタイルです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(上境界線)")]
        [DefaultValue(BorderStyle.NotSet)]
        [Browsable(true)]
        [Description("セルの上境界線のスタイルです。")]
        public BorderStyle BorderTopStyle
        {
            get { return _borderTopStyle; }
            set { _borderTopStyle = value; }
        }

        /// <summary>
        /// 下境界線のスタイルです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(下境界線)")]
        [DefaultValue(BorderStyle.NotSet)]
        [Browsable(true)]
        [Description("セルの下境界線のスタイルです。")]
        public BorderStyle BorderBottomStyle
        {
            get { return _borderBottomStyle; }
            set { _borderBottomStyle = value; }
        }

        /// <summary>
        /// 左境界線のスタイルです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(左境界線)")]
        [DefaultValue(BorderStyle.NotSet)]
        [Browsable(true)]
        [Description("セルの境界線のスタイルです。")]
        public BorderStyle BorderLeftStyle
        {
            get { return _borderLeftStyle; }
            set { _borderLeftStyle = value; }
        }

        /// <summary>
        /// 右境界線のスタイルです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(右境界線)")]
        [DefaultValue(BorderStyle.NotSet)]
        [Browsable(true)]
        [Description("セルの右境界線のスタイルです。")]
        public BorderStyle BorderRightStyle
        {
            get { return _borderRightStyle; }
            set { _borderRightStyle = value; }
        }

        /// <summary>
        /// 境界線の色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("セルの境界線の色です。")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// 上境界線の色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(上境界線)")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("セルの上境界線の色です。")]
        public Color BorderTopColor
        {
            get { return _borderTopColor; }
            set { _borderTopColor = value; }
        }

        /// <summary>
        /// 下境界線の色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(下境界線)")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("セルの下境界線の色です。")]
        public Color BorderBottomColor
        {
            get { return _borderBottomColor; }
            set { _borderBottomColor = value; }
        }

        /// <summary>
        /// 左境界線の色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(左境界線)")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("セルの左境界線の色です。")]
        public Color BorderLeftColor
        {
            get { return _borderLeftColor; }
            set { _borderLeftColor = value; }
        }

        /// <summary>
        /// 右境界線の色です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(右境界線)")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(WebColorConverter))]
        [Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Description("セルの右境界線の色です。")]
        public Color BorderRightColor
        {
            get { return _borderRightColor; }
            set { _borderRightColor = value; }
        }

        /// <summary>
        /// 境界線の幅です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("Appearance")]
        [DefaultValue(typeof(Unit), "")]
        [Browsable(true)]
        [Description("セルの境界線の幅です。")]
        public Unit BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; }
        }

        /// <summary>
        /// 上境界線の幅です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(上境界線)")]
        [DefaultValue(typeof(Unit), "")]
        [Browsable(true)]
        [Description("セルの上境界線の幅です。")]
        public Unit BorderTopWidth
        {
            get { return _borderTopWidth; }
            set { _borderTopWidth = value; }
        }

        /// <summary>
        /// 下境界線の幅です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(下境界線)")]
        [DefaultValue(typeof(Unit), "")]
        [Browsable(true)]
        [Description("セルの下境界線の幅です。")]
        public Unit BorderBottomWidth
        {
            get { return _borderBottomWidth; }
            set { _borderBottomWidth = value; }
        }

        /// <summary>
        /// 左境界線の幅です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(左境界線)")]
        [DefaultValue(typeof(Unit), "")]
        [Browsable(true)]
        [Description("セルの左境界線の幅です。")]
        public Unit BorderLeftWidth
        {
            get { return _borderLeftWidth; }
            set { _borderLeftWidth = value; }
        }

        /// <summary>
        /// 右境界線の幅です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        [Category("表示(右境界線)")]
        [DefaultValue(typeof(Unit), "")]
        [Browsable(true)]
        [Description("セルの右境界線の幅です。")]
        public Unit BorderRightWidth
        {
            get { return _borderRightWidth; }
            set { _borderRightWidth = value; }
        }
        #endregion


        /// <summary>
        /// Internal and hidden from the designer. Together with Left, it decides what IsVirtualCell
        /// returns.
        /// </summary>
        [Browsable(false)]
        internal int Top
        {
            get { return _top; }
            set { _top = value; }
        }

        [Browsable(false)]
        internal int Left
        {
            get { return _left; }
            set { _left = value; }
        }

        #endregion


        #region メソッド

        /// <summary>
        /// Resets every field to the value it had at construction, except that Type becomes
        /// CellType.Label. Both dictionaries are emptied in place rather than replaced.
        /// </summary>
        public void Clear()
        {
            this._name = string.Empty;
            this._text = string.Empty;

            this._check = false;

            this._select = ConstUtility.ControlClassDefaultValue.SELECT;

            this._backColor = Color.Empty;

            // Clearing in place means code that fetched BackColorItems earlier now sees an empty
            // table.
            this._backColorItems.Clear();

            this._evenBackColor = Color.Empty;
            this._oddBackColor = Color.Empty;

            this._horizontalAlign = HorizontalAlign.NotSet;
            this._verticalAlign = VerticalAlign.NotSet;

            this._rowSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.ROW_SPAN;
            this._columnSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.COLUMN_SPAN;

            this._foreColor = Color.Empty;

            // A new Style discards any font that was set, giving the default FontInfo.
            this._controlStyle = new Style();
            this._style = string.Empty;
            this._cssClass = string.Empty;
            // Goes through the property rather than the field, but the setter only assigns, so the
            // effect is the same.
            this.InputCssClass = string.Empty;

            this._type = CellType.Label;
            this._restriction = Restriction.NotSet;
            this._format = string.Empty;

            this._imeMode = ImeMode.Auto;

            this._maxValue = string.Empty;
            this._minValue = string.Empty;

            this._maxLength = string.Empty;
            this._minLength = string.Empty;

            // Drops the reference only. Another cell that shared this array through a copy still
            // keeps it.
            this._listItems = null;

            // Dropping the collection, rather than clearing it, means any RecordItemCollection
            // held elsewhere keeps its items, while this cell gets a new empty one on the next
            // read.
            this._items = null;

            this._navigateUrl = string.Empty;

            // Emptied in place for the same reason as the background colour table.
            this._navigateUrlItems.Clear();

            this._noBreak = true;

            this._targetFrame = String.Empty;
            this._buttonType = ButtonType.Submit;

            this._realFormat = string.Empty;
            this._viewFormat = string.Empty;

            this._allowCopy = true;
            this._allowPaste = true;
            this._allowCut = true;
            this._allowDelete = true;
            this._allowEdit = true;

            this._enabled = true;

            this._radioButtonGroupName = string.Empty;


            #region セル境界線のクリア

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
            #endregion

            // Restoring both defaults makes IsVirtualCell return false again.
            this._top = ConstUtility.ControlClassDefaultValue.TOP;
            this._left = ConstUtility.ControlClassDefaultValue.LEFT;

            // Nulling the references leaves arrays shared with other cells untouched. Only this
            // cell forgets them.
            this._textArray = null;
            this._checkArray = null;
            this._selectArray = null;
            this._navigateUrlArray = null;
            this._btnEnabledArray = null;
        }

        /// <summary>
        /// 仮想のセルかを判定します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal bool IsVirtualCell()
        {
            // The check is false only when both coordinates still equal their defaults. Moving
            // either one, for example changing Top while Left stays default, makes the cell
            // virtual.
            if (this._top == ConstUtility.ControlClassDefaultValue.TOP &&
                this._left == ConstUtility.ControlClassDefaultValue.LEFT)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 値を引数のコントロールにコピーする処理です。
        /// 
        /// </summary><remarks>
        /// </remarks>
        private void CloneValue(RecordCell recordCell)
        {
            // Writes every setting of this cell onto the given cell and then appends clones of
            // this cell's items to its Items. Clone uses it on a fresh cell, so the appended items
            // are the only ones present.
            recordCell.Name = this.Name;
            recordCell.Text = this.Text;

            recordCell.Check = this.Check;

            recordCell.Select = this.Select;

            recordCell.BackColor = this.BackColor;
            // The new Hashtable copies the entries, so adding or removing keys on either cell
            // afterwards does not affect the other. The stored values themselves are the same
            // objects.
            recordCell._backColorItems = new Hashtable(this._backColorItems);

            recordCell.EvenBackColor = this.EvenBackColor;
            recordCell.OddBackColor = this.OddBackColor;

            recordCell.HorizontalAlign = this.HorizontalAlign;
            recordCell.VerticalAlign = this.VerticalAlign;

            // Copies the raw spans, including values below 1, rather than the clamped ones.
            recordCell.RowSpan = this.RowSpan;
            recordCell.ColumnSpan = this.ColumnSpan;

            recordCell.ForeColor = this.ForeColor;

            // Copies font values into the target's existing FontInfo instead of replacing its
            // Style, so the two cells keep separate font objects.
            recordCell.Font.CopyFrom(this.Font);

            // Reads this cell's own Style property, as does the assignment that follows for
            // CssClass.
            recordCell.Style = Style;
            recordCell.CssClass = this.CssClass;
            recordCell.InputCssClass = this.InputCssClass;

            recordCell.Type = this.Type;

            recordCell.Restriction = this.Restriction;
            recordCell.Format = this.Format;

            recordCell.ImeMode = this.ImeMode;

            recordCell.MaxValue = this.MaxValue;
            recordCell.MinValue = this.MinValue;

            recordCell.MaxLength = this.MaxLength;
            recordCell.MinLength = this.MinLength;

            // Position is copied, so the clone keeps the same IsVirtualCell result as the source.
            recordCell.Left = this.Left;
            recordCell.Top = this.Top;

            // Assigns the same array reference, so changing an element through either cell changes
            // it for both.
            recordCell.ListItems = this.ListItems;

            // Writes fields directly for the navigation and button values, which has the same
            // effect as the plain setters used elsewhere.
            recordCell._navigateUrl = this.NavigateUrl;
            // A new table is built for the URL pairs, just as for the background colours.
            recordCell._navigateUrlItems = new Hashtable(this._navigateUrlItems);

            recordCell._noBreak = this.NoBreak;

            recordCell._targetFrame = this.TargetFrame;
            recordCell._buttonType = this.ButtonType;

            recordCell.RealFormat = this.RealFormat;
            recordCell.ViewFormat = this.ViewFormat;

            recordCell.AllowCopy = this.AllowCopy;
            recordCell.AllowPaste = this.AllowPaste;
            recordCell.AllowCut = this.AllowCut;
            recordCell.AllowDelete = this.AllowDelete;
            recordCell.AllowEdit = this.AllowEdit;

            recordCell.Enabled = this.Enabled;

            // Passes through the validating setter. The source value already passed that check or
            // is empty, so it is always accepted.
            recordCell.RadioButtonGroupName = this.RadioButtonGroupName;

            #region セル境界線のクローン

            recordCell.BorderStyle = this.BorderStyle;
            recordCell.BorderTopStyle = this.BorderTopStyle;
            recordCell.BorderBottomStyle = this.BorderBottomStyle;
            recordCell.BorderLeftStyle = this.BorderLeftStyle;
            recordCell.BorderRightStyle = this.BorderRightStyle;

            recordCell.BorderColor = this.BorderColor;
            recordCell.BorderTopColor = this.BorderTopColor;
            recordCell.BorderBottomColor = this.BorderBottomColor;
            recordCell.BorderLeftColor = this.BorderLeftColor;
            recordCell.BorderRightColor = this.BorderRightColor;

            recordCell.BorderWidth = this.BorderWidth;
            recordCell.BorderTopWidth = this.BorderTopWidth;
            recordCell.BorderBottomWidth = this.BorderBottomWidth;
            recordCell.BorderLeftWidth = this.BorderLeftWidth;
            recordCell.BorderRightWidth = this.BorderRightWidth;
            #endregion


            // The arrays are shared by reference rather than copied, so a later element write
            // through SetTextArray's array or a Get method is seen by both cells.
            recordCell._textArray = this._textArray;
            recordCell._checkArray = this._checkArray;
            recordCell._selectArray = this._selectArray;
            recordCell._navigateUrlArray = this._navigateUrlArray;
            recordCell._btnEnabledArray = this._btnEnabledArray;


            // Each RecordItem is cloned through its own Clone and appended. The target's Items
            // getter creates its collection if needed, so items already present on the target
            // would be kept ahead of these.
            foreach (RecordItem item in this.Items)
            {
                recordCell.Items.Add(item.Clone());
            }
        }

        /// <summary>
        /// クローンを返すメソッドです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal RecordCell Clone()
        {
            // The new cell starts with default fields and an empty item list, so CloneValue fills
            // every setting and adds only the source's items.
            RecordCell recordCell = new RecordCell();

            CloneValue(recordCell);

            return recordCell;
        }

        /// <summary>
        /// 値を設定するメソッドです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void CopyFrom(RecordCell fromSource)
        {
            // Emptying the existing collection first keeps items from piling up when one cell is
            // refreshed from another repeatedly.
            this.Items.Clear();

            // Copies every non-item setting. Items are handled only in the loop that follows.
            CopyValueFrom(fromSource);

            // Clones each source item, so later edits to the source's items do not reach this
            // cell.
            foreach (RecordItem item in fromSource.Items)
            {
                this.Items.Add(item.Clone());
            }
        }

        /// <summary>
        /// 値を設定するメソッドです。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void CopyValueFrom(RecordCell fromSource)
        {
            // Overwrites all value settings of this cell from fromSource but leaves Items
            // untouched. CopyFrom relies on this to manage items separately.
            this.Name = fromSource.Name;
            this.Text = fromSource.Text;

            this.Check = fromSource.Check;

            this.Select = fromSource.Select;

            this.BackColor = fromSource.BackColor;
            // Gets a new table holding the source's entries, so a BackColorItems reference taken
            // from this cell before the call no longer reflects it.
            this._backColorItems = new Hashtable(fromSource._backColorItems);

            this.EvenBackColor = fromSource.EvenBackColor;
            this.OddBackColor = fromSource.OddBackColor;

            this.HorizontalAlign = fromSource.HorizontalAlign;
            this.VerticalAlign = fromSource.VerticalAlign;

            // Raw spans are copied unclamped, as in CloneValue.
            this.RowSpan = fromSource.RowSpan;
            this.ColumnSpan = fromSource.ColumnSpan;

            this.ForeColor = fromSource.ForeColor;

            // Goes through the Font setter, which builds a new Style and copies the values, so the
            // two cells do not share a FontInfo.
            this.Font = fromSource.Font;

            // Copies the internal CSS style string as it stands in the source.
            this.Style = fromSource.Style;
            this.CssClass = fromSource.CssClass;
            this.InputCssClass = fromSource.InputCssClass;

            this.Type = fromSource.Type;

            this.Restriction = fromSource.Restriction;
            this.Format = fromSource.Format;

            this.ImeMode = fromSource.ImeMode;

            this.MaxValue = fromSource.MaxValue;
            this.MinValue = fromSource.MinValue;

            this.MaxLength = fromSource.MaxLength;
            this.MinLength = fromSource.MinLength;

            // Shares the source's array reference rather than copying it.
            this.ListItems = fromSource.ListItems;

            this.NavigateUrl = fromSource.NavigateUrl;
            // Builds a new table holding the source's URL pairs.
            this._navigateUrlItems = new Hashtable(fromSource._navigateUrlItems);
            this.NoBreak = fromSource.NoBreak;

            this.TargetFrame = fromSource.TargetFrame;
            this.ButtonType = fromSource.ButtonType;

            this.RealFormat = fromSource.RealFormat;
            this.ViewFormat = fromSource.ViewFormat;

            this.AllowCopy = fromSource.AllowCopy;
            this.AllowPaste = fromSource.AllowPaste;
            this.AllowCut = fromSource.AllowCut;
            this.AllowDelete = fromSource.AllowDelete;
            this.AllowEdit = fromSource.AllowEdit;

            this.Enabled = fromSource.Enabled;

            // Uses the validating setter. A source value is already valid or empty, so the
            // assignment always takes effect.
            this.RadioButtonGroupName = fromSource.RadioButtonGroupName;


            #region セル境界線のコピー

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
            #endregion

            // Copying position makes IsVirtualCell agree with the source.
            this.Top = fromSource.Top;
            this.Left = fromSource.Left;

            // The five arrays are shared by reference with fromSource, just as in CloneValue.
            this._textArray = fromSource._textArray;
            this._checkArray = fromSource._checkArray;
            this._selectArray = fromSource._selectArray;
            this._navigateUrlArray = fromSource._navigateUrlArray;
            this._btnEnabledArray = fromSource._btnEnabledArray;
        }

        public void Dispose()
        {
            // Only resets values through Clear, so the instance is still usable afterwards, with
            // every setting back at its default.
            Clear();
        }

        /// <summary>
        /// テキストの配列の値を設定します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void SetTextArray(string[] textArray)
        {
            // Stores the caller's array reference without copying. Later element changes by the
            // caller are seen through GetTextArray, and null is accepted.
            this._textArray = textArray;
        }

        /// <summary>
        /// チェックの配列の値を設定します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void SetCheckArray(bool[] checkArray)
        {
            // Stores the reference as given, with no copy and no length check against the other
            // arrays.
            this._checkArray = checkArray;
        }

        /// <summary>
        /// セレクトの配列の値を設定します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void SetSelectArray(int[] selectArray)
        {
            // Stores the reference as given. Null is accepted and is the state after Clear.
            this._selectArray = selectArray;
        }

        /// <summary>
        /// ナビゲートの配列の値を設定します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void SetNavigateUrlArray(string[] navigateUrlArray)
        {
            // Stores the reference as given, with no copy.
            this._navigateUrlArray = navigateUrlArray;
        }

        /// <summary>
        /// ボタンの有効の配列の値を設定します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal void SetButtonEnabledArray(bool[] btnEnabledArray)
        {
            // Stores the reference as given, with no copy.
            this._btnEnabledArray = btnEnabledArray;
        }

        /// <summary>
        /// テキストの配列の値を返します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal string[] GetTextArray()
        {
            // Returns the stored reference itself, which is null until SetTextArray is called and
            // again after Clear.
            return this._textArray;
        }

        /// <summary>
        /// チェックの配列の値を返します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal bool[] GetCheckArray()
        {
            // Returns the stored array itself, so writing to its elements changes this cell and
            // every cell sharing it through a copy.
            return this._checkArray;
        }

        /// <summary>
        /// セレクトの配列の値を返します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal int[] GetSelectArray()
        {
            // Returns the shared reference, which may be null.
            return this._selectArray;
        }

        /// <summary>
        /// ナビゲートの配列の値を返します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal string[] GetNavigateUrlArray()
        {
            // Returns the shared reference, which may be null.
            return this._navigateUrlArray;
        }

        /// <summary>
        /// ボタンの有効の配列の値を返します。
        /// 
        /// </summary><remarks>
        /// </remarks>
        internal bool[] GetButtonEnabledArray()
        {
            // Returns the shared reference, which is null until SetButtonEnabledArray is called.
            return this._btnEnabledArray;
        }
        #endregion
    }
}

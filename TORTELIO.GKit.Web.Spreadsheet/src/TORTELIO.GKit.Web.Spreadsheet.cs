/*
 * Holds the server-side state of a spreadsheet web control: a license check at construction, a
 * column collection, header and record sections, and many appearance and behaviour settings kept
 * in private fields behind designer-visible properties. The public constructor validates the
 * license, and the internal one can skip that check, which Clone relies on. The Header and Record
 * setters call span helpers after storing the new section. Clear, CopyFrom and CopySpreadVal reset
 * or duplicate state, and Copy runs CopyFrom before CopySpreadVal. Several inherited WebControl
 * properties are overridden, either to keep their values in the control's own fields or to hide
 * them from the designer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary>
	///		スプレッドシートコントロールです。
	/// </summary>
	[ToolboxData("<{0}:GKitSpread runat=server><Columns><{0}:Column/><{0}:Column/><{0}:Column/><{0}:Column/><{0}:Column/></Columns><Header><{0}:HeaderRow><{0}:HeaderCell/><{0}:HeaderCell/><{0}:HeaderCell/><{0}:HeaderCell/><{0}:HeaderCell/></{0}:HeaderRow></Header><Record><{0}:RecordRow><{0}:RecordCell/><{0}:RecordCell/><{0}:RecordCell/><{0}:RecordCell/><{0}:RecordCell/></{0}:RecordRow></Record></{0}:GKitSpread>")]
	[DefaultProperty("Text")]
	[DefaultEvent("ButtonClick")]
	[Designer("TORTELIO.GKit.Web.Spreadsheet.Design.SpreadDesigner, TORTELIO.GKit.Web.Spreadsheet")]
	[LicenseProvider(typeof(GKitLicenseProvider))]
	public sealed partial class GKitSpread : WebControl, IPostBackEventHandler
	{
		/// <summary>
		/// コピーライトです。
		/// </summary>
		public const string Copyright = "All Right Reserved, Copyright Sample Works Corporation 2005-2010";
		/// <summary>
		/// ライセンスです。
		/// </summary>
		private GKitLicense license;
		/// <summary>
		/// カラムコレクションです。
		/// </summary>
		private ColumnCollection _columns;
		/// <summary>
		/// ヘッダです。
		/// </summary>
		private Header _header;
		/// <summary>
		/// レコードです。
		/// </summary>
		private Record _record;
		/// <summary>
		/// 横表示位置を表す値です。
		/// </summary>
		private HorizontalAlign _horizontalAlign;
		/// <summary>
		/// セル枠線のスタイルを取得または設定します。
		/// </summary>
		private System.Web.UI.WebControls.BorderStyle _cellBorderStyle;
		/// <summary>
		/// コントロールのスタイルです。
		/// </summary>
		private Style _controlStyle;
		/// <summary>
		/// 選択モードです。
		/// </summary>
		private SelectMode _selectMode;
		/// <summary>
		/// コピーアンドペーストモードです。
		/// </summary>
		private CopyPasteMode _copyPasteMode;
		/// <summary>
		/// 自動編集をするかどうかを表す値です。
		/// </summary>
		private bool _autoEdit;
		/// <summary>
		/// 自動でソートを割り当てるかどうかを表す値です。
		/// </summary>
		private bool _autoSortSet;
		/// <summary>
		///	繰り返しペーストするかどうかを表す値です。
		/// </summary>
		private bool _repeatPaste;
		/// <summary>
		///	フォーマットエラー時に背景色を変更するかどうかを表す値です。
		/// </summary>
		private bool _changeColorOnError;
		/// <summary>
		///	初期化時に整合性チェックをするかどうかを表す値です。
		/// </summary>
		private bool _initFormatCheck;
		/// <summary>
		///	セルを開く際のカーソル位置を表す値です。
		/// </summary>
		private OpenCellMode _openCellMode;
		/// <summary>
		///	HOMEキーとENDキーでの動作を表す値です。
		/// </summary>
		private HomeAndEndKeys _homeAndEndKeys;
		/// <summary>
		///	セルを閉じた際のカーソル位置を表す値です。
		/// </summary>
		private CloseCellMode _closeCellMode;
		/// <summary>
		///	ソートを行った際の背景色の入れ替えを表す値です。
		/// </summary>
		private bool _backColorSwapOnSort;
		/// <summary>
		///	ダブルクリックでセルを開いた際のカーソル位置を表す値です。
		/// </summary>
		private OpenCellMode _mouseOpen;
		/// <summary>
		/// トライアル版であるかどうかを表す値です。
		/// </summary>
		private bool _isTrial;
		/// <summary>
		/// ボタンクリックのイベントハンドラです。
		/// </summary>
		private ButtonEventHandler _buttonClick;
		/// <summary>
		/// セルの隙間のピクセル値を取得または設定します。
		/// </summary>
		private int _cellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
		/// <summary>
		/// 選択セルの背景色を取得または設定します。
		/// </summary>
		private Color _selectColor = ConstUtility.HtmlOutPutDefaultValue.Table.SELECT_COLOR;
		/// <summary>
		/// カーソルセルの背景色を取得または設定します。
		/// </summary>
		private Color _cursorColor = ConstUtility.HtmlOutPutDefaultValue.Table.CURSOR_COLOR;
		/// <summary>
		/// 編集時のセルの背景色を取得または設定します。
		/// </summary>
		private Color _editColor = ConstUtility.HtmlOutPutDefaultValue.Table.EDIT_COLOR;
		/// <summary>
		///  ヘッダ列数を取得または設定します。
		/// </summary>
		private int _headerColumn = ConstUtility.ControlClassDefaultValue.HEADER_COLUMN;
		/// <summary>
		///  固定列数を取得または設定します。
		/// </summary>
		private int _fixedColumn = ConstUtility.ControlClassDefaultValue.FIXED_COLUMN;
		/// <summary>
		///  レコードの行数を取得または設定します。
		/// </summary>
		private int _recordCount = ConstUtility.ControlClassDefaultValue.RECORD_COUNT;
		/// <summary>
		/// セルのフォントの色を取得または設定します。
		/// </summary>
		private Color _foreColor = ConstUtility.HtmlOutPutDefaultValue.Table.FORE_COLOR;
		/// <summary>
		/// 偶数行の背景色です。
		/// </summary>
		private Color _evenRowColor = ConstUtility.HtmlOutPutDefaultValue.RecordRow.EVENBACK_COLOR;
		/// <summary>
		/// 奇数行の背景色です。
		/// </summary>
		private Color _oddRowColor = ConstUtility.HtmlOutPutDefaultValue.RecordRow.ODDBACK_COLOR;
		/// <summary>
		///  テーブルの横幅を取得または設定します。
		/// </summary>
		private Unit _width = ConstUtility.HtmlOutPutDefaultValue.Table.WIDTH;
		/// <summary>
		///  テーブルの高さを取得または設定します。
		/// </summary>
		private Unit _height = ConstUtility.HtmlOutPutDefaultValue.Table.HEIGHT;
		/// <summary>
		///  テーブルの背景色を取得または設定します。
		/// </summary>
		private Color _backColor =  ConstUtility.HtmlOutPutDefaultValue.Table.BACK_COLOR;
		/// <summary>
		///  テーブルの枠線の色を取得または設定します。
		/// </summary>
		private Color _borderColor = ConstUtility.HtmlOutPutDefaultValue.Table.BORDER_COLOR;
		/// <summary>
		///  テーブルの枠線の幅を取得または設定します。
		/// </summary>
		private Unit _borderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.BORDER_WIDTH;
		/// <summary>
		///  コントロールのセル枠線の幅を取得または設定します。
		/// </summary>
		private Unit _cellBorderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_WIDTH;
		/// <summary>
		///  コントロールのセルの枠線の色を取得または設定します。
		/// </summary>
		private Color _cellBorderColor = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_COLOR;
		/// <summary>
		///  ヘッダ列数を取得または設定します。
		/// </summary>
		private int _headerCol = ConstUtility.HtmlOutPutDefaultValue.Table.HEADER_COLUMN;
		/// <summary>
		///  固定列数を取得または設定します。
		/// </summary>
		private int _fixCol = ConstUtility.HtmlOutPutDefaultValue.Table.FIXED_COLUMN;
		/// <summary>
		///  レコードの行数を取得または設定します。
		/// </summary>
		private int _recordCnt = ConstUtility.HtmlOutPutDefaultValue.Table.RECORD_COUNT;
		/// <summary>
		/// 外部スクリプトファイルのパスです。
		/// </summary>
		private string _htcUrl = ConstUtility.HtmlOutPutDefaultValue.Table.HTC_FILE_PATH;
		/// <summary>
		/// サーバへのデータ送信を行うかどうかを表す値です。
		/// </summary>
		private bool _dataSend = true;
		/// <summary>
		/// ユーザーによるカラムの幅の変更を行うかを表す値です。
		/// </summary>
		private bool _allowUserResizing = true;
		/// <summary>
		/// 表示・入力フォーマットに違反する場合に入力確定を禁止するか表す値です。
		/// </summary>
		private bool _writeProtectOnError = true;
		/// <summary>
		/// 表示・入力フォーマットに違反する場合のセルのカラーです。
		/// </summary>
		private Color _errorColor = Color.Tomato;
		/// <summary>
		/// 自動でコンテキストメニューを表示するかを表す値です。
		/// </summary>
		private bool _enableContextMenu = true;
		/// <summary>
		/// 入力開始位置です。
		/// </summary>
		private string _startInput = string.Empty;
		/// <summary>
		/// 入力終了位置です。
		/// </summary>
		private string _endInput = string.Empty;

		/// <summary>
		/// <see href="GKitSpread"/>を初期化します。
		/// </summary>
		public GKitSpread() : this(true) { }

		/// <summary>
		/// <see href="GKitSpread"/>を初期化します。
		/// </summary>
		/// <param name="licenseCheck">ライセンスのチェックを行うかどうか</param>
		internal GKitSpread(bool licenseCheck)
		{
			// ライセンスチェックは"true"の場合のみ行う。
			if (licenseCheck)
			{
				// Only a LicenseException is caught here. Any other exception from validation or
				// the cast leaves the constructor before the collections below are created.
				try
				{
					// LicenseManager.Validate consults the LicenseProvider attribute on this class
					// and throws LicenseException when no license is granted. The field is set
					// only on success, so on the trial path it stays null and Dispose skips the
					// license cleanup.
					license = (GKitLicense)LicenseManager.Validate(typeof(GKitSpread), this);
				}
				catch (LicenseException e)
				{
					// トライアル版の場合は使用期限内であれば処理を継続する。
					_isTrial = (LicenseCheck.GetLicenseByRegistry() == LicenseType.Trial);
					// A non-trial failure rethrows the caught exception, so the control cannot be
					// constructed without a license unless the registry reports a trial.
					if (!_isTrial)
					{
						// トライアル版以外の場合はライセンス認証処理に従ったExceptionの発生を継続する。
						throw e;
					}

					// Only a remainder of exactly -1 counts as expired. A remainder of 0 or any
					// other value falls through, and construction continues with _isTrial set to
					// true.
					if (_isTrial && LicenseCheck.GetTrialRemainderDays() == -1)
					{
						// トライアル版の使用期限が切れているExceptionが発生。
						throw new Exception("トライアル版の使用期限が過ぎています。");
					}
				}
			}
			// These collections are created in both the checked and unchecked paths, so a control
			// built by Clone through GKitSpread(false) still starts with empty, non-null sections.
			_columns = new ColumnCollection();
			_header = new Header();
			_record = new Record();
			// _controlStyle backs the Font property, so this instance carries the font until the
			// Font setter or Clear replaces it.
			_controlStyle = new Style();
		}

		#region プロパティ

		#region 内部プロパティ

		/// <summary>
		/// カラムコレクションを取得または設定します。
		/// </summary>
		/// <value>カラムコレクション</value>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public ColumnCollection Columns
		{
			// There is no setter. Inner markup content and CopyFrom fill this existing collection
			// rather than swapping in a new one.
			get { return _columns; }
		}

		/// <summary>
		/// ヘッダを取得または設定します。
		/// </summary>
		/// <value>ヘッダ</value>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public Header Header
		{
			get { return _header; }
			// SetCellSpanInHeader runs after the new header is stored. Changes made through
			// Header.Rows, as CopyFrom does, bypass this setter and so do not trigger the call.
			set { _header = value; SetCellSpanInHeader(); }
		}

		/// <summary>
		/// レコードを取得または設定します。
		/// </summary>
		/// <value>レコード</value>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public Record Record
		{
			get { return _record; }
			// This mirrors the Header setter: the new record is stored first and then
			// SetCellSpanInRecord is called. Adding rows through Record.Rows does not invoke it.
			set { _record = value; SetCellSpanInRecord(); }
		}

		/// <summary>
		/// 横表示位置を取得または設定します。
		/// </summary>
		/// <value>横表示位置</value>
		[Category("Layout"),
		Description("コントロールの横表示位置です。"),
		DefaultValue(typeof(HorizontalAlign), "NotSet"),
		Bindable(true),
		Browsable(true)]
		internal HorizontalAlign HorizontalAlign
		{
			// This property is internal, so the designer attributes above have no effect outside
			// the assembly. It is still copied by CopySpreadVal and reset to NotSet by Clear.
			get { return _horizontalAlign; }
			set { _horizontalAlign = value; }
		}

		#endregion

		#region グローバルプロパティ

		/// <summary>
		/// セルの隙間のピクセル値を取得または設定します。
		/// </summary>
		/// <value>セルの隙間のピクセル値</value>
		[Category("Appearance"),
		Description("コントロールのセルの隙間のピクセル値です。"),
		DefaultValue(1),
		Bindable(true),
		Browsable(true)]
		public int CellPadding
		{
			get { return _cellPadding; }
			// The value is stored as given, with no range check, so a negative padding is kept as
			// is.
			set { _cellPadding = value; }
		}

		/// <summary>
		/// 選択セルの背景色を取得または設定します。
		/// </summary>
		/// <value>選択セルの背景色</value>
		[
		Category("Appearance"),
		Description("コントロールの選択セルの背景色です。"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		DefaultValue(typeof(System.Drawing.Color), "LightSteelBlue"),
		Bindable(true),
		Browsable(true)
		]
		public Color SelectColor
		{
			get { return _selectColor; }
			// Each colour property stores the value as given. Color.Empty is accepted and kept.
			set { _selectColor = value; }
		}

		/// <summary>
		/// カーソルセルの背景色を取得または設定します。
		/// </summary>
		/// <value>カーソルセルの背景色</value>
		[
		Category("Appearance"),
		Description("コントロールのカーソルセルの背景色です。"),
		DefaultValue(typeof(System.Drawing.Color), "PaleGreen"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)
		]
		public Color CursorColor
		{
			get { return _cursorColor; }
			set { _cursorColor = value; }
		}

		/// <summary>
		/// 編集時のセルの背景色を取得または設定します。
		/// </summary>
		/// <value>編集時のセルの背景色</value>
		[
		Category("Appearance"),
		Description("コントロールの編集時のセルの背景色です。"),
		DefaultValue(typeof(System.Drawing.Color), "LightPink"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)
		]
		public Color EditColor
		{
			get { return _editColor; }
			set { _editColor = value; }
		}
		#endregion

		#region ユーザー定義プロパティ

		/// <summary>
		///  ヘッダ列数を取得または設定します。
		/// </summary>
		/// <value>ヘッダ列数</value>
		[
		Description("ヘッダ列数です。"),
		DefaultValue(1),
		Bindable(false),
		Browsable(false)
		]
		public int HeaderColumn
		{
			get { return _headerColumn; }
			// This is a separate field from _headerCol, which is initialised from a different
			// constant and is not touched by any property here.
			set { _headerColumn = value; }
		}

		/// <summary>
		///  固定列数を取得または設定します。
		/// </summary>
		/// <value>固定列数</value>
		[
		Description("固定列数です。"),
		DefaultValue(0),
		Bindable(false),
		Browsable(false)
		]
		public int FixedColumn
		{
			get { return _fixedColumn; }
			// This is distinct from _fixCol. Only _fixedColumn is exposed, reset by Clear and
			// copied by CopySpreadVal.
			set { _fixedColumn = value; }
		}

		/// <summary>
		///  レコードの行数を取得または設定します。
		/// </summary>
		/// <value>レコードの行数</value>
		[
		Category("Default"),
		Description("レコードの行数です。"),
		DefaultValue(10),
		Bindable(true),
		Browsable(true)
		]
		public int RecordCount
		{
			get { return _recordCount; }
			// The count is not validated, so zero or negative values are stored unchanged.
			set { _recordCount = value; }
		}

		/// <summary>
		///  外部スクリプトファイルのURLを取得または設定します。
		/// </summary>
		/// <value>url</value>
		[Editor(
		 "TORTELIO.GKit.Web.Spreadsheet.Design.HtcUrlEditor",
		 typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("scripts/TORTELIO.GKit.Web.Spreadsheet.htc"),
		Description("外部スクリプトファイルのURLです。"), Category("Default"),
		Browsable(true), Bindable(true)]
		public string HtcUrl
		{
			get
			{
				// This returns the stored path unchanged. Its initial value and the value Clear
				// restores both come from HTC_FILE_PATH.
				return _htcUrl;
			}
			set
			{
				// Null or empty is accepted with no normalisation.
				_htcUrl = value;
			}
		}
		#region 動作設定

		/// <summary>
		/// セルとレコードの選択モードを取得または設定します。
		/// </summary>
		/// <value>選択モード</value>
		[Category("Behavior"),
		Description("セルとレコードの選択モードです。"),
		DefaultValue(typeof(SelectMode), "CellMode"),
		Bindable(true),
		Browsable(true)]
		public SelectMode SelectMode
		{
			get { return _selectMode; }
			// Like the other behaviour settings in this region, SelectMode is reset by Clear but
			// not copied by CopySpreadVal, so a clone keeps its own value.
			set { _selectMode = value; }
		}

		/// <summary>
		/// コピーアンドペーストのモードを取得または設定します。
		/// </summary>
		/// <value>コピーアンドペーストモード</value>
		[Category("Behavior"),
		Description("コピーアンドペーストのモードです。"),
		DefaultValue(typeof(CopyPasteMode), "Text"),
		Bindable(true),
		Browsable(true)]
		public CopyPasteMode CopyPasteMode
		{
			get { return _copyPasteMode; }
			// This is reset by Clear to CopyPasteMode.Text and is not copied by CopySpreadVal.
			set { _copyPasteMode = value; }
		}
		/// <summary>
		/// 自動編集をするかどうかを取得または設定します。
		/// </summary>
		/// <value>自動編集</value>
		[Category("Behavior"),
		Description("キーを入力したときに自動的に編集モードを開始するかです。"),
		DefaultValue(false),
		Bindable(true),
		Browsable(true)]
		public bool AutoEdit
		{
			get { return _autoEdit; }
			set { _autoEdit = value; }
		}
		/// <summary>
		/// 自動でソートを割り当てるかどうかを取得または設定します。
		/// </summary>
		/// <value>自動で割り当てる</value>
		[Category("Behavior"),
		Description("自動的にソートを割り振るかです。"),
		DefaultValue(false),
		Bindable(true),
		Browsable(true)]
		public bool AutoSortSet
		{
			get { return _autoSortSet; }
			set { _autoSortSet = value; }
		}
		/// <summary>
		/// サーバへのデータ送信を行うかどうかを取得または設定します。
		/// </summary>
		/// <value>サーバへのデータ送信を行う場合 true;それ以外の場合は false</value>
		[Category("Behavior"),
		DefaultValue(true),
		Description("レコードのテキスト型以外のデータを送信するかです。"),
		Bindable(true),
		Browsable(true)]
		public bool DataSend
		{
			get { return _dataSend; }
			// The field starts as true and Clear restores true.
			set { _dataSend = value; }
		}
		/// <summary>
		/// ユーザーによるカラムの幅の変更を行うかを取得または設定します。
		/// </summary>
		/// <value>カラムの幅の変更を行う場合 true;それ以外の場合は false</value>
		[Category("Behavior"),
		Description("ユーザーがマウスを使って、行と列のサイズ変更を変更できるかです。"),
		DefaultValue(true),
		Bindable(true),
		Browsable(true)]
		public bool AllowUserResizing
		{
			get { return _allowUserResizing; }
			set { _allowUserResizing = value; }
		}
		/// <summary>
		/// フォーマットエラーのとき確定を禁止するかを取得または設定します。
		/// </summary>
		/// <value>禁止するか</value>
		[Category("Format"),
		Description("フォーマットエラーのとき確定を禁止するかです。"),
		DefaultValue(true),
		Bindable(true),
		Browsable(true)]
		public bool WriteProtectOnError
		{
			get { return _writeProtectOnError; }
			// The field defaults to true and Clear restores true. ErrorColor and
			// ChangeColorOnError are separate settings.
			set { _writeProtectOnError = value; }
		}
		/// <summary>
		/// フォーマットエラーのとき背景色を変更するかを取得または設定します。
		/// </summary>
		/// <value>変更するか</value>
		[Category("Format"),
		Description("フォーマットエラーのとき背景色を変更するかです。"),
		DefaultValue(false),
		Bindable(true),
		Browsable(true)]
		public bool ChangeColorOnError
		{
			get { return _changeColorOnError; }
			set { _changeColorOnError = value; }
		}
		/// <summary>
		/// 初期化時に整合性チェックをするかどうかを取得または設定します。
		/// </summary>
		/// <value>チェックするか</value>
		[Category("Format"),
		Description("テーブルの初期化時にフォーマットチェックするかです。"),
		DefaultValue(false),
		Bindable(true),
		Browsable(true)]
		public bool InitFormatCheck
		{
			get { return _initFormatCheck; }
			set { _initFormatCheck = value; }
		}
		/// <summary>
		/// フォーマットエラー時にセルの背景色を取得または設定します。
		/// </summary>
		/// <value>色</value>
		[Category("Appearance"),
		Description("フォーマットエラー時のセルの背景色です。"),
		DefaultValue(typeof(Color), "Tomato"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)]
		public Color ErrorColor
		{
			get { return _errorColor; }
			// The field starts as Color.Tomato, and Clear sets the same value directly rather than
			// from a shared constant.
			set { _errorColor = value; }
		}
		///<summary>
		///選択領域に対してペーストするときに繰り返しペーストを行うかどうかを取得または設定します。
		///</summary>
		///<value>
		///繰り返しペーストを行うか
		///</value>
		[Category("Behavior"),
		Description("選択領域に対して繰り返しペーストするかです。"),
		DefaultValue(false),
		Bindable(true),
		Browsable(true)]
		public bool RepeatPaste
		{
			get { return _repeatPaste; }
			set { _repeatPaste = value; }
		}
		/// <summary>
		///	セルを開いた際のカーソルの位置を取得または設定します。
		/// </summary>
		/// <value>OpenCellMode</value>
		[Category("Behavior"),
		Description("セルを開いたときの動作です。"),
		DefaultValue(typeof(OpenCellMode), "CursorLeft"),
		Bindable(true),
		Browsable(true)]
		public OpenCellMode OpenCellMode
		{
			get { return _openCellMode; }
			set { _openCellMode = value; }
		}
		/// <summary>
		///	HOMEキーとENDキーでの動作を表す値です。
		/// </summary>
		/// <value>HomeAndEndKeys</value>
		[Category("Behavior"),
		Description("HomeキーとEndキーを押したときの動作です。"),
		DefaultValue(typeof(HomeAndEndKeys), "TopBottom"),
		Bindable(true),
		Browsable(true)]
		public HomeAndEndKeys HomeAndEndKeys
		{
			get { return _homeAndEndKeys; }
			set { _homeAndEndKeys = value; }
		}
		/// <summary>
		///	セルを閉じた際のカーソル位置を表す値です。
		/// </summary>
		/// <value>CloseCellMode</value>
		[Category("Behavior"),
		Description("セルを閉じたときの動作です。"),
		DefaultValue(typeof(CloseCellMode), "KeepCursor"),
		Bindable(true),
		Browsable(true)]
		public CloseCellMode CloseCellMode
		{
			get { return _closeCellMode; }
			set { _closeCellMode = value; }
		}
		/// <summary>
		///　コンテキストメニューの表示を行うか取得または設定します。
		/// </summary>
		[Category("Behavior"),
		Description("コンテキストメニューを表示するかです。"),
		DefaultValue(true),
		Bindable(true),
		Browsable(true)]
		public bool EnableContextMenu
		{
			get { return _enableContextMenu; }
			// The field defaults to true and is reset to true by Clear.
			set { _enableContextMenu = value; }
		}
		/// <summary>
		///	ソートを行った際の背景色の入れ替えを表す値です。
		/// </summary>
		/// <value>BackColorSwapOnSort</value>
		[Category("Behavior"),
		Description("ソート時に背景色を入れ替えるかです。"),
		DefaultValue(false),
		Bindable(true),
		Browsable(false)]
		public bool BackColorSwapOnSort
		{
			get { return _backColorSwapOnSort; }
			// Browsable(false) hides this from the property grid, but it remains public and
			// settable from code. Clear resets it to false.
			set { _backColorSwapOnSort = value; }
		}
		/// <summary>
		/// ダブルクリックでセルを開いた際のカーソル位置を取得または設定します。
		/// </summary>
		[Category("Behavior"),
		Description("マウスのダブルクリックにより、セルを開いたときの動作です。"),
		DefaultValue(typeof(OpenCellMode), "CursorLeft"),
		Bindable(true),
		Browsable(true)]
		internal OpenCellMode MouseOpen
		{
			get { return _mouseOpen; }
			// MouseOpen is internal and separate from OpenCellMode, although Clear resets both to
			// OpenCellMode.CursorLeft.
			set { _mouseOpen = value; }
		}
		#endregion
		#endregion
		#endregion

		#region コントロールプロパティ無効化
		/// <summary>
		/// プロパティを無効化
		/// </summary>
		[
		Bindable(false), Browsable(false)
		]
		public override string AccessKey
		{
			get
			{
				// This passes straight through to the base control. Only the Bindable and
				// Browsable attributes hide it from data binding and the property grid.
				return base.AccessKey;
			}
			set
			{
				base.AccessKey = value;
			}
		}

		/// <summary>
		/// テーブルの枠線のスタイルを取得または設定します。
		/// </summary>
		[
		Bindable(true), Browsable(true)
		]
		public override BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				// Unlike BorderColor and BorderWidth, the outer border style is kept in the base
				// control rather than in a field here, which is why Clear resets it through this
				// property.
				base.BorderStyle = value;
			}
		}

		/// <summary>
		///  プロパティを無効化
		/// </summary>
		[
		Bindable(false), Browsable(false)
		]
		public override string CssClass
		{
			get
			{
				// This is a pass-through to WebControl, hidden in the designer like AccessKey.
				return base.CssClass;
			}
			set
			{
				base.CssClass = value;
			}
		}

		/// <summary>
		///  プロパティを無効化
		/// </summary>
		[
		Bindable(false), Browsable(false)
		]
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				// This is a pass-through. The Enabled value is still held and reported by the base
				// control.
				base.Enabled = value;
			}
		}

		/// <summary>
		///  プロパティを無効化
		/// </summary>
		[
		Browsable(false)
		]
		public override bool EnableViewState
		{
			get
			{
				// Only Browsable(false) is applied, so unlike the other hidden overrides this one
				// is not marked non-bindable.
				return base.EnableViewState;
			}
			set
			{
				base.EnableViewState = value;
			}
		}

		/// <summary>
		///	テーブル内セルのフォントを表します。
		/// </summary>
		/// <value>フォント</value>
		[
		Description("コントロールのセルのフォントです。"),
		Bindable(true), Category("Appearance"),DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(true)]
		public new FontInfo Font
		{
			get
			{
				// The font lives in _controlStyle, not in the base ControlStyle, so base.Font and
				// this property are independent.
				return _controlStyle.Font;
			}
			set
			{
				// The setter discards the whole current style object and builds a new one, so only
				// the font attributes copied on the next line survive an assignment.
				_controlStyle = new Style();
				// FontInfo.CopyFrom copies the attributes of the given font into the fresh style's
				// font.
				_controlStyle.Font.CopyFrom(value);
			}
		}

		/// <summary>
		///  テーブル内セルのフォントの色を取得または設定します。
		/// </summary>
		/// <value>テーブル内文字の色</value>
		[
		Category("Appearance"),
		Description("セルのフォントの色です。"),
		DefaultValue(typeof(System.Drawing.Color), "Black"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)
		]
		public override Color ForeColor
		{
			// This reads the control's own field instead of base.ForeColor, so the base control's
			// style does not see values set here.
			get { return _foreColor; }
			set { _foreColor = value; }
		}

		/// <summary>
		///  プロパティを無効化
		/// </summary>
		[
		Bindable(false), Browsable(false)
		]
		public override string ToolTip
		{
			get
			{
				// This is a pass-through, hidden from the designer.
				return base.ToolTip;
			}
			set
			{
				base.ToolTip = value;
			}
		}
		/// <summary>
		///  プロパティを無効化
		/// </summary>
		[
		Bindable(false), Browsable(false)
		]
		public override bool Visible
		{
			get
			{
				// This is a pass-through to Control.Visible. Hiding it in the designer does not
				// change its runtime effect.
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		#endregion

		#region プロパティ(コントロールよりオーバーライド)

		/// <summary>
		///  テーブルの高さを取得または設定します。
		/// </summary>
		/// <value>テーブルの高さ</value>
		[Category("Layout"),
		Description("テーブルの高さです。"),
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "400"),
		Bindable(true),Browsable(true)]
		public override Unit Height
		{
			// Height is kept in _height instead of the base control's style, so base.Height keeps
			// its own value. Clear and CopySpreadVal both work on this field.
			get	{return _height;}
			set	{_height = value;}
		}

		/// <summary>
		///  テーブルの横幅を取得または設定します。
		/// </summary>
		/// <value>テーブルの横幅</value>
		[Category("Layout"),
		Description("テーブルの横幅です。"),
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "600"),
		Bindable(true),Browsable(true)]
		public override Unit Width
		{
			// Width follows the same pattern as Height: it is stored in _width, not in the base
			// control's style.
			get	{return _width;}
			set	{_width = value;}
		}

		/// <summary>
		///  テーブルの背景色を取得または設定します。
		/// </summary>
		/// <value>テーブルの背景色</value>
		[
		Category("Appearance"),
		Description("テーブルの背景色です。"),
		DefaultValue(typeof(System.Drawing.Color), "LightGray"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)
		]
		public override Color BackColor
		{
			// The background colour is held locally in _backColor, so the WebControl style's
			// BackColor is left unchanged.
			get	{return _backColor;}
			set	{_backColor = value;}
		}

		/// <summary>
		///  テーブルの枠線の色を取得または設定します。
		/// </summary>
		/// <value>テーブルの枠線の色</value>
		[
		Category("Appearance"),
		Description("テーブルの枠線の色です。"),
		DefaultValue(typeof(System.Drawing.Color), "Gray"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)
		]
		public override Color BorderColor
		{
			// The border colour is held locally, while BorderStyle is still delegated to the base.
			get	{return _borderColor;}
			set	{_borderColor = value;}
		}

		/// <summary>
		///  テーブルの枠線の幅を取得または設定します。
		/// </summary>
		/// <value>テーブルの枠線の幅</value>
		[Category("Appearance"),
		Description("テーブルの枠線の幅です。"),
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "1"),
		Browsable(true)]
		public override Unit BorderWidth
		{
			// No Bindable attribute is applied here, unlike most neighbouring properties. The
			// value is stored in _borderWidth.
			get	{return _borderWidth;}
			set	{_borderWidth = value;}
		}

		#endregion 
		
		#region プロパティ(ユーザー定義)

		/// <summary>
		///  コントロールのセル枠線の幅を取得または設定します。
		/// </summary>
		/// <value>セル枠線の幅</value>
		[Category("Appearance"),
		Description("コントロールのセル枠線の幅です。"),
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "1"),
		Bindable(true),Browsable(true)]
		public Unit CellBorderWidth
		{
			// The cell border width is stored unvalidated in the control's own field and copied by
			// CopySpreadVal.
			get	{return _cellBorderWidth;}
			set	{_cellBorderWidth = value;}
		}

		/// <summary>
		///  コントロールのセルの枠線の色を取得または設定します。
		/// </summary>
		/// <value>セルの枠線の色</value>
		[Category("Appearance"),
		Description("コントロールのセルの枠線の色です。"),
		DefaultValue(typeof(System.Drawing.Color), "Gray"),
		Editor(typeof(ColorEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(WebColorConverter)),
		Bindable(true),
		Browsable(true)
		]
		public Color CellBorderColor
		{
			get {return _cellBorderColor;}
			set {_cellBorderColor = value;}
		}

		/// <summary>
		///	セル枠線のスタイルを取得または設定します。
		/// </summary>
		/// <value>セル枠線のスタイル</value>
		[Category("Appearance"),
		Description("コントロールのセルの枠線のスタイルです。"),
		DefaultValue(typeof(System.Web.UI.WebControls.BorderStyle), "NotSet"),
		Bindable(true),Browsable(true)]
		public BorderStyle CellBorderStyle
		{
			// The field is assigned its initial value only in Clear. Before that it holds the
			// enum's default value.
			get { return _cellBorderStyle; }
			set { _cellBorderStyle = value; }
		}

		#endregion
		#region デザイン変更フラグ
		/// <summary>
		/// デザイン変更であるかどうかを取得または設定します。
		/// </summary>
		private bool _isDesign;
		internal bool IsDesign
		{
			// Nothing in this class reads the flag. Clear does not reset it, and CopySpreadVal
			// does not copy it.
			get { return _isDesign; }
			set { _isDesign = value;}
		}
		#endregion

		#region トライアル判断フラグ
		/// <summary>
		/// トライアル版であるかどうかを取得します。
		/// </summary>
		internal bool IsTrial
		{
			// This is read-only. It becomes true only in the constructor, when validation threw
			// and the registry reports a trial, so a control built by Clone always reports false.
			get { return _isTrial; }
		}
		#endregion
		#region 出力回数カウンタ
		/// <summary>
		/// 出力回数を取得する
		/// </summary>
		private static int _outputCounter = 0;
		#endregion
		#region 次のセルを定義
		///<summary>
		/// タブで動かしたときの移動先
		///</summary>
		private string[, ,] _tabNext;

		///<summary>
		/// 逆タブで動かしたときの移動先
		///</summary>
		private string[, ,] _tabPrevious;

		///<summary>
		/// 開くことのできるセルの個数
		///</summary>
		private int _tabInputNumber = 0;
		#endregion
		#region その他フィールド

		/// <summary>
		/// 隠し項目の値を使用するかどうか
		/// </summary>
		private bool _useHiddenValue;

		#endregion
		#region メソッド

		/// <summary>
		/// コントロールの設定を初期値に戻します。
		/// </summary>
		public void Clear()
		{
			// Clear reassigns fields directly rather than going through the Header and Record
			// setters, so SetCellSpanInHeader and SetCellSpanInRecord are not called.
			_columns = null;
			_header = null;
			_record = null;
			// HorizontalAlign is returned to NotSet here, which matches the DefaultValue attribute
			// on its property.
			_horizontalAlign = HorizontalAlign.NotSet;
			_cellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
			_selectColor = ConstUtility.HtmlOutPutDefaultValue.Table.SELECT_COLOR;
			_cursorColor = ConstUtility.HtmlOutPutDefaultValue.Table.CURSOR_COLOR;
			_editColor = ConstUtility.HtmlOutPutDefaultValue.Table.EDIT_COLOR;
			_headerColumn = ConstUtility.ControlClassDefaultValue.HEADER_COLUMN;
			_fixedColumn = ConstUtility.ControlClassDefaultValue.FIXED_COLUMN;
			// The record count comes from ControlClassDefaultValue, the same source the field
			// initialiser uses.
			_recordCount = ConstUtility.ControlClassDefaultValue.RECORD_COUNT;
			_borderColor = ConstUtility.HtmlOutPutDefaultValue.Table.BORDER_COLOR;
			_borderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.BORDER_WIDTH;
			_backColor = ConstUtility.HtmlOutPutDefaultValue.Table.BACK_COLOR;
			_foreColor = ConstUtility.HtmlOutPutDefaultValue.Table.FORE_COLOR;
			_cellBorderColor = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_COLOR;
			_cellBorderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_WIDTH;
			_cellBorderStyle = BorderStyle.NotSet;
			_height = ConstUtility.HtmlOutPutDefaultValue.Table.HEIGHT;
			_width = ConstUtility.HtmlOutPutDefaultValue.Table.WIDTH;
			// A new style drops any font settings made through Font, so the font returns to the
			// Style defaults.
			_controlStyle = new Style();
			// This goes through the property, so the base control's border style is reset, unlike
			// the border colour and width fields above.
			BorderStyle = BorderStyle.NotSet;
			// The script path returns to the same constant the field initialiser uses.
			_htcUrl = ConstUtility.HtmlOutPutDefaultValue.Table.HTC_FILE_PATH;
			_selectMode = SelectMode.CellMode;
			_copyPasteMode = CopyPasteMode.Text;
			_autoEdit = false;
			_autoSortSet = false;
			_dataSend = true;
			_allowUserResizing = true;
			_repeatPaste = false;
			_writeProtectOnError = true;
			_changeColorOnError = false;
			_initFormatCheck = false;
			// This restores the same literal colour as the field initialiser.
			_errorColor = Color.Tomato;
			_openCellMode = OpenCellMode.CursorLeft;
			_homeAndEndKeys = HomeAndEndKeys.TopBottom;
			_closeCellMode = CloseCellMode.KeepCursor;
			// Both cursor modes for opening a cell are reset to OpenCellMode.CursorLeft.
			_mouseOpen = OpenCellMode.CursorLeft;
			_enableContextMenu = true;
			// After this point Clear has restored every setting it handles. It does not touch the
			// license, _isTrial, _isDesign, the tab arrays, _useHiddenValue, _startInput,
			// _endInput or the _headerCol, _fixCol and _recordCnt fields.
			_backColorSwapOnSort = false;
			// New, empty collections replace the ones nulled at the top of the method, so Columns,
			// Header and Record are non-null again when Clear returns.
			_columns = new ColumnCollection();
			_header = new Header();
			_record = new Record();
		}

		/// <summary>
		/// カラム、ヘッダ、レコードの内容をコピーします。
		/// </summary>
		/// <param name="source">コピー元</param>
		internal void CopyFrom(GKitSpread source)
		{
			// The target's three collections are emptied before copying. If source is this same
			// control, the source is therefore already empty when the loops run, and nothing is
			// copied back.
			Columns.Clear();
			this.Header.Clear();
			this.Record.Clear();
			foreach (Column column in source.Columns)
			{
				// Each column is added as the result of its own Clone call, in source order, so
				// column indexes match the source.
				Columns.Add(column.Clone());
			}
			foreach (HeaderRow headerRow in source.Header.Rows)
			{
				// Rows are added through Header.Rows rather than the Header setter, so
				// SetCellSpanInHeader is not called here.
				this.Header.Rows.Add(headerRow.Clone());
			}
			foreach (RecordRow recordRow in source.Record.Rows)
			{
				// Record rows are likewise appended in source order through the Rows collection,
				// without invoking SetCellSpanInRecord.
				this.Record.Rows.Add(recordRow.Clone());
			}
		}

		/// <summary>
		/// コピー元の内容と設定をコピー先へコピーします。
		/// </summary>
		/// <param name="source">コピー元</param>
		/// <param name="target">コピー先</param>
		internal void Copy(GKitSpread source, GKitSpread target)
		{
			// Structure is copied first and settings second. The instance this method is called on
			// plays no part; only source and target are used.
			target.CopyFrom(source);
			// CopySpreadVal brings over layout, colour, font and ID, but not the behaviour
			// settings such as SelectMode, CopyPasteMode, AutoEdit or HtcUrl.
			target.CopySpreadVal(source);
		}

		/// <summary>
		/// 複製を作成します。
		/// </summary>
		/// <returns>複製</returns>
		internal GKitSpread Clone()
		{
			// Passing false skips license validation, so cloning never throws a LicenseException
			// and the clone has no license object for Dispose to release.
			GKitSpread spread = new GKitSpread(false);
			// The clone receives the columns, header rows, record rows and the settings that
			// CopySpreadVal covers, including the same ID as this control.
			Copy(this, spread);
			return spread;
		}

		/// <summary>
		/// リソースを解放します。
		/// </summary>
		public override void Dispose()
		{
			if (license != null)
			{
				// The monitor is stopped only when the license asks for copy checking. Other
				// licenses are just disposed.
				if (license.IsCopyCheck)
				{
					LicenseMonitor.Stop();
				}
				license.Dispose();
				// Nulling the field makes a second Dispose call skip this block.
				license = null;
			}
			// The base WebControl is disposed last, after the license cleanup.
			base.Dispose();
		}

		/// <summary>
		/// ヘッダのセルを取得します。
		/// </summary>
		private HeaderCell GetHeaderCell(int rowIndex, int colIndex)
		{
			// Row and cell are indexed directly with no range check here, so invalid indexes
			// surface as whatever error the row and cell collections raise.
			return this.Header.Rows[rowIndex].Cells[colIndex];
		}

		/// <summary>
		/// レコードのセルを取得します。
		/// </summary>
		private RecordCell GetRecordCell(int rowIndex, int colIndex)
		{
			// This is the record-side counterpart of GetHeaderCell and is just as unchecked.
			return this.Record.Rows[rowIndex].Cells[colIndex];
		}

		/// <summary>
		/// コントロールの設定値をコピーします。
		/// </summary>
		/// <param name="source">コピー元</param>
		internal void CopySpreadVal(GKitSpread source)
		{
			// These assignments go through the public and internal properties, so each value lands
			// in the same backing field the getters read.
			HorizontalAlign = source.HorizontalAlign;
			CellPadding = source.CellPadding;
			SelectColor = source.SelectColor;
			CursorColor = source.CursorColor;
			EditColor = source.EditColor;
			HeaderColumn = source.HeaderColumn;
			FixedColumn = source.FixedColumn;
			RecordCount = source.RecordCount;
			// Height, Width, BackColor, BorderColor and BorderWidth all copy local fields, because
			// these overrides do not use the base style.
			Height = source.Height;
			Width = source.Width;
			BackColor = source.BackColor;
			BorderColor = source.BorderColor;
			BorderWidth = source.BorderWidth;
			CellBorderColor = source.CellBorderColor;
			CellBorderWidth = source.CellBorderWidth;
			CellBorderStyle = source.CellBorderStyle;
			// BorderStyle is not in this list, so the outer border style of the base control is
			// not copied.
			ForeColor = source.ForeColor;
			// The source font is copied into this control's existing FontInfo instead of replacing
			// _controlStyle, unlike the Font setter.
			Font.CopyFrom(source.Font);
			// The ID is copied too, so after Clone the copy and the original share the same ID.
			this.ID = source.ID;
		}
		#endregion
		#region 公開メソッドのオーバーロード
		/// <summary>
		/// テーブルパーツの作成
		/// </summary>
		///<overloads>テーブルパーツの作成</overloads>
		///<summary>
		///<para>ヘッダ、レコードの行数とカラムの列数を設定します。</para>
		///</summary>
		/// <param name="header">ヘッダの行数</param>
		/// <param name="record">レコードの行数</param>
		/// <param name="column">テーブル全体のカラムの列数</param>
		public void CreateTableParts(int header, int record, int column)
		{
			// This delegates to the four-argument overload, passing 0 as the last argument.
			CreateTableParts(header, record, column, 0);
		}
		#endregion
	}
}

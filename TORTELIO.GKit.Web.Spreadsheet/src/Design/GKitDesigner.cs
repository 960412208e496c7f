/*
 * Edits a GKitSpread at design time in a modal Windows Forms dialog. All edits go to a clone made
 * when the form loads. Nothing reaches the control until OK or Apply copies the clone back with
 * CopyFrom, rebuilds the cell merges and pushes the listed properties through TypeDescriptor. The
 * counts for columns, header columns, fixed columns, header rows and record rows are kept in
 * cached fields. Check fills those fields from the spinners, and RefreshGSpread applies them to
 * the clone when 確定 is pressed; RefreshGrid then redraws the five grids from the same fields.
 * Double-click or Return opens a property editor on the matching clone item, the span buttons
 * merge or split header and record cells, and copy and paste move settings between items of the
 * same kind through a single stored slot. The SpreadSheet property must be set before the form is
 * shown, because the Load handler clones it at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using static TORTELIO.GKit.Web.Spreadsheet.ConstUtility;

namespace TORTELIO.GKit.Web.Spreadsheet.Design {
	/// <summary>
	///	デザイナフォーム
	/// </summary>
	internal class GKitDesigner : System.Windows.Forms.Form {
		/// <summary>
		/// Container for designer components; Dispose releases it only when it is not null.
		/// </summary>
		private     System.ComponentModel.Container		components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Shows the one-line messages written by MessageLiteral.ShowStatusBar. Almost every
		/// handler clears it first, so a message from an earlier action never stays visible after a
		/// new one.
		/// </summary>
		private System.Windows.Forms.StatusBar statusBar1;
		/// <summary>
		/// Opacity slider. Its Minimum is left at the default of zero and its Maximum is 5, and
		/// trackBar1_Scroll maps its position onto an opacity from 1.0 down to 0.5.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Single-row grid that RefreshGrid builds as 1 × _columnCount. The selected column number
		/// picks which Column of the clone is edited, copied or pasted.
		/// </summary>
		private TORTELIO.GKit.Web.Spreadsheet.Design.DesignGrid columnGrid;
		/// <summary>
		/// The three column spinners are ReadOnly, which on a NumericUpDown blocks typing but
		/// leaves the up and down arrows working. Their values therefore stay between 0 and a
		/// Maximum of 99, and they change nothing until 確定 runs Check.
		/// </summary>
		private System.Windows.Forms.NumericUpDown columnCountText;
		private System.Windows.Forms.NumericUpDown headerColumnCountText;
		private System.Windows.Forms.NumericUpDown fixedColumnCountText;
		private System.Windows.Forms.Button decisionButton;
		/// <summary>
		/// Cell grid of _headerRowCount rows by _columnCount columns whose spans mirror the clone's
		/// header cells. The header span buttons rely on its RightSpan, BottomSpan and CancelSpan
		/// results.
		/// </summary>
		private TORTELIO.GKit.Web.Spreadsheet.Design.CellSpanGrid headerCellGrid;
		/// <summary>
		/// One-column grid with one cell per header row; the selected row number picks the
		/// HeaderRow to edit, copy or paste.
		/// </summary>
		private TORTELIO.GKit.Web.Spreadsheet.Design.DesignGrid headerRowGrid;
		private System.Windows.Forms.Button headerRemoveAllButton;
		private System.Windows.Forms.Button headerRemoveButton;
		private System.Windows.Forms.Button headerBottomSpanButton;
		private System.Windows.Forms.Button headerRightSpanButton;
		/// <summary>
		/// The header and record row spinners allow at most 9 rows each, which limits the height of
		/// the row grids and cell grids that RefreshGrid builds.
		/// </summary>
		private System.Windows.Forms.NumericUpDown headerRowCountText;
		/// <summary>
		/// Record counterpart of headerCellGrid, sized _recordRowCount by _columnCount and kept in
		/// step with Record.Rows of the clone.
		/// </summary>
		private TORTELIO.GKit.Web.Spreadsheet.Design.CellSpanGrid recordCellGrid;
		/// <summary>
		/// One-column grid with one cell per record row; the selected row number picks the
		/// RecordRow to edit, copy or paste.
		/// </summary>
		private TORTELIO.GKit.Web.Spreadsheet.Design.DesignGrid recordRowGrid;
		private System.Windows.Forms.Button recordRemoveAllButton;
		private System.Windows.Forms.Button recordRemoveButton;
		private System.Windows.Forms.Button recordBottomSpanButton;
		private System.Windows.Forms.NumericUpDown recordRowCountText;
		/// <summary>
		/// Copy and paste are shared by all five grids. Their handlers choose the target from
		/// whichever grid has JustFocused set, checking the grids in a fixed order.
		/// </summary>
		private System.Windows.Forms.Button copyButton;
		private System.Windows.Forms.Button pasteButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button InfoButton;
		/// <summary>
		/// コントロール本体です
		/// </summary>
		private GKitSpread _gkitSpread;
		/// <summary>
		/// フォーム内編集用コントロール本体です
		/// </summary>
		private GKitSpread _clsSpreadSheet;
        /// <summary>
        /// 列数のキャッシュです
        /// </summary>
		private int _columnCount;
        /// <summary>
        /// ヘッダ列数のキャッシュです
        /// </summary>
		private int _headerColumnCount;
        /// <summary>
        /// 固定列数のキャッシュです
        /// </summary>
		private int _fixedColumnCount;
        /// <summary>
        /// ヘッダ行数のキャッシュです
        /// </summary>
		private int _headerRowCount;
        /// <summary>
        /// レコード行数のキャッシュです
        /// </summary>
		private int _recordRowCount;
        /// <summary>
        /// レコード数のキャッシュです
        /// </summary>
		private int _recordCount;
		private System.Windows.Forms.Button recordRightSpanButton;
        /// <summary>
        /// 再描画マークです
        /// </summary>
        private bool _refreshNeeded;
		/// <summary>
		/// データのコピー領域です
		/// </summary>
		private object _formClipboard;

		/// <summary>
        /// DesignToolFormを初期化します
        /// </summary>
		public GKitDesigner() {
			// Only builds and wires the controls. The spreadsheet data is read later in
			// GKitDesigner_Load, after SpreadSheet has been assigned.
			InitializeComponent();
		}

		#region Public Properties
		/// <summary>
		/// 再描画用のプロパティです
		/// </summary>
		internal bool RefreshNeeded {
			// SetProperties sets this to true while RecordCount is being written to the control,
			// and OK and Cancel clear it again. Apply leaves it as SetProperties left it.
			get { return this._refreshNeeded; }
			set { this._refreshNeeded = value; }
		}
		/// <summary>
		/// スプレッドシートカスタムクラスのインスタンスをセットします
		/// </summary>
		internal GKitSpread SpreadSheet {
			// Write-only. It must be assigned before the form loads, because GKitDesigner_Load
			// clones this instance immediately and OK and Apply write back into it.
			set { this._gkitSpread = value; }
		}
		#endregion

		#region InitializeComponent
		/// <summary>
        /// DesignToolFormに配置されてる部品の初期化を行います
        /// </summary>
		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.columnGrid = new TORTELIO.GKit.Web.Spreadsheet.Design.DesignGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.columnCountText = new System.Windows.Forms.NumericUpDown();
			this.headerColumnCountText = new System.Windows.Forms.NumericUpDown();
			this.fixedColumnCountText = new System.Windows.Forms.NumericUpDown();
			this.decisionButton = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.headerCellGrid = new TORTELIO.GKit.Web.Spreadsheet.Design.CellSpanGrid();
			this.headerRowGrid = new TORTELIO.GKit.Web.Spreadsheet.Design.DesignGrid();
			this.headerRemoveAllButton = new System.Windows.Forms.Button();
			this.headerRemoveButton = new System.Windows.Forms.Button();
			this.headerBottomSpanButton = new System.Windows.Forms.Button();
			this.headerRightSpanButton = new System.Windows.Forms.Button();
			this.headerRowCountText = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.recordCellGrid = new TORTELIO.GKit.Web.Spreadsheet.Design.CellSpanGrid();
			this.recordRowGrid = new TORTELIO.GKit.Web.Spreadsheet.Design.DesignGrid();
			this.recordRemoveAllButton = new System.Windows.Forms.Button();
			this.recordRemoveButton = new System.Windows.Forms.Button();
			this.recordBottomSpanButton = new System.Windows.Forms.Button();
			this.recordRightSpanButton = new System.Windows.Forms.Button();
			this.recordRowCountText = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.copyButton = new System.Windows.Forms.Button();
			this.pasteButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.applyButton = new System.Windows.Forms.Button();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.InfoButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.columnGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnCountText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerColumnCountText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fixedColumnCountText)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerCellGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerRowGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerRowCountText)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recordCellGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordRowGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recordRowCountText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.columnGrid);
			this.groupBox1.Location = new System.Drawing.Point(72, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 56);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "列の設定";
			// 
			// columnGrid
			// 
			this.columnGrid.CaptionVisible = false;
			this.columnGrid.ColumnHeadersVisible = false;
			this.columnGrid.CursorColor = System.Drawing.Color.PowderBlue;
			this.columnGrid.DataMember = "";
			this.columnGrid.FixedColumn = 0;
			this.columnGrid.HeaderColumn = 0;
			this.columnGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.columnGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.columnGrid.JustFocused = false;
			this.columnGrid.Location = new System.Drawing.Point(8, 16);
			this.columnGrid.Name = "columnGrid";
			this.columnGrid.ReadOnly = true;
			this.columnGrid.RowHeadersVisible = false;
			this.columnGrid.Size = new System.Drawing.Size(352, 38);
			this.columnGrid.TabIndex = 0;
			this.columnGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.columnGrid_KeyDown);
			this.columnGrid.DoubleClick += new System.EventHandler(this.columnGrid_DoubleClick);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(64, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "列数";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(144, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "ヘッダ列数";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(248, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "固定列数";
			// 
			// columnCountText
			// 
			this.columnCountText.Location = new System.Drawing.Point(96, 8);
			this.columnCountText.Maximum = new decimal(new int[] {
																	 99,
																	 0,
																	 0,
																	 0});
			this.columnCountText.Name = "columnCountText";
			this.columnCountText.ReadOnly = true;
			this.columnCountText.Size = new System.Drawing.Size(40, 19);
			this.columnCountText.TabIndex = 1;
			// 
			// headerColumnCountText
			// 
			this.headerColumnCountText.BackColor = System.Drawing.Color.LightPink;
			this.headerColumnCountText.Location = new System.Drawing.Point(200, 8);
			this.headerColumnCountText.Maximum = new decimal(new int[] {
																		   99,
																		   0,
																		   0,
																		   0});
			this.headerColumnCountText.Name = "headerColumnCountText";
			this.headerColumnCountText.ReadOnly = true;
			this.headerColumnCountText.Size = new System.Drawing.Size(40, 19);
			this.headerColumnCountText.TabIndex = 3;
			// 
			// fixedColumnCountText
			// 
			this.fixedColumnCountText.BackColor = System.Drawing.Color.LightGreen;
			this.fixedColumnCountText.Location = new System.Drawing.Point(304, 8);
			this.fixedColumnCountText.Maximum = new decimal(new int[] {
																		  99,
																		  0,
																		  0,
																		  0});
			this.fixedColumnCountText.Name = "fixedColumnCountText";
			this.fixedColumnCountText.ReadOnly = true;
			this.fixedColumnCountText.Size = new System.Drawing.Size(40, 19);
			this.fixedColumnCountText.TabIndex = 5;
			// 
			// decisionButton
			// 
			this.decisionButton.Location = new System.Drawing.Point(8, 64);
			this.decisionButton.Name = "decisionButton";
			this.decisionButton.Size = new System.Drawing.Size(56, 20);
			this.decisionButton.TabIndex = 7;
			this.decisionButton.Text = "確定";
			this.decisionButton.Click += new System.EventHandler(this.decisionButton_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.headerCellGrid);
			this.groupBox2.Controls.Add(this.headerRowGrid);
			this.groupBox2.Controls.Add(this.headerRemoveAllButton);
			this.groupBox2.Controls.Add(this.headerRemoveButton);
			this.groupBox2.Controls.Add(this.headerBottomSpanButton);
			this.groupBox2.Controls.Add(this.headerRightSpanButton);
			this.groupBox2.Controls.Add(this.headerRowCountText);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(8, 96);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(432, 112);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "上側ヘッダ部の設定";
			// 
			// headerCellGrid
			// 
			this.headerCellGrid.CaptionVisible = false;
			this.headerCellGrid.ColumnHeadersVisible = false;
			this.headerCellGrid.CursorColor = System.Drawing.Color.PowderBlue;
			this.headerCellGrid.DataMember = "";
			this.headerCellGrid.FixedColumn = 0;
			this.headerCellGrid.HeaderColumn = 0;
			this.headerCellGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.headerCellGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.headerCellGrid.JustFocused = false;
			this.headerCellGrid.Location = new System.Drawing.Point(72, 40);
			this.headerCellGrid.Name = "headerCellGrid";
			this.headerCellGrid.ReadOnly = true;
			this.headerCellGrid.RowHeadersVisible = false;
			this.headerCellGrid.Size = new System.Drawing.Size(352, 64);
			this.headerCellGrid.TabIndex = 7;
			this.headerCellGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.headerCellGrid_KeyDown);
			this.headerCellGrid.DoubleClick += new System.EventHandler(this.headerCellGrid_DoubleClick);
			// 
			// headerRowGrid
			// 
			this.headerRowGrid.CaptionVisible = false;
			this.headerRowGrid.ColumnHeadersVisible = false;
			this.headerRowGrid.CursorColor = System.Drawing.Color.PowderBlue;
			this.headerRowGrid.DataMember = "";
			this.headerRowGrid.FixedColumn = 0;
			this.headerRowGrid.HeaderColumn = 0;
			this.headerRowGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.headerRowGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.headerRowGrid.JustFocused = false;
			this.headerRowGrid.Location = new System.Drawing.Point(8, 40);
			this.headerRowGrid.Name = "headerRowGrid";
			this.headerRowGrid.ReadOnly = true;
			this.headerRowGrid.RowHeadersVisible = false;
			this.headerRowGrid.Size = new System.Drawing.Size(64, 64);
			this.headerRowGrid.TabIndex = 6;
			this.headerRowGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.headerRowGrid_KeyDown);
			this.headerRowGrid.DoubleClick += new System.EventHandler(this.headerRowGrid_DoubleClick);
			// 
			// headerRemoveAllButton
			// 
			this.headerRemoveAllButton.Location = new System.Drawing.Point(344, 16);
			this.headerRemoveAllButton.Name = "headerRemoveAllButton";
			this.headerRemoveAllButton.Size = new System.Drawing.Size(75, 20);
			this.headerRemoveAllButton.TabIndex = 5;
			this.headerRemoveAllButton.Text = "全解除";
			this.headerRemoveAllButton.Click += new System.EventHandler(this.headerRemoveAllButton_Click);
			// 
			// headerRemoveButton
			// 
			this.headerRemoveButton.Location = new System.Drawing.Point(264, 16);
			this.headerRemoveButton.Name = "headerRemoveButton";
			this.headerRemoveButton.Size = new System.Drawing.Size(75, 20);
			this.headerRemoveButton.TabIndex = 4;
			this.headerRemoveButton.Text = "結合解除";
			this.headerRemoveButton.Click += new System.EventHandler(this.headerRemoveButton_Click);
			// 
			// headerBottomSpanButton
			// 
			this.headerBottomSpanButton.Location = new System.Drawing.Point(184, 16);
			this.headerBottomSpanButton.Name = "headerBottomSpanButton";
			this.headerBottomSpanButton.Size = new System.Drawing.Size(75, 20);
			this.headerBottomSpanButton.TabIndex = 3;
			this.headerBottomSpanButton.Text = "下結合";
			this.headerBottomSpanButton.Click += new System.EventHandler(this.headerBottomSpanButton_Click);
			// 
			// headerRightSpanButton
			// 
			this.headerRightSpanButton.Location = new System.Drawing.Point(104, 16);
			this.headerRightSpanButton.Name = "headerRightSpanButton";
			this.headerRightSpanButton.Size = new System.Drawing.Size(75, 20);
			this.headerRightSpanButton.TabIndex = 2;
			this.headerRightSpanButton.Text = "右結合";
			this.headerRightSpanButton.Click += new System.EventHandler(this.headerRightSpanButton_Click);
			// 
			// headerRowCountText
			// 
			this.headerRowCountText.Location = new System.Drawing.Point(40, 16);
			this.headerRowCountText.Maximum = new decimal(new int[] {
																		9,
																		0,
																		0,
																		0});
			this.headerRowCountText.Name = "headerRowCountText";
			this.headerRowCountText.ReadOnly = true;
			this.headerRowCountText.Size = new System.Drawing.Size(40, 19);
			this.headerRowCountText.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "行数";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.recordCellGrid);
			this.groupBox3.Controls.Add(this.recordRowGrid);
			this.groupBox3.Controls.Add(this.recordRemoveAllButton);
			this.groupBox3.Controls.Add(this.recordRemoveButton);
			this.groupBox3.Controls.Add(this.recordBottomSpanButton);
			this.groupBox3.Controls.Add(this.recordRightSpanButton);
			this.groupBox3.Controls.Add(this.recordRowCountText);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Location = new System.Drawing.Point(8, 216);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(432, 112);
			this.groupBox3.TabIndex = 10;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "レコード部の設定";
			// 
			// recordCellGrid
			// 
			this.recordCellGrid.CaptionVisible = false;
			this.recordCellGrid.ColumnHeadersVisible = false;
			this.recordCellGrid.CursorColor = System.Drawing.Color.PowderBlue;
			this.recordCellGrid.DataMember = "";
			this.recordCellGrid.FixedColumn = 0;
			this.recordCellGrid.HeaderColumn = 0;
			this.recordCellGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.recordCellGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.recordCellGrid.JustFocused = false;
			this.recordCellGrid.Location = new System.Drawing.Point(72, 40);
			this.recordCellGrid.Name = "recordCellGrid";
			this.recordCellGrid.ReadOnly = true;
			this.recordCellGrid.RowHeadersVisible = false;
			this.recordCellGrid.Size = new System.Drawing.Size(352, 64);
			this.recordCellGrid.TabIndex = 7;
			this.recordCellGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.recordCellGrid_KeyDown);
			this.recordCellGrid.DoubleClick += new System.EventHandler(this.recordCellGrid_DoubleClick);
			// 
			// recordRowGrid
			// 
			this.recordRowGrid.CaptionVisible = false;
			this.recordRowGrid.ColumnHeadersVisible = false;
			this.recordRowGrid.CursorColor = System.Drawing.Color.PowderBlue;
			this.recordRowGrid.DataMember = "";
			this.recordRowGrid.FixedColumn = 0;
			this.recordRowGrid.HeaderColumn = 0;
			this.recordRowGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.recordRowGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.recordRowGrid.JustFocused = false;
			this.recordRowGrid.Location = new System.Drawing.Point(8, 40);
			this.recordRowGrid.Name = "recordRowGrid";
			this.recordRowGrid.ReadOnly = true;
			this.recordRowGrid.RowHeadersVisible = false;
			this.recordRowGrid.Size = new System.Drawing.Size(64, 64);
			this.recordRowGrid.TabIndex = 6;
			this.recordRowGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.recordRowGrid_KeyDown);
			this.recordRowGrid.DoubleClick += new System.EventHandler(this.recordRowGrid_DoubleClick);
			// 
			// recordRemoveAllButton
			// 
			this.recordRemoveAllButton.Location = new System.Drawing.Point(344, 16);
			this.recordRemoveAllButton.Name = "recordRemoveAllButton";
			this.recordRemoveAllButton.Size = new System.Drawing.Size(75, 20);
			this.recordRemoveAllButton.TabIndex = 5;
			this.recordRemoveAllButton.Text = "全解除";
			this.recordRemoveAllButton.Click += new System.EventHandler(this.recordRemoveAllButton_Click);
			// 
			// recordRemoveButton
			// 
			this.recordRemoveButton.Location = new System.Drawing.Point(264, 16);
			this.recordRemoveButton.Name = "recordRemoveButton";
			this.recordRemoveButton.Size = new System.Drawing.Size(75, 20);
			this.recordRemoveButton.TabIndex = 4;
			this.recordRemoveButton.Text = "結合解除";
			this.recordRemoveButton.Click += new System.EventHandler(this.recordRemoveButton_Click);
			// 
			// recordBottomSpanButton
			// 
			this.recordBottomSpanButton.Location = new System.Drawing.Point(184, 16);
			this.recordBottomSpanButton.Name = "recordBottomSpanButton";
			this.recordBottomSpanButton.Size = new System.Drawing.Size(75, 20);
			this.recordBottomSpanButton.TabIndex = 3;
			this.recordBottomSpanButton.Text = "下結合";
			this.recordBottomSpanButton.Click += new System.EventHandler(this.recordBottomSpanButton_Click);
			// 
			// recordRightSpanButton
			// 
			this.recordRightSpanButton.Location = new System.Drawing.Point(104, 16);
			this.recordRightSpanButton.Name = "recordRightSpanButton";
			this.recordRightSpanButton.Size = new System.Drawing.Size(75, 20);
			this.recordRightSpanButton.TabIndex = 2;
			this.recordRightSpanButton.Text = "右結合";
			this.recordRightSpanButton.Click += new System.EventHandler(this.recordRightSpanButton_Click);
			// 
			// recordRowCountText
			// 
			this.recordRowCountText.Location = new System.Drawing.Point(43, 16);
			this.recordRowCountText.Maximum = new decimal(new int[] {
																		9,
																		0,
																		0,
																		0});
			this.recordRowCountText.Name = "recordRowCountText";
			this.recordRowCountText.ReadOnly = true;
			this.recordRowCountText.Size = new System.Drawing.Size(40, 19);
			this.recordRowCountText.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(11, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(64, 23);
			this.label5.TabIndex = 0;
			this.label5.Text = "行数";
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(0, 8);
			this.trackBar1.Maximum = 5;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(64, 45);
			this.trackBar1.TabIndex = 17;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// copyButton
			// 
			this.copyButton.Location = new System.Drawing.Point(8, 336);
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new System.Drawing.Size(56, 20);
			this.copyButton.TabIndex = 11;
			this.copyButton.Text = "コピー";
			this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
			// 
			// pasteButton
			// 
			this.pasteButton.Location = new System.Drawing.Point(72, 336);
			this.pasteButton.Name = "pasteButton";
			this.pasteButton.Size = new System.Drawing.Size(56, 20);
			this.pasteButton.TabIndex = 12;
			this.pasteButton.Text = "ペースト";
			this.pasteButton.Click += new System.EventHandler(this.pasteButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(232, 336);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(64, 20);
			this.okButton.TabIndex = 13;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(304, 336);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(64, 20);
			this.cancelButton.TabIndex = 14;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// applyButton
			// 
			this.applyButton.Location = new System.Drawing.Point(376, 336);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(64, 20);
			this.applyButton.TabIndex = 15;
			this.applyButton.Text = "適用";
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 360);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(448, 22);
			this.statusBar1.SizingGrip = false;
			this.statusBar1.TabIndex = 16;
			// 
			// InfoButton
			// 
			this.InfoButton.Location = new System.Drawing.Point(384, 8);
			this.InfoButton.Name = "InfoButton";
			this.InfoButton.Size = new System.Drawing.Size(48, 20);
			this.InfoButton.TabIndex = 6;
			this.InfoButton.Text = "情報";
			this.InfoButton.Click += new System.EventHandler(this.InfoButton_Click);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(8, 32);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 18;
			this.label6.Text = "透明度";
			// 
			// GKitDesigner
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(448, 382);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.InfoButton);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.pasteButton);
			this.Controls.Add(this.copyButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.fixedColumnCountText);
			this.Controls.Add(this.headerColumnCountText);
			this.Controls.Add(this.columnCountText);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.decisionButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GKitDesigner";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GKitスプレッドデザイナ";
			this.Closing
				+= new System.ComponentModel.CancelEventHandler(this.
																GKitDesigner_Closing);
			this.Load
				+= new System.EventHandler(this.
										   GKitDesigner_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.columnGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnCountText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headerColumnCountText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fixedColumnCountText)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.headerCellGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headerRowGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.headerRowCountText)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.recordCellGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordRowGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recordRowCountText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region Dispose
		/// <summary>
		/// オブジェクトが不要になったときにガベージ コレクションで
        /// リソースが解放されている必要があることを示すアンマネージ リソースを
        /// 解放します 
        /// </summary>
		protected override void Dispose( bool disposing ) {
			// Only the disposing path releases the components container. The base Form cleanup
			// runs on both paths.
			if(disposing)
			{
				if (components!=null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Private Methods
		/// <summary>
		/// 内部で保持しているクラスから、各行を更新で描画、グリッドへモードを設定します
		/// </summary>
		private void RefreshGrid() {
			//サイズを更新する
			this.columnGrid.HeaderColumn = this._clsSpreadSheet.HeaderColumn;
			this.columnGrid.FixedColumn = this._clsSpreadSheet.FixedColumn;
			// Sizes the five grids from the cached counts rather than from the clone. After Load
			// or 確定 those counts must equal the clone's row and cell counts, because the loops
			// below index the clone with them. For example, 2 header rows, 3 record rows and 5
			// columns give a 1×5 column grid, 2×1 and 3×1 row grids, and 2×5 and 3×5 cell grids.
			this.columnGrid.CreateCells(1, this._columnCount);
			this.headerRowGrid.CreateCells(this._headerRowCount, 1);
			this.recordRowGrid.CreateCells(this._recordRowCount, 1);
			this.headerCellGrid.HeaderColumn = this._clsSpreadSheet.HeaderColumn;
			this.headerCellGrid.FixedColumn = this._clsSpreadSheet.FixedColumn;
			this.headerCellGrid.CreateCells(_headerRowCount, _columnCount);
			//ヘッダ部データを更新する
			for (int index = 0; index < _headerRowCount; index++) {
				for (int jndex = 0; jndex < _columnCount; jndex++) {
					// Copies each clone header cell's RowSpan and ColumnSpan into the matching
					// grid cell, so the grid starts with the merges stored in the control.
					this.headerCellGrid.Cells[index, jndex].RowSpan = this._clsSpreadSheet.Header.Rows[index].Cells[jndex].RowSpan;
					this.headerCellGrid.Cells[index, jndex].ColumnSpan = this._clsSpreadSheet.Header.Rows[index].Cells[jndex].ColumnSpan;
				}
			}
			//描画する
			bool result = this.headerCellGrid.RefreshSpanInfo();
			// RefreshSpanInfo returns false when it rejects the copied spans; the message calls
			// the header merging invalid. In that case every header merge is reset to 1×1 in both
			// the clone and the grid, the grid is recomputed, and the user is told. A bad stored
			// merge therefore never stops the dialog from opening.
			if (result == false) {
				for (int index = 0; index < this._headerRowCount; index++) {
					for (int jndex = 0; jndex < this._columnCount; jndex++) {
						this._clsSpreadSheet.Header.Rows[index].Cells[jndex].RowSpan = 1;
						this._clsSpreadSheet.Header.Rows[index].Cells[jndex].ColumnSpan = 1;
						this.headerCellGrid.Cells[index, jndex].RowSpan = 1;
						this.headerCellGrid.Cells[index, jndex].ColumnSpan = 1;
					}
				}
				this.headerCellGrid.RefreshSpanInfo();
				MessageBox.Show("ヘッダ部のセル結合が不正です。ヘッダ部のセル結合は解除されました。");
			}
			// Text is drawn after the span check, so the grid paints the final layout, including a
			// reset one.
			this.headerCellGrid.DrawText();
			this.recordCellGrid.HeaderColumn = this._clsSpreadSheet.HeaderColumn;
			this.recordCellGrid.FixedColumn = this._clsSpreadSheet.FixedColumn;
			// The record section repeats the header steps against Record.Rows and recordCellGrid,
			// with its own reset and its own message.
			this.recordCellGrid.CreateCells(this._recordRowCount, this._columnCount);
			//レコード部データを更新する
			for (int index = 0; index < this._recordRowCount; index++) {
				for (int jndex = 0; jndex < this._columnCount; jndex++) {
					this.recordCellGrid.Cells[index, jndex].RowSpan = this._clsSpreadSheet.Record.Rows[index].Cells[jndex].RowSpan;
					this.recordCellGrid.Cells[index, jndex].ColumnSpan = this._clsSpreadSheet.Record.Rows[index].Cells[jndex].ColumnSpan;
				}
			}
			//描画する
			result = this.recordCellGrid.RefreshSpanInfo();
			if (result == false) {
				for (int index = 0; index < _recordRowCount; index++) {
					for (int jndex = 0; jndex < this._columnCount; jndex++) {
						this._clsSpreadSheet.Record.Rows[index].Cells[jndex].RowSpan = 1;
						this._clsSpreadSheet.Record.Rows[index].Cells[jndex].ColumnSpan = 1;
						this.recordCellGrid.Cells[index, jndex].RowSpan = 1;
						this.recordCellGrid.Cells[index, jndex].ColumnSpan = 1;
					}
				}
				this.recordCellGrid.RefreshSpanInfo();
				MessageBox.Show("レコード部のセル結合が不正です。レコード部のセル結合は解除されました。");
			}
			this.recordCellGrid.DrawText();
		}
		/// /// <summary>
		/// 内部で保持しているクラスから、各項目値を比較して変更を監視します
		/// <returns>はい=true　いいえ=false</returns>
		/// </summary>
		private bool CheckBeforeClosing() {
            // Compares the clone with the spinner texts. The clone's counts change only when 確定
            // applies them, so a spinner moved without pressing 確定 counts as a pending change.
            // RecordCount is not part of the comparison.
            int preColumn = this._clsSpreadSheet.Columns.Count;
            int preHeaderColumn = this._clsSpreadSheet.HeaderColumn;
            int preFixedColumn = this._clsSpreadSheet.FixedColumn;
            int preHeaderRow = this._clsSpreadSheet.Header.Rows.Count;
            int preRecordRow = this._clsSpreadSheet.Record.Rows.Count;
            int preRecordCount = this._clsSpreadSheet.RecordCount;
            //入力項目に変更がなかったらそのまま閉じる。
            if (preColumn.ToString() == columnCountText.Text &&
                preHeaderColumn.ToString() == headerColumnCountText.Text &&
                preFixedColumn.ToString() == fixedColumnCountText.Text &&
                preHeaderRow.ToString() == headerRowCountText.Text &&
                preRecordRow.ToString() == recordRowCountText.Text) {
                // Nothing is pending, so the caller may close without asking. Otherwise the result
                // of the message box decides, and true lets OK go ahead.
                return true;
            }
            //入力項目に変更があった場合はメッセージを出す
            bool result = MessageLiteral.ShowMessage("INF.INFMSG008", 2);
            //次へ
            return result;
		}
		/// <summary>
		/// 編集用クラスのプロパティ値を、元のコントロールへ設定します
		/// </summary>
		private void SetProperties() {
            // Names of the GKitSpread properties copied from the clone to the control, in this
            // order. Each name must match a property that TypeDescriptor reports for GKitSpread,
            // because the collection's name indexer yields null for an unknown name.
            System.Collections.ArrayList allProperties = new System.Collections.ArrayList();
            allProperties.Add("ID");
            allProperties.Add("Height");
            allProperties.Add("Width");
            allProperties.Add("BackColor");
            allProperties.Add("BorderColor");
            allProperties.Add("BorderWidth");
            allProperties.Add("CellBorderColor");
            allProperties.Add("CellBorderWidth");
            allProperties.Add("Font");
            allProperties.Add("ForeColor");
            allProperties.Add("CellPadding");
            allProperties.Add("SelectColor");
            allProperties.Add("CursorColor");
            allProperties.Add("EditColor");
            allProperties.Add("HeaderColumn");
            allProperties.Add("FixedColumn");
            //再描画変数に更新プロパティで値を与える
            allProperties.Add("RecordCount");
            //プロパティのコレクションを取得する
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(GKitSpread));
            // RefreshNeeded is true only while RecordCount is being set. Because RecordCount is
            // last in the list, the flag is still true when the loop ends; okButton_Click clears
            // it afterwards.
            for (int index = 0; index < allProperties.Count; index++) {
                if ((string)allProperties[index] == "RecordCount") {
                    this.RefreshNeeded = true;
                }
                else {
                    this.RefreshNeeded = false;
                }
                this.SetPropertyValue(properties, (string)allProperties[index]);
            }
		}
		/// <summary>
        /// プロパティクラスを受取、データを更新する
        /// </summary>
		private void SetPropertyValue(PropertyDescriptorCollection properties, string name) {
            // Reads the named property from the clone and writes the same value into the control
            // through that property's descriptor, not by direct assignment.
            object obj = properties[name].GetValue(this._clsSpreadSheet);
            properties[name].SetValue(this._gkitSpread, obj);
		}
        /// <summary>
        /// 適用前のルールチェックをする
        /// </summary>
		private bool CheckBeforeApply() {
            // Makes the same comparison as CheckBeforeClosing. If counts are pending and the user
            // confirms, the spinners are set back to the clone's values so the dialog matches what
            // Apply is about to write. If the user declines, Apply does nothing.
            int preColumn = this._clsSpreadSheet.Columns.Count;
            int preHeaderColumn = this._clsSpreadSheet.HeaderColumn;
            int preFixedColumn = this._clsSpreadSheet.FixedColumn;
            int preHeaderRow = this._clsSpreadSheet.Header.Rows.Count;
            int preRecordRow = this._clsSpreadSheet.Record.Rows.Count;
            //入力項目に変更がなかったらそのまま適用する。
            if (preColumn.ToString() == columnCountText.Text &&
                preHeaderColumn.ToString() == headerColumnCountText.Text &&
                preFixedColumn.ToString() == fixedColumnCountText.Text &&
                preHeaderRow.ToString() == headerRowCountText.Text &&
                preRecordRow.ToString() == recordRowCountText.Text) {
                return true;
            }
            //入力項目に変更があった場合はメッセージを出す
            bool result = MessageLiteral.ShowMessage("INF.INFMSG008", 2);
            // For example, a column spinner moved from 5 to 7 without pressing 確定 shows 5 again
            // before Apply continues.
            if (result) {
                columnCountText.Text = preColumn.ToString();
                headerColumnCountText.Text = preHeaderColumn.ToString();
                fixedColumnCountText.Text = preFixedColumn.ToString();
                headerRowCountText.Text = preHeaderRow.ToString();
                recordRowCountText.Text = preRecordRow.ToString();
                return true;
            }
            return false;
		}
		/// <summary>
		/// 入力された各項目値を検証します
		/// </summary>
		private bool Check() {
            // Parses each spinner in turn into its cached field and stops at the first failure. On
            // a failure it writes an error to the status bar and focuses that spinner. Writing the
            // parsed value back normalises the text, so "07" becomes "7". Fields parsed before a
            // failure keep their new values until decisionButton_Click restores them.
            try {
                this._columnCount = int.Parse(this.columnCountText.Text);
                this.columnCountText.Text = this._columnCount.ToString();
            }
            catch (Exception) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0003", this.statusBar1);
                this.columnCountText.Focus();
                return false;
            }
            // Negative counts are refused with their own status message and focus, separate from
            // the parse error.
            if (this._columnCount < 0) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0004", this.statusBar1);
                this.columnCountText.Focus();
                return false;
            }
            try {
                this._headerColumnCount = int.Parse(this.headerColumnCountText.Text);
                this.headerColumnCountText.Text = this._headerColumnCount.ToString();
            }
            catch (Exception) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0003", this.statusBar1);
                this.headerColumnCountText.Focus();
                return false;
            }
            if (this._headerColumnCount < 0) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0004", this.statusBar1);
                this.headerColumnCountText.Focus();
                return false;
            }
            try {
                this._fixedColumnCount = int.Parse(this.fixedColumnCountText.Text);
                this.fixedColumnCountText.Text = this._fixedColumnCount.ToString();
            }
            catch (Exception) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0003", this.statusBar1);
                this.fixedColumnCountText.Focus();
                return false;
            }
            if (this._fixedColumnCount < 0) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0004", this.statusBar1);
                this.fixedColumnCountText.Focus();
                return false;
            }
            try {
                this._headerRowCount = int.Parse(this.headerRowCountText.Text);
                this.headerRowCountText.Text = this._headerRowCount.ToString();
            }
            catch (Exception) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0003", this.statusBar1);
                this.headerRowCountText.Focus();
                return false;
            }
            if (this._headerRowCount < 0) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0004", this.statusBar1);
                this.headerRowCountText.Focus();
                return false;
            }
            try {
                this._recordRowCount = int.Parse(this.recordRowCountText.Text);
                this.recordRowCountText.Text = this._recordRowCount.ToString();
            }
            catch (Exception) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0003", this.statusBar1);
                this.recordRowCountText.Focus();
                return false;
            }
            if (this._recordRowCount < 0) {
                MessageLiteral.ShowStatusBar("ERR.ERRMSG0004", this.statusBar1);
                this.recordRowCountText.Focus();
                return false;
            }
            //列数≧ヘッダ列数＋固定列数＋１でないといけない
            bool flag = (this._columnCount >= this._headerColumnCount + this._fixedColumnCount + 1);
            // The column count must leave at least one column beyond the header and fixed columns.
            // With 1 header column and 2 fixed columns at least 4 columns are needed, so 3 is
            // refused. This check reports through a dialog instead of the status bar and focuses
            // no spinner.
            if (flag == false) {
                MessageLiteral.ShowMessage("ERR.ERRMSG0005", 1);
                return false;
            }
            // All five cached counts now hold validated values, ready for RefreshGSpread.
            return true;
		}
        	/// <summary>
		/// 上記で編集した値を、出力用クラスへ渡します
		/// </summary>
		private void RefreshGSpread() {
            // Applies the cached counts to the clone. RecordCount is written from _recordCount,
            // which only GKitDesigner_Load sets, so it receives the value the clone already had.
            this._clsSpreadSheet.HeaderColumn = this._headerColumnCount;
            this._clsSpreadSheet.FixedColumn = this._fixedColumnCount;
            this._clsSpreadSheet.RecordCount = this._recordCount;
            //列名の更新
            if (this._clsSpreadSheet.Columns.Count < this._columnCount) {
                // Columns are adjusted before rows, so the new rows added below get the updated
                // column count. Growing from 3 to 5 columns adds two Column objects and appends
                // two new cells to every existing header and record row. Each pass keeps Columns
                // and every row's Cells the same length.
                int addCount = this._columnCount - this._clsSpreadSheet.Columns.Count;
                for (int index = 0; index < addCount; index++) {
                    this._clsSpreadSheet.Columns.Add(new Column());
                    foreach (HeaderRow headerRow in this._clsSpreadSheet.Header.Rows) {
                        headerRow.Cells.Add(new HeaderCell());
                    }
                    foreach (RecordRow recordRow in this._clsSpreadSheet.Record.Rows) {
                        recordRow.Cells.Add(new RecordCell());
                    }
                }
            }
            else if (this._clsSpreadSheet.Columns.Count > this._columnCount) {
                // Shrinking always removes from the end, so the leftmost columns and their cells
                // keep their settings. Going from 5 to 3 drops columns 3 and 4 and the last two
                // cells of every row.
                int removeCount = this._clsSpreadSheet.Columns.Count - this._columnCount;
                for (int index = 0; index < removeCount; index++) {
                    this._clsSpreadSheet.Columns.RemoveAt(this._clsSpreadSheet.Columns.Count - 1);
                    foreach (HeaderRow headerRow in this._clsSpreadSheet.Header.Rows) {
                        headerRow.Cells.RemoveAt(headerRow.Cells.Count - 1);
                    }
                    foreach (RecordRow recordRow in this._clsSpreadSheet.Record.Rows) {
                        recordRow.Cells.RemoveAt(recordRow.Cells.Count - 1);
                    }
                }
            }
            //ヘッダ行数の更新
            if (this._clsSpreadSheet.Header.Rows.Count < this._headerRowCount) {
                // Each new header row gets one new HeaderCell per current column. With 5 columns,
                // going from 1 to 3 rows appends two rows of 5 cells.
                int addCount = this._headerRowCount - this._clsSpreadSheet.Header.Rows.Count;
                for (int index = 0; index < addCount; index++) {
                    HeaderRow newHeaderRow = new HeaderRow();
                    this._clsSpreadSheet.Header.Rows.Add(newHeaderRow);
                    int columnCount = this._clsSpreadSheet.Columns.Count;
                    for (int jndex = 0; jndex < columnCount; jndex++) {
                        newHeaderRow.Cells.Add(new HeaderCell());
                    }
                }
            }
            else if (this._clsSpreadSheet.Header.Rows.Count > this._headerRowCount) {
                // Extra header rows are removed from the bottom, so the top rows keep their
                // settings.
                int removeCount = this._clsSpreadSheet.Header.Rows.Count - this._headerRowCount;
                for (int index = 0; index < removeCount; index++) {
                    this._clsSpreadSheet.Header.Rows.RemoveAt(this._clsSpreadSheet.Header.Rows.Count - 1);
                }
            }
            //レコード行数の更新
            if (this._clsSpreadSheet.Record.Rows.Count < this._recordRowCount) {
                // Record rows follow the same add and remove rules as header rows, using RecordRow
                // and RecordCell.
                int addCount = this._recordRowCount - this._clsSpreadSheet.Record.Rows.Count;
                for (int index = 0; index < addCount; index++) {
                    RecordRow newRecordRow = new RecordRow();
                    this._clsSpreadSheet.Record.Rows.Add(newRecordRow);
                    int columnCount = this._clsSpreadSheet.Columns.Count;
                    for (int jndex = 0; jndex < columnCount; jndex++) {
                        newRecordRow.Cells.Add(new RecordCell());
                    }
                }
            }
            else if (this._clsSpreadSheet.Record.Rows.Count > this._recordRowCount) {
                int removeCount = this._clsSpreadSheet.Record.Rows.Count - this._recordRowCount;
                for (int index = 0; index < removeCount; index++) {
                    this._clsSpreadSheet.Record.Rows.RemoveAt(this._clsSpreadSheet.Record.Rows.Count - 1);
                }
            }
		}
		private void CellSpanRefresh() {
			// Works on the control after CopyFrom. It resets Left and Top of every header and
			// record cell to the ControlClassDefaultValue values before SetCellSpanInHeader and
			// SetCellSpanInRecord run, so both calls start from the defaults for every cell.
			for (int index = 0; index < _gkitSpread.Header.Rows.Count; index++) {
				for (int jndex = 0; jndex < _gkitSpread.Header.Rows[index].Cells.Count; jndex++) {
					_gkitSpread.Header.Rows[index].Cells[jndex].Left = ControlClassDefaultValue.LEFT;
					_gkitSpread.Header.Rows[index].Cells[jndex].Top = ControlClassDefaultValue.TOP;
				}
			}
			for (int index = 0; index < _gkitSpread.Record.Rows.Count; index++) {
				for (int jndex = 0; jndex < _gkitSpread.Record.Rows[index].Cells.Count; jndex++) {
					_gkitSpread.Record.Rows[index].Cells[jndex].Left = ControlClassDefaultValue.LEFT;
					_gkitSpread.Record.Rows[index].Cells[jndex].Top = ControlClassDefaultValue.TOP;
				}
			}
			_gkitSpread.SetCellSpanInHeader();
			_gkitSpread.SetCellSpanInRecord();
		}
        #endregion

		#region Events
		#region FormEvent
		/// <summary>
		/// Clones the control so that every edit stays in _clsSpreadSheet until OK or Apply. It
		/// then caches the clone's counts, shows them in the spinners, registers buttons with the
		/// grids and draws the grids.
		/// </summary>
		private void GKitDesigner_Load(object sender, System.EventArgs e) {
            //アンドゥ対応のためにはコピー to クローンが必要
            this._clsSpreadSheet = this._gkitSpread.Clone();
            //内部で保持した値を取得
            this._columnCount = this._clsSpreadSheet.Columns.Count;
            this._headerColumnCount = this._clsSpreadSheet.HeaderColumn;
            this._fixedColumnCount = this._clsSpreadSheet.FixedColumn;
            this._headerRowCount = this._clsSpreadSheet.Header.Rows.Count;
            this._recordRowCount = this._clsSpreadSheet.Record.Rows.Count;
            this._recordCount = this._clsSpreadSheet.RecordCount;

            // The spinner texts start equal to the clone's counts. CheckBeforeClosing and
            // CheckBeforeApply later compare against these values. They are set through Value:
            // Mono's NumericUpDown shows the first Text it is given but keeps its Value at 0, so
            // the arrows would count from 0. A count above a spinner's Maximum shows as the
            // Maximum, as a Text would once validated; OK and Apply then ask before they go on,
            // and they keep the clone's count.
            this.columnCountText.Value = Math.Min(this._columnCount, this.columnCountText.Maximum);
            this.headerColumnCountText.Value = Math.Min(this._headerColumnCount, this.headerColumnCountText.Maximum);
            this.fixedColumnCountText.Value = Math.Min(this._fixedColumnCount, this.fixedColumnCountText.Maximum);
            this.headerRowCountText.Value = Math.Min(this._headerRowCount, this.headerRowCountText.Maximum);
            this.recordRowCountText.Value = Math.Min(this._recordRowCount, this.recordRowCountText.Maximum);

            // Copy and paste are registered with every grid, while each set of span buttons goes
            // only to its own cell grid.
            this.columnGrid.AddControl(this.copyButton);
            this.columnGrid.AddControl(this.pasteButton);
            this.headerRowGrid.AddControl(this.copyButton);
            this.headerRowGrid.AddControl(this.pasteButton);
            this.recordRowGrid.AddControl(this.copyButton);
            this.recordRowGrid.AddControl(this.pasteButton);
            this.headerCellGrid.AddControl(this.headerRightSpanButton);
            this.headerCellGrid.AddControl(this.headerBottomSpanButton);
            this.headerCellGrid.AddControl(this.headerRemoveButton);
            this.headerCellGrid.AddControl(this.copyButton);
            this.headerCellGrid.AddControl(this.pasteButton);
            this.recordCellGrid.AddControl(this.recordRightSpanButton);
            this.recordCellGrid.AddControl(this.recordBottomSpanButton);
            this.recordCellGrid.AddControl(this.recordRemoveButton);
            this.recordCellGrid.AddControl(this.copyButton);
            this.recordCellGrid.AddControl(this.pasteButton);
            // Drawing comes last because RefreshGrid reads the cached counts that were just
            // filled.
            this.RefreshGrid();
		}
		#endregion

		#region columnGrid
		/// <summary>
		/// Opens a property editor on the selected Column after clearing the status bar. An empty
		/// grid returns before CurrentCell is read. Edits land in the clone and reach the control
		/// only through OK or Apply.
		/// </summary>
		private void columnGrid_DoubleClick(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.columnGrid.RowCount == 0) {
                return;
            }
            if (this.columnGrid.ColumnCount == 0) {
                return;
            }
            int rowCount, columnCount;
            DataGridCell realCell = this.columnGrid.CurrentCell;
            rowCount = realCell.RowNumber;
            columnCount = this.columnGrid.CurrentCell.ColumnNumber;
            PropertyGridForm propertyGridForm = new PropertyGridForm();
            // The grid has a single row, so only the column number selects the item.
            propertyGridForm.Obj = this._clsSpreadSheet.Columns[columnCount];
            propertyGridForm.ShowDialog();
		}
		#endregion

		#region headerRowGrid
		/// <summary>
		/// Same flow as columnGrid_DoubleClick, for the header row grid.
		/// </summary>
		private void headerRowGrid_DoubleClick(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.headerRowGrid.RowCount == 0) {
                return;
            }
            if (this.headerRowGrid.ColumnCount == 0) {
                return;
            }
            int rowCount, columnCount;
            DataGridCell realCell = this.headerRowGrid.CurrentCell;
            rowCount = realCell.RowNumber;
            columnCount = this.headerRowGrid.CurrentCell.ColumnNumber;
            PropertyGridForm propertyGridForm = new PropertyGridForm();
            // Row grids hold one cell per row, so the row number selects the HeaderRow directly.
            propertyGridForm.Obj = this._clsSpreadSheet.Header.Rows[rowCount];
            propertyGridForm.ShowDialog();

		}
		#endregion

		#region recordRowGrid
		/// <summary>
		/// Same flow for the record row grid, selecting a RecordRow by row number.
		/// </summary>
		private void recordRowGrid_DoubleClick(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.recordRowGrid.RowCount == 0) {
                return;
            }
            if (this.recordRowGrid.ColumnCount == 0) {
                return;
            }
            int rowCount, columnCount;
            DataGridCell realCell = this.recordRowGrid.CurrentCell;
            rowCount = realCell.RowNumber;
            columnCount = this.recordRowGrid.CurrentCell.ColumnNumber;
            PropertyGridForm propertyGridForm = new PropertyGridForm();
            propertyGridForm.Obj = this._clsSpreadSheet.Record.Rows[rowCount];
            propertyGridForm.ShowDialog();
		}
		#endregion

		#region headerCellGrid
		/// <summary>
		/// Opens the header cell at the current row and column. The null check skips the dialog
		/// when the clone holds no object at that position.
		/// </summary>
		private void headerCellGrid_DoubleClick(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.headerCellGrid.RowCount == 0) {
                return;
            }
            if (this.headerCellGrid.ColumnCount == 0) {
                return;
            }
            int rowCount, columnCount;
            DataGridCell realCell = this.headerCellGrid.CurrentCell;
            rowCount = realCell.RowNumber;
            columnCount = this.headerCellGrid.CurrentCell.ColumnNumber;
            PropertyGridForm propertyGridForm = new PropertyGridForm();
            object rObj = this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount];
            if (rObj != null) {
                propertyGridForm.Obj = rObj;
                propertyGridForm.ShowDialog();
            }
		}
		#endregion
		#region recordCellGrid
		/// <summary>
		/// Record counterpart of headerCellGrid_DoubleClick, reading from Record.Rows of the clone.
		/// </summary>
		private void recordCellGrid_DoubleClick(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.recordCellGrid.RowCount == 0) {
                return;
            }
            if (this.recordCellGrid.ColumnCount == 0) {
                return;
            }
            int rowCount, columnCount;
            DataGridCell realCell = this.recordCellGrid.CurrentCell;
            rowCount = realCell.RowNumber;
            columnCount = this.recordCellGrid.CurrentCell.ColumnNumber;
            PropertyGridForm propertyGridForm = new PropertyGridForm();
            object rObj = this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount];
            if (rObj != null) {
                propertyGridForm.Obj = rObj;
                propertyGridForm.ShowDialog();
            }
		}
		#endregion

		#region KeyDown イベント
		/// <summary>
		/// Return acts as a double-click. C or V first mark this grid as the active one and then
		/// call the shared copy or paste handler, so that handler picks this grid. KeyCode ignores
		/// modifier keys, so a plain C and Ctrl+C both copy.
		/// </summary>
		private void columnGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.columnGrid_DoubleClick(null, null);
                return;
            }
            if (e.KeyCode == Keys.C) {
                this.columnGrid.JustFocused = true;
                this.copyButton_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.V) {
                this.columnGrid.JustFocused = true;
                this.pasteButton_Click(null, null);
                return;
            }
		}

		/// <summary>
		/// Same key mapping as columnGrid_KeyDown, for the header row grid.
		/// </summary>
		private void headerRowGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.headerRowGrid_DoubleClick(null, null);
                return;
            }
            if (e.KeyCode == Keys.C) {
                this.headerRowGrid.JustFocused = true;
                this.copyButton_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.V) {
                this.headerRowGrid.JustFocused = true;
                this.pasteButton_Click(null, null);
                return;
            }
		}

		/// <summary>
		/// Same key mapping, for the record row grid.
		/// </summary>
		private void recordRowGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.recordRowGrid_DoubleClick(null, null);
                return;
            }
			if (e.KeyCode == Keys.C) {
                this.recordRowGrid.JustFocused = true;
                this.copyButton_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.V) {
                this.recordRowGrid.JustFocused = true;
                this.pasteButton_Click(null, null);
                return;
            }
		}

		/// <summary>
		/// Same key mapping, for the header cell grid.
		/// </summary>
		private void headerCellGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.headerCellGrid_DoubleClick(null, null);
                return;
            }
            if (e.KeyCode == Keys.C) {
                this.headerCellGrid.JustFocused = true;
                this.copyButton_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.V) {
                this.headerCellGrid.JustFocused = true;
                this.pasteButton_Click(null, null);
                return;
            }
		}

		/// <summary>
		/// Same key mapping, for the record cell grid.
		/// </summary>
		private void recordCellGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.recordCellGrid_DoubleClick(null, null);
                return;
            }
            if (e.KeyCode == Keys.C) {
                this.recordCellGrid.JustFocused = true;
                this.copyButton_Click(null, null);
                return;
            }
            if (e.KeyCode == Keys.V) {
                this.recordCellGrid.JustFocused = true;
                this.pasteButton_Click(null, null);
                return;
            }
		}
		#endregion

		#region HeaderCellGrid SpanRemoveButton
		/// <summary>
		/// Merges the selected header cell one column to the right. It acts only when
		/// headerCellGrid has JustFocused set, and it takes the position from RealCell. RightSpan
		/// decides whether the merge is allowed, and only SpanError.Success continues. Focus returns
		/// to the grid either way, so the next key or click goes to it.
		/// </summary>
		private void headerRightSpanButton_Click(object sender, System.EventArgs e) {
            //必ず最初にステータスバーをからにすること。
            this.statusBar1.Text = string.Empty;
            if (this.headerCellGrid.JustFocused) {
                int rowCount, columnCount;
                DataGridCell realCell = this.headerCellGrid.RealCell;
                rowCount = realCell.RowNumber;
                columnCount = this.headerCellGrid.RealCell.ColumnNumber;

                SpanError spanError = this.headerCellGrid.RightSpan(rowCount, columnCount);
                if (spanError == SpanError.Success) {
                    // Keeps the clone's span in step with the grid, for example ColumnSpan 2
                    // becomes 3. RefreshGrid and the write-back to the control both read spans
                    // from the clone, not from the grid.
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].ColumnSpan += 1;
                    this.headerCellGrid.RefreshSpanInfo();
                    this.headerCellGrid.DrawText();
                }
                this.headerCellGrid.Focus();
            }
		}

		/// <summary>
		/// Bottom merge works the same way: BottomSpan decides, and RowSpan grows by one, so a 1×1
		/// cell becomes 2 rows tall.
		/// </summary>
		private void headerBottomSpanButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.headerCellGrid.JustFocused) {
                int rowCount, columnCount;
                DataGridCell realCell = this.headerCellGrid.RealCell;
                rowCount = realCell.RowNumber;
                columnCount = this.headerCellGrid.RealCell.ColumnNumber;
                SpanError spanError = this.headerCellGrid.BottomSpan(rowCount, columnCount);
                if (spanError == SpanError.Success) {
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].RowSpan += 1;
                    this.headerCellGrid.RefreshSpanInfo();
                    this.headerCellGrid.DrawText();
                }
                this.headerCellGrid.Focus();
            }
		}

		/// <summary>
		/// Splits the selected header cell. When CancelSpan returns true, the clone cell at the
		/// RealCell position goes back to 1×1 and the grid is redrawn; a false result leaves the
		/// clone unchanged.
		/// </summary>
		private void headerRemoveButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.headerCellGrid.JustFocused) {
                int rowCount, columnCount;
                DataGridCell realCell = this.headerCellGrid.RealCell;
                rowCount = realCell.RowNumber;
                columnCount = this.headerCellGrid.RealCell.ColumnNumber;
                bool spanError = this.headerCellGrid.CancelSpan(rowCount, columnCount);
                if (spanError) {
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].RowSpan = 1;
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].ColumnSpan = 1;
                    this.headerCellGrid.RefreshSpanInfo();
                    this.headerCellGrid.DrawText();
                }
                this.headerCellGrid.Focus();
            }
		}

		/// <summary>
		/// Resets every header merge in both the clone and the grid, looping over the cached
		/// counts. Unlike the single-cell buttons, it does not require the grid to be focused. It
		/// then redraws and reports in the status bar.
		/// </summary>
		private void headerRemoveAllButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            for (int index = 0; index < _headerRowCount; index++) {
                for (int jndex = 0; jndex < _columnCount; jndex++) {
                    this._clsSpreadSheet.Header.Rows[index].Cells[jndex].RowSpan = 1;
                    this._clsSpreadSheet.Header.Rows[index].Cells[jndex].ColumnSpan = 1;
                    this.headerCellGrid.Cells[index, jndex].RowSpan = 1;
                    this.headerCellGrid.Cells[index, jndex].ColumnSpan = 1;
                }
            }
            this.headerCellGrid.RefreshSpanInfo();
            this.headerCellGrid.DrawText();
            MessageLiteral.ShowStatusBar("INF.INFMSG002", this.statusBar1);
		}
		#endregion
		#region RecordCellGrid SpanRemoveButton
		/// <summary>
		/// Record counterpart of headerRightSpanButton_Click, updating Record.Rows in the clone.
		/// </summary>
		private void recordRightSpanButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.recordCellGrid.JustFocused) {
                int rowCount, columnCount;
                DataGridCell realCell = this.recordCellGrid.RealCell;
                rowCount = realCell.RowNumber;
                columnCount = this.recordCellGrid.RealCell.ColumnNumber;
                SpanError spanError = this.recordCellGrid.RightSpan(rowCount, columnCount);
                if (spanError == SpanError.Success) {
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].ColumnSpan += 1;
                    this.recordCellGrid.RefreshSpanInfo();
                    this.recordCellGrid.DrawText();
                }
                this.recordCellGrid.Focus();
            }
		}

		/// <summary>
		/// Record counterpart of headerBottomSpanButton_Click, adding one to RowSpan after
		/// BottomSpan reports SpanError.Success.
		/// </summary>
		private void recordBottomSpanButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.recordCellGrid.JustFocused) {
                int rowCount, columnCount;
                DataGridCell realCell = this.recordCellGrid.RealCell;
                rowCount = realCell.RowNumber;
                columnCount = this.recordCellGrid.RealCell.ColumnNumber;
                SpanError spanError = this.recordCellGrid.BottomSpan(rowCount, columnCount);
                if (spanError == SpanError.Success) {
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].RowSpan += 1;
                    this.recordCellGrid.RefreshSpanInfo();
                    this.recordCellGrid.DrawText();
                }
                this.recordCellGrid.Focus();
            }
		}

		/// <summary>
		/// Record counterpart of headerRemoveButton_Click.
		/// </summary>
		private void recordRemoveButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.recordCellGrid.JustFocused) {
                int rowCount, columnCount;
                DataGridCell realCell = this.recordCellGrid.RealCell;
                rowCount = realCell.RowNumber;
                columnCount = this.recordCellGrid.RealCell.ColumnNumber;
                bool spanError = this.recordCellGrid.CancelSpan(rowCount, columnCount);
                if (spanError) {
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].RowSpan = 1;
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].ColumnSpan = 1;
                    this.recordCellGrid.RefreshSpanInfo();
                    this.recordCellGrid.DrawText();
                }
                this.recordCellGrid.Focus();
            }
		}

		/// <summary>
		/// Record counterpart of headerRemoveAllButton_Click, also working without focus.
		/// </summary>
		private void recordRemoveAllButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            for (int index = 0; index < _recordRowCount; index++) {
                for (int jndex = 0; jndex < this._columnCount; jndex++) {
                    this._clsSpreadSheet.Record.Rows[index].Cells[jndex].RowSpan = 1;
                    this._clsSpreadSheet.Record.Rows[index].Cells[jndex].ColumnSpan = 1;
                    this.recordCellGrid.Cells[index, jndex].RowSpan = 1;
                    this.recordCellGrid.Cells[index, jndex].ColumnSpan = 1;
                }
            }
            this.recordCellGrid.RefreshSpanInfo();
            this.recordCellGrid.DrawText();
            MessageLiteral.ShowStatusBar("INF.INFMSG002", this.statusBar1);
		}
		#endregion

		#region Copy Paste
		/// <summary>
		/// Stores the selected column, row or cell of the clone in _formClipboard. The first grid
		/// with JustFocused set wins, in this order: column, header row, record row, header cell,
		/// record cell. Nothing is stored when no grid is flagged or the flagged grid is empty. The
		/// status message shows zero-based positions, such as "2列" or "(0, 3)セル".
		/// </summary>
		private void copyButton_Click(object sender, System.EventArgs e) {
			//必ず最初にステータスバーをからにすること。
            this.statusBar1.Text = string.Empty;
			//列情報コピー
            if (this.columnGrid.JustFocused) {
                if (this.columnGrid.RowCount == 0) {
                    return;
                }
                if (this.columnGrid.ColumnCount == 0) {
                    return;
                }
                // A column copy is keyed by the column number alone.
                this._formClipboard = this._clsSpreadSheet.Columns[this.columnGrid.CurrentCell.ColumnNumber];
                MessageLiteral.ShowStatusBar("INF.INFMSG003", this.columnGrid.CurrentCell.ColumnNumber + "列", this.statusBar1);
                this.columnGrid.Focus();
                return;
            }
			//ヘッダ行情報コピー
            if (this.headerRowGrid.JustFocused) {
                if (this.headerRowGrid.RowCount == 0) {
                    return;
                }
                if (this.headerRowGrid.ColumnCount == 0) {
                    return;
                }
                this._formClipboard = this._clsSpreadSheet.Header.Rows[this.headerRowGrid.CurrentCell.RowNumber];
                MessageLiteral.ShowStatusBar("INF.INFMSG003", this.headerRowGrid.CurrentCell.RowNumber + "行", this.statusBar1);
                this.headerRowGrid.Focus();
                return;
            }
			//レコード行情報コピー
            if (this.recordRowGrid.JustFocused) {
                if (this.recordRowGrid.RowCount == 0) {
                    return;
                }
                if (this.recordRowGrid.ColumnCount == 0) {
                    return;
                }
                this._formClipboard = this._clsSpreadSheet.Record.Rows[this.recordRowGrid.CurrentCell.RowNumber];
                MessageLiteral.ShowStatusBar("INF.INFMSG003", this.recordRowGrid.CurrentCell.RowNumber + "行", this.statusBar1);
                this.recordRowGrid.Focus();
                return;
            }
			//ヘッダセル情報コピー
            if (this.headerCellGrid.JustFocused) {
                if (this.headerCellGrid.RowCount == 0) {
                    return;
                }
                if (this.headerCellGrid.ColumnCount == 0) {
                    return;
                }
                // A cell copy also carries the cell's spans, but pasting restores the target's own
                // spans afterwards.
                this._formClipboard = this._clsSpreadSheet.Header.Rows[this.headerCellGrid.CurrentCell.RowNumber].Cells[this.headerCellGrid.CurrentCell.ColumnNumber];
                MessageLiteral.ShowStatusBar("INF.INFMSG003", "(" + this.headerCellGrid.CurrentCell.RowNumber + ", " + this.headerCellGrid.CurrentCell.ColumnNumber + ")セル", this.statusBar1);
                this.headerCellGrid.Focus();
                return;
            }
			//レコードセル情報コピー
            if (this.recordCellGrid.JustFocused) {
                if (this.recordCellGrid.RowCount == 0) {
                    return;
                }
                if (this.recordCellGrid.ColumnCount == 0) {
                    return;
                }
                this._formClipboard = this._clsSpreadSheet.Record.Rows[this.recordCellGrid.CurrentCell.RowNumber].Cells[this.recordCellGrid.CurrentCell.ColumnNumber];
                MessageLiteral.ShowStatusBar("INF.INFMSG003", "(" + this.recordCellGrid.CurrentCell.RowNumber + ", " + this.recordCellGrid.CurrentCell.ColumnNumber + ")セル", this.statusBar1);
                this.recordCellGrid.Focus();
            }
		}

		/// <summary>
		/// Copies values from _formClipboard into the selected item of the flagged grid, checking
		/// the grids in the same order as copyButton_Click. An empty slot returns at once. The
		/// stored item must be the same kind as the target, so a HeaderRow cannot be pasted onto a
		/// RecordRow or a Column. A mismatch only shows an error in the status bar.
		/// </summary>
		private void pasteButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this._formClipboard == null) {
                return;
            }
			//列情報ペースト
            if (this.columnGrid.JustFocused) {
                if (this.columnGrid.RowCount == 0) {
                    return;
                }
                if (this.columnGrid.ColumnCount == 0) {
                    return;
                }
                if (this._formClipboard is Column) {
                    // CopyValueFrom moves the stored column's values onto the target column, which
                    // keeps its place in Columns.
                    this._clsSpreadSheet.Columns[this.columnGrid.CurrentCell.ColumnNumber].CopyValueFrom((Column)this._formClipboard);
                    MessageLiteral.ShowStatusBar("INF.INFMSG004", this.columnGrid.CurrentCell.ColumnNumber + "列", this.statusBar1);
                }
                else {
                    MessageLiteral.ShowStatusBar("ERR.ERRMSG0001", this.statusBar1);
                }
                this.columnGrid.Focus();
                return;
            }
			//ヘッダ行情報ペースト
            if (this.headerRowGrid.JustFocused) {
                if (this.headerRowGrid.RowCount == 0) {
                    return;
                }
                if (this.headerRowGrid.ColumnCount == 0) {
                    return;
                }
                if (this._formClipboard is HeaderRow) {
                    // A HeaderRow is pasted onto the header row picked by the row number.
                    this._clsSpreadSheet.Header.Rows[this.headerRowGrid.CurrentCell.RowNumber].CopyValueFrom((HeaderRow)this._formClipboard);
                    MessageLiteral.ShowStatusBar("INF.INFMSG004", this.headerRowGrid.CurrentCell.RowNumber + "行", this.statusBar1);
                }
                else {
                    MessageLiteral.ShowStatusBar("ERR.ERRMSG0001", this.statusBar1);
                }
                this.headerRowGrid.Focus();
                return;
            }
			//レコード行情報ペースト
            if (this.recordRowGrid.JustFocused) {
                if (this.recordRowGrid.RowCount == 0) {
                    return;
                }
                if (this.recordRowGrid.ColumnCount == 0) {
                    return;
                }
                if (this._formClipboard is RecordRow) {
                    this._clsSpreadSheet.Record.Rows[this.recordRowGrid.CurrentCell.RowNumber].CopyValueFrom((RecordRow)this._formClipboard);
                    MessageLiteral.ShowStatusBar("INF.INFMSG004", this.recordRowGrid.CurrentCell.RowNumber + "行", this.statusBar1);
                }
                else {
                    MessageLiteral.ShowStatusBar("ERR.ERRMSG0001", this.statusBar1);
                }
                this.recordRowGrid.Focus();
                return;
            }
			//ヘッダセル情報ペースト
            if (this.headerCellGrid.JustFocused) {
                if (this.headerCellGrid.RowCount == 0) {
                    return;
                }
                if (this.headerCellGrid.ColumnCount == 0) {
                    return;
                }
                // Saves the target's ColumnSpan and RowSpan before CopyValueFrom and puts them
                // back afterwards. Pasting therefore never changes the merge layout that
                // headerCellGrid shows: a target merged 2×1 stays 2×1 even when the source was
                // 1×1.
                if (this._formClipboard is HeaderCell) {
                    int rowCount, columnCount;
                    int preColumnSpan;
                    int preRowSpan;
                    rowCount = this.headerCellGrid.CurrentCell.RowNumber;
                    columnCount = this.headerCellGrid.CurrentCell.ColumnNumber;
                    //結合情報を保持
                    preColumnSpan = this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].ColumnSpan;
                    preRowSpan = this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].RowSpan;
                    //コピー領域から値を写す
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].CopyValueFrom((HeaderCell)_formClipboard);
                    //結合情報をもとに戻す
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].ColumnSpan = preColumnSpan;
                    this._clsSpreadSheet.Header.Rows[rowCount].Cells[columnCount].RowSpan = preRowSpan;

                    MessageLiteral.ShowStatusBar("INF.INFMSG004", "(" + this.headerCellGrid.CurrentCell.RowNumber + ", " + this.headerCellGrid.CurrentCell.ColumnNumber + ")セル", this.statusBar1);
                }
                else {
                    MessageLiteral.ShowStatusBar("ERR.ERRMSG0001", this.statusBar1);
                }
                this.headerCellGrid.Focus();
                return;
            }
			//レコードセル情報ペースト
            if (this.recordCellGrid.JustFocused) {
                if (this.recordCellGrid.RowCount == 0) {
                    return;
                }
                if (this.recordCellGrid.ColumnCount == 0) {
                    return;
                }
                // Same span-preserving paste, for record cells.
                if (this._formClipboard is RecordCell) {
                    int rowCount, columnCount;
                    int preColumnSpan;
                    int preRowSpan;

                    rowCount = this.recordCellGrid.CurrentCell.RowNumber;
                    columnCount = this.recordCellGrid.CurrentCell.ColumnNumber;
                    //結合情報を保持
                    preColumnSpan = this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].ColumnSpan;
                    preRowSpan = this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].RowSpan;
                    //コピー領域から値を写す
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].CopyValueFrom((RecordCell)_formClipboard);
                    //結合情報をもとに戻す
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].ColumnSpan = preColumnSpan;
                    this._clsSpreadSheet.Record.Rows[rowCount].Cells[columnCount].RowSpan = preRowSpan;

                    MessageLiteral.ShowStatusBar("INF.INFMSG004", "(" + this.recordCellGrid.CurrentCell.RowNumber + ", " + this.recordCellGrid.CurrentCell.ColumnNumber + ")セル", this.statusBar1);
                }
                else {
                    MessageLiteral.ShowStatusBar("ERR.ERRMSG0001", this.statusBar1);
                }
                this.recordCellGrid.Focus();
            }
		}
		#endregion

		#region decisionButtonClick
		/// <summary>
		/// Applies new counts in four steps: Check validates and caches them, the user confirms,
		/// RefreshGSpread reshapes the clone, and every merge is cleared. Spans set for the old
		/// shape could reach past the new edges. RefreshGrid then rebuilds every grid from the new
		/// counts.
		/// </summary>
		private void decisionButton_Click(object sender, System.EventArgs e) {
            this.statusBar1.Text = string.Empty;
            if (this.Check()) {
                bool result = false;
                // Asks for confirmation because the following steps reshape the clone and clear
                // all merges. Declining returns with the clone unchanged.
                result = MessageLiteral.ShowMessage("INF.INFMSG007", 2);
                if (result == false) {
                    this.RestoreCounts();
                    return;
                }
                // RefreshGSpread must run first, so the clone has exactly _recordRowCount and
                // _headerRowCount rows of _columnCount cells for the loops below to index.
                this.RefreshGSpread();
                //レコード部のセル結合をすべて解除する
                for (int index = 0; index < this._recordRowCount; index++) {
                    for (int jndex = 0; jndex < this._columnCount; jndex++) {
                        this._clsSpreadSheet.Record.Rows[index].Cells[jndex].RowSpan = 1;
                        this._clsSpreadSheet.Record.Rows[index].Cells[jndex].ColumnSpan = 1;
                    }
                }
                //ヘッダ部分のセル結合をすべて解除する
                for (int index = 0; index < this._headerRowCount; index++) {
                    for (int jndex = 0; jndex < this._columnCount; jndex++) {
                        this._clsSpreadSheet.Header.Rows[index].Cells[jndex].RowSpan = 1;
                        this._clsSpreadSheet.Header.Rows[index].Cells[jndex].ColumnSpan = 1;
                    }
                }
                // Redrawing after the reset means RefreshSpanInfo sees only 1×1 cells, so the
                // invalid-merge message cannot appear here.
                this.RefreshGrid();
            }
            else {
                this.RestoreCounts();
            }
		}
		/// <summary>
		/// Check caches the spinner values before they are confirmed; when they are refused or
		/// declined, the cached counts go back to the clone's, which the grids and loops follow.
		/// </summary>
		private void RestoreCounts() {
            this._columnCount = this._clsSpreadSheet.Columns.Count;
            this._headerColumnCount = this._clsSpreadSheet.HeaderColumn;
            this._fixedColumnCount = this._clsSpreadSheet.FixedColumn;
            this._headerRowCount = this._clsSpreadSheet.Header.Rows.Count;
            this._recordRowCount = this._clsSpreadSheet.Record.Rows.Count;
		}
		#endregion

		#region okButtonClick
		private void okButton_Click(object sender, System.EventArgs e) {
            // OK goes ahead when CheckBeforeClosing returns true. Spinner values not applied with
            // 確定 are not written, because only the clone is copied. CopyFrom runs first so that
            // CellSpanRefresh works on the copied cells. SetProperties then writes the listed
            // properties, and RefreshNeeded is cleared.
            bool result = this.CheckBeforeClosing();
            if (result) {
                //変更を原クラスに反映
                this._gkitSpread.CopyFrom(this._clsSpreadSheet);
                //セル結合渡し
                this.CellSpanRefresh();
                //Property更新
                this.SetProperties();
                //更新フラグを戻す
                this._refreshNeeded = false;
                // Close raises Closing, whose handler disposes the clone.
                this.Close();
            }
		}
		#endregion

		#region applyButtonClick
		/// <summary>
		/// Apply writes the clone to the control in the same order as OK but keeps the dialog and
		/// the clone open for further edits. RefreshNeeded stays as SetProperties left it.
		/// </summary>
		private void applyButton_Click(object sender, System.EventArgs e) {
            bool result = this.CheckBeforeApply();
            if (result) {
                //変更を原クラスに反映
                this._gkitSpread.CopyFrom(this._clsSpreadSheet);
                //セル結合渡し
                this.CellSpanRefresh();
                //Property更新
                this.SetProperties();
            }
		}
		#endregion

		#region cancelButtonClick
		/// <summary>
		/// Cancel disposes the clone and closes without writing anything, so every edit since the
		/// last Apply is dropped.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e) {
            //編集用のクローンを破棄する
            this._clsSpreadSheet.Dispose();
            //更新フラグを戻す
            this.RefreshNeeded = false;
            this.Close();
		}
		#endregion

		#region trackBar1
		private void trackBar1_Scroll(object sender, System.EventArgs e) {
            // Value 0 gives (5−0)/5/2+0.5 = 1.0, fully opaque. Value 2 gives 3/5/2+0.5 = 0.8, and
            // value 5 gives 0.5, so the form is never less than half opaque.
            this.Opacity = (double)(this.trackBar1.Maximum - this.trackBar1.Value) / (double)this.trackBar1.Maximum / 2 + 0.5;
		}
		#endregion

		#region MyClosing
		private void GKitDesigner_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Runs on every close, including after OK and Cancel, and releases the edit clone.
            this._clsSpreadSheet.Dispose();
		}
		#endregion

		#region InfoButtonClick
		private void InfoButton_Click(object sender, System.EventArgs e) {
            // Shows the Info dialog modally; it reads nothing from the clone or the control.
            Info frm = new Info();
            frm.ShowDialog();
		}
		#endregion


		#endregion

	}
}

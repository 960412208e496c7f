using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	/// <summary>
	/// セルを拡張するために変更したもの
	/// </summary>
	internal class DesignGrid : System.Windows.Forms.DataGrid
	{
		private int _rowCount;
		private int _columnCount;
		private int _headerColumn;
		private int _fixedColumn;
		// カーソルを当ているCellの背景色
		private Color _cursorColor = Color.PowderBlue;
		// ほかのコントロールだったかどうか
		private bool _justFocused;
		// ほかのコントロールを入れるためのArray
		private ArrayList _controls = new ArrayList();
		// 前回のクリックの時刻
		private int _lastClick;

		public DesignGrid() : base()
		{
			Initialize();
			this.Leave += new EventHandler(FocusLostAction);
		}

		public int RowCount
		{
			get
			{
				return _rowCount;
			}
		}

		public int ColumnCount
		{
			get
			{
				return _columnCount;
			}
		}

		public int HeaderColumn
		{
			get 
			{
				return _headerColumn;
			}
			set
			{
				_headerColumn = value;
			}
		}

		public int FixedColumn
		{
			get 
			{
				return _fixedColumn;
			}
			set
			{
				_fixedColumn = value;
			}
		}

		public Color CursorColor
		{
			get
			{
				return _cursorColor;
			}
			set 
			{
				_cursorColor = value;
			}
		}

		public bool JustFocused
		{
			get 
			{
				return _justFocused;
			}
			set
			{
				_justFocused = value;
			}
		}

		public void CreateCells(int row, int col)
		{
			_rowCount = row;
			_columnCount = col;

			// テーブルスタイルを追加・設定
			this.TableStyles.Clear();


			this.DataSource = null;
			// データソースを適当に作り、バインド。
			
			// 列数、行数が0の時は何もせず終了
			if (row == 0 || col == 0)
			{
				return;
			}

			DataSet data = new DataSet();
			data.Tables.Add("spread");

			for (int i = 0; i < _columnCount; i++)
			{
				data.Tables["spread"].Columns.Add(i.ToString());
			}
			for (int i = 0; i < _rowCount; i++)
			{
				data.Tables["spread"].Rows.Add(new string[col]);
			}
			this.DataSource = data;
			this.DataMember = "spread";

			
			//絶対必要……と思われる。
			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = data.Tables["spread"].TableName;
			style.SelectionBackColor = Color.PowderBlue;
			style.SelectionForeColor = Color.White;
			style.RowHeadersVisible = false;
			style.ColumnHeadersVisible = false;

			for (int i = 0; i < _columnCount; i++)
			{
				RichDataGridTextBoxColumn cs = new RichDataGridTextBoxColumn();
				// Disable user input
				cs.TextBox.Enabled = false; 
				cs.Alignment = HorizontalAlignment.Center;
				if (i < HeaderColumn)
				{
					cs.CellBackColor = Color.LightPink;
				}
				else if (i < HeaderColumn + FixedColumn)
				{
					cs.CellBackColor = Color.LightGreen;
				}
				else
				{
					cs.CellBackColor = BackColor;
				}
				cs.CellForeColor = ForeColor;
				cs.MappingName = data.Tables["spread"].Columns[i].ColumnName;
				cs.TextBox.BackColor = this.CursorColor;
				cs.TextBox.ForeColor = ForeColor;
				cs.Width = 40;

				style.GridColumnStyles.Add(cs);
			}

			TableStyles.Add(style);

			for (int i = 0, TempNum = 0; i < RowCount; i++)
			{
				for (int j = 0; j < ColumnCount; j++)
				{
					Rows[i][j] = TempNum.ToString();
					TempNum++;
				}
			}
		}

		public DataRowCollection Rows
		{
			get 
			{
				return ((DataSet) this.DataSource).Tables["spread"].Rows;
			}
		}

		/// <summary>
		/// Initialize method.
		/// </summary>
		public void Initialize()
		{
			RowHeadersVisible = false;
			ColumnHeadersVisible = false;
			CaptionVisible = false;
			ReadOnly = true;
		}

		/// <summary>
		/// Mono's DataGrid raises no DoubleClick and keeps Return for itself: a second single
		/// click in time, and Return, are raised here as the DoubleClick and KeyDown that the
		/// designer form handles.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Clicks == 1 && Environment.TickCount - _lastClick < SystemInformation.DoubleClickTime)
			{
				OnDoubleClick(EventArgs.Empty);
			}
			_lastClick = Environment.TickCount;
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Return)
			{
				OnKeyDown(new KeyEventArgs(keyData));
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Mono's DataGrid.OnLeave raises Leave, then ends the edit of its list manager, which a
		/// grid bound to no data (0 rows or 0 columns) lacks.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			try
			{
				base.OnLeave(e);
			}
			catch (NullReferenceException) when (DataSource == null)
			{
			}
		}

		public void AddControl(Control control)
		{
			_controls.Add(control);
			control.Leave += new EventHandler(ResetJustFocused);
		}

		public void ResetJustFocused(object sender, EventArgs e)
		{
			_justFocused = false;
		}
		private void FocusLostAction(object sender, EventArgs e)
		{
			_justFocused = false;
			foreach(Control control in _controls)
			{
				// Mono raises Leave before the control that takes the focus reports Focused, but it
				// is already the container's ActiveControl then.
				if(control.Focused || control == GetContainerControl().ActiveControl)
				{
					_justFocused = true;
				}
			}
		}
	}

	/// <summary>
	/// DataGridTextBoxColumnを上書きし、セルの色を指定できるようにしたcolumn
	/// </summary>
	internal class RichDataGridTextBoxColumn : DataGridTextBoxColumn
	{
		private Color _CellBackColor;
		private Color _CellForeColor;

		public RichDataGridTextBoxColumn()
		{
		}

		/// <summary>
		/// Gets or sets the cells' background color.
		/// </summary>
		public Color CellBackColor
		{
			get 
			{
				return _CellBackColor;
			}
			set
			{
				_CellBackColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the cells' foreground color.
		/// </summary>
		public Color CellForeColor
		{
			get 
			{
				return _CellForeColor;
			}
			set
			{
				_CellForeColor = value;
			}
		}

		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
		{
			GetColumnValueAtRow(source, rowNum);
			
			using (foreBrush = new SolidBrush(this._CellForeColor))
			using (backBrush = new SolidBrush(this._CellBackColor))
			{
				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			}
		}
	}
}

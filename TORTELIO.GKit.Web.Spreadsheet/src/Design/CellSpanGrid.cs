/*
 * Keeps a merge model beside the numbered DesignGrid for designing rectangular cell spans.
 * RightSpan, BottomSpan and CancelSpan change only the span sizes of a top-left anchor cell.
 * RefreshSpanInfo must run after them to mark which anchor covers each cell and to renumber IDs,
 * because RealCell, the overlap checks and DrawText read those marks.
 */
using System.Web.UI;
using System.Windows.Forms;


namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	/// <summary>
	/// セルを拡張するために変更したもの。
	/// </summary>
	internal class CellSpanGrid : DesignGrid
	{
		/// <summary>
		/// One design cell. A cell with a span above 1 is the top-left anchor of that span, and
		/// VirtualRow and VirtualColumn of -1 mean no span covers it.
		/// </summary>
		internal class Cell
		{
			//親の参照する行
			private int _virtualRow;
			//親の参照する列
			private int _virtualColumn;
			//結合している行数
			private int _rowSpan;
			//結合している列数
			private int _columnSpan;
			//CellのID
			private int _id;

			public Cell()
			{
				_virtualRow = -1;
				_virtualColumn = -1;
				_rowSpan = 1;
				_columnSpan = 1;
				_id = -1;
			}

			/// <summary>
			/// 参照している Cell の 行 。
			/// </summary>
			public int VirtualRow 
			{
				get 
				{
					return _virtualRow;
				}
				set
				{
					_virtualRow = value;
				}
			}

			/// <summary>
			/// 参照している Cell の 列 。
			/// </summary>
			public int VirtualColumn
			{
				get
				{
					return _virtualColumn;
				}
				set
				{
					_virtualColumn = value;
				}
			}

			/// <summary>
			/// 結合している情報。0としないのは、NumericUpDownのことを考えて。
			/// </summary>
			public int RowSpan
			{
				get 
				{
					return _rowSpan;
				}
				set
				{
					_rowSpan = value;
				}
			}
			/// <summary>
			/// 結合している情報。0としないのは、NumericUpDownのことを考えて。
			/// </summary>
			public int ColumnSpan
			{
				get 
				{
					return _columnSpan;
				}
				set
				{
					_columnSpan = value;
				}
			}

			/// <summary>
			/// IDの値。
			/// </summary>
			public int ID
			{
				get
				{
					return _id;
				}
				set
				{
					_id = value;
				}
			}
		}

		/// <summary>
		/// Indexed [row, column] like the base grid's rows; null until CreateCells runs.
		/// </summary>
		private Cell[,] _cells; 

		public CellSpanGrid() : base()
		{
		}

		public Cell[,] Cells
		{
			get 
			{
				return _cells;
			}
		}

		/// <summary>
		/// 現在カーソルのあたっている実セルの場所
		/// </summary>
		public DataGridCell RealCell
		{
			get 
			{
				// CurrentCellがraiseするかもしれないのでいったん変数に避ける
				DataGridCell dg = this.CurrentCell;
				int i = dg.RowNumber;
				int j = CurrentCell.ColumnNumber;

				// Every covered cell, the anchor itself included, points at the anchor, so any
				// cursor position inside a span resolves to its top-left cell.
				if (_cells[i,j].VirtualRow == -1 && _cells[i,j].VirtualColumn == -1)
				{
					return new DataGridCell(i,j);
				}
				else
				{
					return new DataGridCell(_cells[i,j].VirtualRow, _cells[i,j].VirtualColumn);
				}
			}
		}

		public void CreateCells(int row, int col)
		{
			base.CreateCells(row, col);
			_cells = new Cell[RowCount, ColumnCount];
			for (int i = 0; i < RowCount; i++)
			{
				for (int j = 0; j < ColumnCount; j++)
				{
					_cells[i,j] = new Cell();
				}
			}		
		}

		public SpanError RightSpan(int row, int col)
		{
			int count = Cells[row,col].ColumnSpan; 
			// 項目行列があるか
			if (col + count == HeaderColumn || col + count == HeaderColumn + FixedColumn)
			{
				return SpanError.BorderError;
			}
			// 格子の範囲を出ていないか
			if ( col + count == ColumnCount)
			{
				return SpanError.DivideError;
			}
			// 隣のCellがすでに結合されていないか
			for (int i = row; i < row + Cells[row,col].RowSpan ; i++)
			{
				// Relies on the marks from the last RefreshSpanInfo, so a cell covered by any span
				// refuses the growth.
				if(Cells[i,col+count].VirtualRow != -1)
					return SpanError.OverlapError;
			}
			Cells[row,col].ColumnSpan++;
			return SpanError.Success;
		}

		public SpanError BottomSpan(int row, int col)
		{
			int count = Cells[row, col].RowSpan; 

			// Rows have no header or fixed zones, so only the bottom edge stops growth.
			if ( row + count == RowCount )
			{
				return SpanError.DivideError;
			}

			for(int i = col; i < col + Cells[row,col].ColumnSpan ; i++)
			{
				if(Cells[row + count,i].VirtualRow != -1)
					return SpanError.OverlapError;
			}
			Cells[row,col].RowSpan++;
			return SpanError.Success;
		}

		public bool CancelSpan(int row, int col)
		{
			// 結合を戻すことができるか
			if(Cells[row,col].RowSpan >= 2 || Cells[row,col].ColumnSpan >= 2)
			{
				Cells[row,col].RowSpan = 1;
				Cells[row,col].ColumnSpan = 1;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// VirtualRow, VirtualColumnを更新
		/// </summary>
		public bool RefreshSpanInfo()
		{
			// VirtualRow, VirtualColumnをすべて初期化
			for (int i = 0; i < RowCount; i++)
			{
				for(int j = 0; j < ColumnCount; j++)
				{
					Cells[i,j].VirtualColumn = -1;
					Cells[i,j].VirtualRow = -1;
				}
			}

			// VirtualRow, VirtualColumnを追加
			for (int i = 0; i < RowCount; i++)
			{
				for(int j = 0; j < ColumnCount; j++)
				{
					int row = _cells[i,j].RowSpan;
					int col = _cells[i,j].ColumnSpan;

					if(row >= 2 || col >= 2)
					{
						for(int k = i; k < i + row ; k++)
						{
							for(int l = j; l < j + col; l++)
							{
								if(k >= RowCount || l >= ColumnCount)
									return false;

								// A cell already claimed by an earlier anchor in row-major order
								// means two spans overlap. Returning here leaves the marks made so
								// far in place and does not renumber the IDs.
								if(_cells[k,l].VirtualRow != -1 || _cells[k,l].VirtualColumn != -1)
								{
									return false;
								}
								_cells[k,l].VirtualRow = i;
								_cells[k,l].VirtualColumn = j;
							}
						}
					}
				}
			}
			int c = 0;
			for (int i = 0; i < RowCount; i++)
			{
				for(int j = 0; j < ColumnCount; j++)
				{
					// IDs are row-major positions, ID = i * ColumnCount + j, so with 3 columns
					// cell (1,2) gets 5. Covered cells are numbered too.
					_cells[i,j].ID = c;
					c++;
				}
			}
			return true;
		}

		public void DrawText()
		{
			for(int i=0;i<RowCount;i++)
			{
				for(int j=0;j<ColumnCount;j++)
				{
					Cell c=_cells[i,j];

					if(c.VirtualRow==-1 && c.VirtualColumn==-1)
					{
						Rows[i][j]=_cells[i,j].ID.ToString();
					}else{
						int x=_cells[i,j].VirtualRow;
						int y=_cells[i,j].VirtualColumn;
						// Covered cells show their anchor's ID, so a merged area reads as one
						// number.
						Rows[i][j]=_cells[x,y].ID.ToString();
					}
				}
			}
			// Mono's DataGrid does not repaint when the rows change.
			Invalidate();
		}
	}
}

/*
 * Builds the HTML table cells for the spreadsheet's record area, plus the delimited cell-type and
 * record-config strings that are emitted alongside them. CreateRecordCell styles each cell by
 * layering settings in a fixed order, each later layer overriding the one before: control-wide
 * values, then the template row, then the template cell. It then tags the cell with attributes for
 * its column, template row, record, region and tab neighbours. CreateRecordConfig walks every
 * template row and column in row-major order. As it goes, it consumes the index lists from
 * GetHeaderConfigColIndex and GetRecordConfigColIndex in that same order, so each list must hold
 * exactly one entry per cell of its region. The GetRecordCell* helpers choose a per-record value
 * from an array first, then from a per-record item, then from the cell's own default.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing;
using System.Xml.XPath;
using System.IO;


namespace TORTELIO.GKit.Web.Spreadsheet {
	public sealed partial class GKitSpread : WebControl, IPostBackEventHandler {

		#region GenerateRecord
		/// <summary>
		/// Here count selects the template row in Record.Rows, while row is the record index used
		/// for per-record items and even/odd colouring. For example, count 1, col 2, row 5 yields
		/// ID "&lt;ID&gt;_Cell_1_2_5" and uses the odd-row colour chain.
		/// </summary>
		private TableCell CreateRecordCell(int row, int col, TableRow tr, int count) {
			TableCell tc = new TableCell();

			string key = string.Empty;

			string val = string.Empty;
            // Both the cell and its row are read from the same template row, count, so row-level
            // settings can be applied first and then overridden by cell-level ones.
            RecordCell cell = Record.Rows[count].Cells[col];
            RecordRow rr = Record.Rows[count];

            #region Cell SpanFormat
            // A span of zero or less falls back to the default constant; otherwise the formatted
            // span value is rendered, not the raw RowSpan or ColumnSpan.
            if (cell.RowSpan <= 0) {
                tc.RowSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.ROW_SPAN;
            } else {
                tc.RowSpan = cell.RowSpanFormat;
            }

            if (cell.ColumnSpan <= 0) {
                tc.ColumnSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.COLUMN_SPAN;
            } else {
                tc.ColumnSpan = cell.ColumnSpanFormat;
            }
            #endregion

            #region set border
            // Control-wide border settings come first so that the row and cell blocks below can
            // override them; a negative or empty width is treated as unset.
            if (CellBorderWidth.IsEmpty || (CellBorderWidth.Value < 0.0)) {
                tc.BorderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_WIDTH;
            } else {
                tc.BorderWidth = CellBorderWidth;
            }

            if (CellBorderColor.IsEmpty) {
                tc.BorderColor = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_COLOR;
            } else {
                tc.BorderColor = CellBorderColor;
            }

            // NotSet leaves the TableCell's own default style in place rather than writing an
            // explicit style.
            if(this.CellBorderStyle != BorderStyle.NotSet) 
                tc.BorderStyle = CellBorderStyle;
            #endregion

            #region SetByRow

            // Each row-level property is applied only when set, and an unset property keeps the
            // control-wide value chosen above.
            if (rr.BorderStyle != BorderStyle.NotSet) {
                tc.BorderStyle = rr.BorderStyle;
            }

            if (rr.BorderTopStyle != BorderStyle.NotSet) {
                // Per-side values are written as inline CSS using the lowercased enum name, so
                // BorderStyle.Dashed becomes "dashed".
                tc.Style["border-top-style"] = rr.BorderTopStyle.ToString().ToLower();
            }

            if (rr.BorderBottomStyle != BorderStyle.NotSet) {
                tc.Style["border-bottom-style"] = rr.BorderBottomStyle.ToString().ToLower();
            }

            if (rr.BorderLeftStyle != BorderStyle.NotSet) {
                tc.Style["border-left-style"] = rr.BorderLeftStyle.ToString().ToLower();
            }

            if (rr.BorderRightStyle != BorderStyle.NotSet) {
                tc.Style["border-right-style"] = rr.BorderRightStyle.ToString().ToLower();
            }
            // Colours for single sides go through GetColor, so they are written as HTML colour
            // strings rather than Color objects.
            if (rr.BorderColor != Color.Empty) {
                tc.BorderColor = rr.BorderColor;
            }

            if (rr.BorderTopColor != Color.Empty) {
                tc.Style["border-top-color"] = this.GetColor(
                                    rr.BorderTopColor);
            }

            if (rr.BorderBottomColor != Color.Empty) {
                tc.Style["border-bottom-color"] = this.GetColor(
                                                rr.BorderBottomColor);
            }

            if (rr.BorderLeftColor != Color.Empty) {
                tc.Style["border-left-color"] = this.GetColor(
                                                rr.BorderLeftColor);
            }

            if (rr.BorderRightColor != Color.Empty) {
                tc.Style["border-right-color"] = this.GetColor(
                                         rr.BorderRightColor);
            }

            if (rr.BorderWidth != Unit.Empty) {
                tc.BorderWidth = rr.BorderWidth;
            }

            if (rr.BorderTopWidth != Unit.Empty) {
                tc.Style["border-top-width"] = rr.BorderTopWidth.ToString().ToLower();
            }

            if (rr.BorderBottomWidth != Unit.Empty) {
                tc.Style["border-bottom-width"] = rr.BorderBottomWidth.ToString().ToLower();
            }

            if (rr.BorderLeftWidth != Unit.Empty) {
                tc.Style["border-left-width"] = rr.BorderLeftWidth.ToString().ToLower();
            }

            if (rr.BorderRightWidth != Unit.Empty) {
                tc.Style["border-right-width"] = rr.BorderRightWidth.ToString().ToLower();
            }

            #endregion

            #region SetByCell
            // The cell block runs last, so any property set on the cell wins over both the row and
            // the control; a cell-level "border-top-style", for instance, overwrites the row's
            // entry under the same key.
            if (cell.BorderStyle != BorderStyle.NotSet) {
                tc.BorderStyle = cell.BorderStyle;
            }

            if (cell.BorderTopStyle != BorderStyle.NotSet) {
                tc.Style["border-top-style"] = cell.BorderTopStyle.ToString().
                                                                ToLower();
            }

            if (cell.BorderBottomStyle != BorderStyle.NotSet) {
                tc.Style["border-bottom-style"] = cell.BorderBottomStyle.ToString().
                                                                ToLower();
            }

            if (cell.BorderLeftStyle != BorderStyle.NotSet) {
                tc.Style["border-left-style"] = cell.BorderLeftStyle.ToString().ToLower();
            }

            if (cell.BorderRightStyle != BorderStyle.NotSet) {
                tc.Style["border-right-style"] = cell.BorderRightStyle.ToString().
                                                        ToLower();
            }

            if (cell.BorderColor != Color.Empty) {
                tc.BorderColor = cell.BorderColor;
            }

            if (cell.BorderTopColor != Color.Empty) {
                tc.Style["border-top-color"] = this.GetColor(cell.BorderTopColor);
            }

            if (cell.BorderBottomColor != Color.Empty) {
                tc.Style["border-bottom-color"] = this.GetColor(cell.BorderBottomColor);
            }

            if (cell.BorderLeftColor != Color.Empty) {
                tc.Style["border-left-color"] = this.GetColor(cell.BorderLeftColor);
            }

            if (cell.BorderRightColor != Color.Empty) {
                tc.Style["border-right-color"] = this.GetColor(cell.BorderRightColor);
            }

            if (cell.BorderWidth != Unit.Empty) {
                tc.BorderWidth = cell.BorderWidth;
            }

            if (cell.BorderTopWidth != Unit.Empty) {
                tc.Style["border-top-width"] = cell.BorderTopWidth.ToString().ToLower();
            }

            if (cell.BorderBottomWidth != Unit.Empty) {
                tc.Style["border-bottom-width"] = cell.BorderBottomWidth.ToString().ToLower();
            }

            if (cell.BorderLeftWidth != Unit.Empty) {
                tc.Style["border-left-width"] = cell.BorderLeftWidth.ToString().ToLower();
            }

            if (cell.BorderRightWidth != Unit.Empty) {
                tc.Style["border-right-width"] = cell.BorderRightWidth.ToString().ToLower();
            }

            #endregion SetByCell

            #region BackGroundColor

            // Even records (0, 2, 4, …) use the Even colours and odd records use the Odd colours.
            // In each branch, the first non-empty source in order wins: the cell's per-record
            // colour, the cell item, the cell's even/odd colour, the cell colour, the row's
            // per-record colour, the row item, the control's even/odd colour, the rendered
            // TableRow, and finally White.
            if ((row % 2) == 0) {
                // The Items chains check Items.Count > row before indexing, so a record with no
                // item entry falls through to the next source.
                if (cell.BackColorItems[row] is Color)
                    tc.BackColor = (Color)cell.BackColorItems[row];
                else if (cell.Items.Count > row && !cell.Items[row].BackColor.IsEmpty)
                    tc.BackColor = cell.Items[row].BackColor;
                else if (!cell.EvenBackColor.IsEmpty)
                    tc.BackColor = cell.EvenBackColor;
                else if (!cell.BackColor.IsEmpty) 
                    tc.BackColor = cell.BackColor;
                else if (this.Record.Rows[count].BackColorItems[row] is Color)
                    tc.BackColor = (Color)this.Record.Rows[count].BackColorItems[row];
                else if (this.Record.Rows[count].Items.Count > row && !this.Record.Rows[count].Items[row].BackColor.IsEmpty)
                    tc.BackColor = this.Record.Rows[count].Items[row].BackColor;
                else if (!this._evenRowColor.IsEmpty) 
                    tc.BackColor = this._evenRowColor;
                else if (!tr.BackColor.IsEmpty)
                    tc.BackColor = tr.BackColor;
                else 
                    tc.BackColor = Color.White;
            } else {
                // This mirrors the even branch, with OddBackColor and _oddRowColor in place of
                // their Even counterparts. For example, record 3 with no cell or row colours set
                // and _oddRowColor set gets _oddRowColor.
                if (cell.BackColorItems[row] is Color)
                    tc.BackColor = (Color)cell.BackColorItems[row];
                else if (cell.Items.Count > row && !cell.Items[row].BackColor.IsEmpty)
                    tc.BackColor = cell.Items[row].BackColor;
                else if (!cell.OddBackColor.IsEmpty) 
                    tc.BackColor = cell.OddBackColor;
                else if (!cell.BackColor.IsEmpty) 
                    tc.BackColor = cell.BackColor;
                else if (this.Record.Rows[count].BackColorItems[row] is Color)
                    tc.BackColor = (Color)this.Record.Rows[count].BackColorItems[row];
                else if (this.Record.Rows[count].Items.Count > row && !this.Record.Rows[count].Items[row].BackColor.IsEmpty)
                    tc.BackColor = this.Record.Rows[count].Items[row].BackColor;
                else if (!this._oddRowColor.IsEmpty) 
                    tc.BackColor = this._oddRowColor;
                else if (!tr.BackColor.IsEmpty)
                    tc.BackColor = tr.BackColor;
                else
                    tc.BackColor = Color.White;
            }

            // The resolved background is also exposed as an HTML colour string in an attribute;
            // Color.FromArgb(255, 0, 0), for example, gives "#FF0000".
            tc.Attributes["backColor"] = this.GetColor(tc.BackColor);
            #endregion

            #region celltype
            // Button cells are pinned to the top and drop-down cells to the middle, and both keep
            // the TableCell's default horizontal alignment. Every other type inherits both
            // alignments from the TableRow unless the cell sets its own.
            switch (cell.Type) {
                case CellType.Button :
                    tc.VerticalAlign = VerticalAlign.Top;                    
                    break;
                case CellType.DropDownList :
                    tc.VerticalAlign = VerticalAlign.Middle;                    
                    break;
                default :
                    if (cell.HorizontalAlign == HorizontalAlign.NotSet)
                        tc.HorizontalAlign = tr.HorizontalAlign;
                    else
                        tc.HorizontalAlign = cell.HorizontalAlign;

                    if (cell.VerticalAlign == VerticalAlign.NotSet)
                        tc.VerticalAlign = tr.VerticalAlign;
                    else
                        tc.VerticalAlign = cell.VerticalAlign;
                    break;
            }
            #endregion

            #region text

            // The template cell's Text is rendered as is; per-record text is resolved separately
            // by GetRecordCellText.
            tc.Text = cell.Text;

            // Foreground colour falls through the cell item for this record, the cell, the row
            // item, the row, and finally the control's ForeColor.
            if (cell.Items.Count > row && !cell.Items[row].ForeColor.IsEmpty)
                tc.ForeColor = cell.Items[row].ForeColor;
            else if (!cell.ForeColor.IsEmpty)
                tc.ForeColor = cell.ForeColor;
            else if (this.Record.Rows[count].Items.Count > row && !this.Record.Rows[count].Items[row].ForeColor.IsEmpty)
                tc.ForeColor = this.Record.Rows[count].Items[row].ForeColor;
            else if (!this.Record.Rows[count].ForeColor.IsEmpty)
                tc.ForeColor = this.Record.Rows[count].ForeColor;
            else
                tc.ForeColor = this.ForeColor;

            // tc.Font is the target here, so the font settings merged from control, row and cell
            // are written straight onto the new cell.
            this.CompareFont(this.Font, this.Record.Rows[count].Font, cell.Font, tc.Font);
            #endregion

            // These attributes record the column, the template row (count) and the record index
            // (row), which is the same triple that forms the cell ID below.
            tc.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.COLUMN_NAME] = col.ToString();
            tc.Attributes["row"] = count.ToString();
            tc.Attributes["rec"] = row.ToString();
		
            //Is virtual
            if(cell.IsVirtualCell()) {
                // A virtual cell is still created and returned, so positions stay aligned; it is
                // only hidden from rendering.
                tc.Visible = false;
            }


			// The free-form style string is parsed into key/value pairs. Trailing semicolons are
			// stripped first so that Split does not produce an empty last declaration.
			if (cell.Style != null && !(String.Empty.Equals(cell.Style.Trim()))) {
				string stylestr = cell.Style.Trim();
				// This loop removes every trailing semicolon, so "color:red;;" becomes
				// "color:red".
				while (stylestr.EndsWith(";")) {
					stylestr = stylestr.Substring(0, stylestr.Length - 1);
				}
                string[] styles = stylestr.Split(';');

                try {
                    for (int i = 0; i < styles.Length; i++) {
                        key = styles[i].Split(':')[0];
                        // Splitting with a limit of 2 keeps any further colons in the value, so
                        // "background:url(a:b)" gives key "background" and value "url(a:b)".
                        val = styles[i].Split(new char[] { ':' }, 2)[1];
                        tc.Style.Add(key, val);
                    }
                } catch (Exception) {                    
                    // A declaration with no colon makes index [1] throw. The whole raw style
                    // string is then added as a single key with an empty value, and pairs added
                    // before the failure stay in place.
                    tc.Style.Add(cell.Style, "");
				}
            }

            if (cell.CssClass != null && cell.CssClass != String.Empty) {
                tc.Attributes["class"] = cell.CssClass;
            }

            // Columns before HeaderColumn + FixedColumn are tagged "5" and all later columns "6".
            // CreateRecordConfig splits its regions at the same boundary using _headerCol +
            // _fixCol.
            if (col < this.HeaderColumn + this.FixedColumn) {
                tc.Attributes["position"] = "5";
            } else {
                tc.Attributes["position"] = "6";
            }

            // The tab lookup tables are indexed by template row, column and record, in that order;
            // a null entry means no attribute is written.
            if (this._tabNext[count, col, row] != null) {
                tc.Attributes["tabNext"] = this._tabNext[count, col, row];
            }

            if (_tabPrevious[count, col, row] != null) {
                tc.Attributes["tabPrevious"] = _tabPrevious[count, col, row];
            }

			// The ID combines template row, column and record so that it is unique per rendered
			// cell across all records.
			tc.ID = this.ID + "_Cell_" + count + "_" + col + "_" + row;

            // This is the enum name as text, which matches the values that CreateCellType emits.
            tc.Attributes["cellType"] = cell.Type.ToString();            

			return tc;
		}

        /// <summary>
        /// 指定列より前にある、先頭行の仮想セルの数を取得します
        /// </summary>
        /// <param name="colIndex">列のインデックス</param>
        /// <param name="headerCount">ヘッダ列の数</param>
        /// <returns>指定列より前にある先頭行の仮想セルの数</returns>
        private int GetFirstRowVirtualCellCount(int colIndex, int headerCount) {
            // Only columns from headerCount up to colIndex - 1 in template row 0 are summed, and
            // each contributes its span minus one. For example, spans 1, 3, 1 in that range give
            // 2.
            int count = 0;
            int currCount = 0;
            for (int i = headerCount; i <= colIndex - 1; ++i) {
                // ColumnSpanFormat is read rather than the raw span, matching what
                // CreateRecordCell renders.
                currCount = Record.Rows[0].Cells[i].ColumnSpanFormat;
                if (currCount > 1) {
                    count += (currCount - 1);
                }
            }
            return count;
        }

        /// <summary>
        /// 明細行の固定列のインデックスを返します
        /// </summary>
        /// <returns>明細行の固定列のインデックス</returns>
        private string GetRecordConfigColIndex() {
            // One index is produced per template row per non-header column, in row-major order,
            // and each is followed by a comma. The trailing comma leaves an empty last element
            // after Split, which CreateRecordConfig never reads because it reads exactly one entry
            // per cell.
            StringBuilder colStr = new StringBuilder();
            RecordCell cell;

            int subColNum = 0;
            int currColIndex = 0;
            int firstRowVirtualCellCount = 0;
            int preColIndex = 0;
            int headerCount = _headerCol + _fixCol;
            // subColNum and preColIndex restart for each template row, because horizontal shifts
            // only apply within a row.
            for (int rowIndex = 0; rowIndex < Record.Rows.Count; ++rowIndex) {
                subColNum = 0;
                preColIndex = 0;
                for (int colIndex = headerCount; colIndex < Columns.Count; ++colIndex) {
                    cell = Record.Rows[rowIndex].Cells[colIndex];
                    // Cells with both Left and Top above 1 take the index stored in preColIndex by
                    // an earlier Top-only cell in this row; if there was none, they take 0.
                    if (cell.Left > 1 && cell.Top > 1) {
                        ++subColNum;
                        currColIndex = preColIndex; 
                    } else if (cell.Left > 1) {
                        // Each cell with Left above 1 increases the shift for itself and every
                        // later cell in the row. For example, with Left values 1, 2, 1 starting at
                        // headerCount 0, the indexes are 0, 0, 1.
                        subColNum += 1;
                        currColIndex = colIndex - subColNum;
                    } else if (cell.Top > 1) {
                        // For cells with only Top above 1, the index is derived from the spans in
                        // template row 0, since the covering cell lies in a row above.
                        firstRowVirtualCellCount = GetFirstRowVirtualCellCount(colIndex, headerCount);
                        subColNum += 1;
                        currColIndex = colIndex - firstRowVirtualCellCount;
                        // This scans this row and the Top - 1 rows above it, so it assumes Top - 1
                        // does not exceed rowIndex. Any of those rows spanning more than one
                        // column at this position makes later Left-and-Top cells reuse this index.
                        for (int i = 0; i < cell.Top; ++i) {
                            if (this.Record.Rows[rowIndex - i].Cells[colIndex].ColumnSpanFormat > 1) {                               
                                preColIndex = currColIndex;
                            }
                        }
                    } else {
                        // For an ordinary cell, the index is its column position minus the number
                        // of horizontally covered cells seen so far in this row.
                        currColIndex = colIndex - subColNum;
                    }

                    // The index is made relative to the first non-header column, so the first
                    // record column writes 0.
                    colStr.Append(currColIndex - headerCount);
                    colStr.Append(ConstUtility.Punctuation.COMMA);
                }
            }

            return colStr.ToString();
        }

        /// <summary>
        /// ヘッダ行の固定列のインデックスを返します
        /// </summary>
        /// <returns>ヘッダ行の固定列のインデックス</returns>
        private string GetHeaderConfigColIndex() {
            // This mirrors GetRecordConfigColIndex but covers only columns 0 to headerCount - 1,
            // and it writes 1-based indexes.
            StringBuilder colStr = new StringBuilder();
            RecordCell cell;

            int subColNum = 0;
            int currColIndex = 0;
            int firstRowVirtualCellCount = 0;
            int preColIndex = 0;
            int headerCount = _headerCol + _fixCol;
            for (int rowIndex = 0; rowIndex < Record.Rows.Count; ++rowIndex) {
                subColNum = 0;
                preColIndex = 0;
                // Because the loop starts at column 0, the header region uses the full column
                // position without subtracting headerCount.
                for (int colIndex = 0; colIndex < headerCount; ++colIndex) {
                    cell = Record.Rows[rowIndex].Cells[colIndex];
                    if (cell.Left > 1 && cell.Top > 1) {
                        ++subColNum;
                        currColIndex = preColIndex; 
                    } else if (cell.Left > 1) {
                        subColNum += 1;
                        currColIndex = colIndex - subColNum;
                    } else if (cell.Top > 1) {
                        // Passing 0 as the start counts spans in row 0 from the very first column.
                        firstRowVirtualCellCount = GetFirstRowVirtualCellCount(colIndex, 0);
                        subColNum += 1;
                        currColIndex = colIndex - firstRowVirtualCellCount;
                        for (int i = 0; i < cell.Top; ++i) {
                            if (this.Record.Rows[rowIndex - i].Cells[colIndex].ColumnSpanFormat > 1) {                               
                                preColIndex = currColIndex;
                            }
                        }
                    } else {
                        currColIndex = colIndex - subColNum;
                    }

                    // Header indexes are written 1-based; with headerCount 2 and no spans, each
                    // row contributes "1,2,".
                    colStr.Append(currColIndex + 1);
                    colStr.Append(ConstUtility.Punctuation.COMMA);
                }
            }

            return colStr.ToString();
        }

		private string CreateCellType() {
			// Within a row, cell types are comma-separated; rows are separated by VBAR, and none
			// follows the last row.
			StringBuilder returnData = new StringBuilder();
			RecordCell cell;

			for (int i = 0; i < this.Record.Rows.Count; i++) {
				for (int j = 0; j < Columns.Count; j++) {
					cell = this.Record.Rows[i].Cells[j];

                    // A virtual cell contributes only its separator, which leaves an empty field.
                    // With three columns where the middle one is virtual, the row reads
                    // "Text,,Button".
                    if (cell.IsVirtualCell()) {                        
                        returnData.Append(j == (Columns.Count - 1) ? string.Empty : ConstUtility.Punctuation.COMMA);
					} else if (j == (Columns.Count - 1)) {
                        returnData.Append(cell.Type);
					} else {
                        returnData.Append(cell.Type + ConstUtility.Punctuation.COMMA);
					}
				}

                // Adding the separator only between rows keeps the result free of a trailing VBAR.
                if (i != Record.Rows.Count - 1) {
				    returnData.Append(ConstUtility.Punctuation.VBAR);
				}
			}

			return returnData.ToString();
		}

		/// <summary>
		/// This overload writes one hidden input per template cell, named
		/// "&lt;ID&gt;_CellType_&lt;row&gt;_&lt;col&gt;", and virtual cells carry the fixed marker
		/// string instead of a type.
		/// </summary>
		private void CreateCellType(TextWriter output) {
			RecordCell cell;

            string valueType;
			for (int i = 0; i < this.Record.Rows.Count; i++) {
				for (int j = 0; j < Columns.Count; j++) {
					cell = this.Record.Rows[i].Cells[j];
						
					if(cell.IsVirtualCell()) {
                        valueType = "Vertual";
					} else {
                        valueType = cell.Type.ToString();
                    }

                    // The value is written without HTML encoding; it is either an enum name or the
                    // fixed marker.
                    output.Write("<input type=\'hidden\' name=\'" + this.ID + "_CellType_" + i + "_" + j + "\' value=\'" + valueType + "\' >");
				}
			}
		}

		private string GetRecordCellText(RecordCell cell, int recordIndex) {
            // Text precedence is: the text array entry for this record if it is non-null, then the
            // item's non-empty text, then the cell's Text. The result is never null.
            if (cell.GetTextArray() != null && cell.GetTextArray().Length > recordIndex &&
				cell.GetTextArray()[recordIndex] != null) {
                return cell.GetTextArray()[recordIndex];
			} else if(cell.Items.Count > recordIndex && cell.Items[recordIndex].Text != null && cell.Items[recordIndex].Text != string.Empty) {
				return cell.Items[recordIndex].Text;
			} else if(cell.Text != null) {
                return cell.Text;
            } else {
				return string.Empty;
			}
		}

        private bool GetRecordCellCheck(RecordCell cell, int recordIndex) {
            // The check array wins whenever it covers this record. An item's Check is used only
            // when it is true, so an item that is false falls through to cell.Check.
            if (cell.GetCheckArray() != null && cell.GetCheckArray().Length > recordIndex) {
                return cell.GetCheckArray()[recordIndex];
            } else if (cell.Items.Count > recordIndex && cell.Items[recordIndex].Check) {
                return cell.Items[recordIndex].Check;
            } else {
                return cell.Check;
            }
        }

        /// <summary>
        /// A negative array entry or an item Select of -1 counts as unset, and the lookup falls
        /// back to cell.Select.
        /// </summary>
        private int GetRecordCellSelect(RecordCell cell, int recordIndex) {
            if (cell.GetSelectArray() != null && cell.GetSelectArray().Length > recordIndex &&
                cell.GetSelectArray()[recordIndex] >= 0) {
                return cell.GetSelectArray()[recordIndex];
            } else if (cell.Items.Count > recordIndex && cell.Items[recordIndex].Select != -1) {
                return cell.Items[recordIndex].Select;
            } else {
                return cell.Select;
            }
        }

        /// <summary>
        /// Explicit ListItems take precedence. Otherwise the resolved text is split on commas, so
        /// "A,B,C" gives three entries.
        /// </summary>
        private string[] GetRecordCellListItems(RecordCell cell, int recordIndex) {
            if (cell.ListItems != null && cell.ListItems.Length != 0) {
                return cell.ListItems;
            } else {
                string cellText = GetRecordCellText(cell, recordIndex);

                if (cellText != null && cellText != string.Empty) {
                    return cellText.Split(ConstUtility.Punctuation.COMMA_CHAR);
                }
            }

            // The result is never an empty array; with no list and no text, a single empty string
            // is returned.
            return new string[] { "" };
        }

        /// <summary>
        /// URL precedence is: the array entry if non-null, then the per-record NavigateUrlItems
        /// entry, then the item's non-empty URL, then the cell's NavigateUrl, and finally an empty
        /// string.
        /// </summary>
        private string GetRecordCellNavigateUrl(RecordCell cell, int recordIndex) {
            string value = string.Empty;
            if (cell.GetNavigateUrlArray() != null && cell.GetNavigateUrlArray().Length > recordIndex &&
                cell.GetNavigateUrlArray()[recordIndex] != null) {
                return cell.GetNavigateUrlArray()[recordIndex];
            } else if (cell.NavigateUrlItems.Count > recordIndex && cell.NavigateUrlItems[recordIndex] != null) {
                value = cell.NavigateUrlItems[recordIndex].ToString();
                return value;
            } else if (cell.Items.Count > recordIndex && cell.Items[recordIndex].NavigateUrl != null && cell.Items[recordIndex].NavigateUrl != string.Empty) {
                value = cell.Items[recordIndex].NavigateUrl;
                return value;
            } else if (cell.NavigateUrl != null) {
                return cell.NavigateUrl;
            } else {
                return string.Empty;
            }
        }

        /// <summary>
        /// The enabled state comes from the array first, then from any item for this record, then
        /// from the cell.
        /// </summary>
        private bool GetRecordCellButtonEnabled(RecordCell cell, int recordIndex) {
            if (cell.GetButtonEnabledArray() != null && cell.GetButtonEnabledArray().Length > recordIndex) {
                return cell.GetButtonEnabledArray()[recordIndex];
            } else if (cell.Items.Count > recordIndex) {
                // Unlike the check lookup, an item's Enabled value is returned whether it is true
                // or false.
                return cell.Items[recordIndex].Enabled;
            } else {
                return cell.Enabled;
            }
        }

        /// <summary>
		/// 格納コンフィグを作成する
		/// </summary>
		/// <returns>Strings</returns>
		private string CreateRecordConfig() {
			// Each cell becomes a comma-separated record ending in the cell separator, and the
			// final separator is trimmed before returning.
			string returnVal;

			// Both lists are consumed with running indexes in the same row-major order as the
			// loops below, so their lengths must match the counts of header and record cells.
			string[] colRecordIndex = this.GetRecordConfigColIndex().Split(ConstUtility.Punctuation.COMMA_CHAR);

			string[] colHeaderIndex = (this.GetHeaderConfigColIndex()).Split(ConstUtility.Punctuation.COMMA_CHAR);

			int colHeaderArrayIndex = 0;

			int colRecordArrayIndex = 0;

			StringBuilder recordconfig = new StringBuilder();
			returnVal = string.Empty;

            // isTabNext0 is set after each template row, so the first cell of the next row can
            // rewrite the previous row's terminator.
            int isTabNext0 = 0;
            for (int i = 0; i < this.Record.Rows.Count; i++) {
                for (int j = 0; j < this.Columns.Count; j++) {                    
                    if (i != 0 && isTabNext0 != 0) {
						// Any '|' in the last two characters becomes '+', which marks the end of a
						// template row differently from the end of a cell. Consumers therefore see
						// '+' between rows and '|' between cells.
						recordconfig.Replace('|', '+', recordconfig.Length - 2, 2);   
                        isTabNext0 = 0;
					}
				
					// Header and fixed columns are tagged "3" and take their index from the header
					// list; the remaining columns are tagged "4" and use the record list.
					if (j < this._headerCol + this._fixCol) {
                        recordconfig.Append("3");
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(colHeaderIndex[colHeaderArrayIndex++] + ConstUtility.Punctuation.COMMA);
					} else {
                        recordconfig.Append("4");
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(colRecordIndex[colRecordArrayIndex++] + ConstUtility.Punctuation.COMMA);
					}

                    RecordCell cell = this.Record.Rows[i].Cells[j];

                     // Virtual cells write Top - 1 and Left - 1 as their offsets, and other cells
                     // write zero for both.
                     recordconfig.Append(cell.IsVirtualCell() ? (cell.Top - 1).ToString() + ConstUtility.Punctuation.COMMA : ConstUtility.HtmlOutPutDefaultValue.ZERO_STRING + ConstUtility.Punctuation.COMMA);

                     recordconfig.Append(cell.IsVirtualCell() ? (cell.Left - 1).ToString() + ConstUtility.Punctuation.COMMA : ConstUtility.HtmlOutPutDefaultValue.ZERO_STRING + ConstUtility.Punctuation.COMMA);
						

                    // The odd colour chain checks the cell's odd colour, the cell colour, the
                    // row's odd colour, the row colour, and then White. It is joined to the even
                    // chain by WAVE, so the field reads as "odd~even" if WAVE is the tilde.
                    if (!cell.OddBackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(cell.OddBackColor));
                        recordconfig.Append(ConstUtility.Punctuation.WAVE);
                    } else if (!cell.BackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(cell.BackColor));
                        recordconfig.Append(ConstUtility.Punctuation.WAVE);
                    } else if (!this.Record.Rows[i].OddBackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(this.Record.Rows[i].OddBackColor));
                        recordconfig.Append(ConstUtility.Punctuation.WAVE);
                    } else if (!this.Record.Rows[i].BackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(this.Record.Rows[i].BackColor));
                        recordconfig.Append(ConstUtility.Punctuation.WAVE);
                    } else {
                            recordconfig.Append(this.GetColor(Color.White));
                        recordconfig.Append(ConstUtility.Punctuation.WAVE);
						}

                    // The even chain follows the same order with the Even properties and ends in a
                    // comma.
                    if (!cell.EvenBackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(cell.EvenBackColor));
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else if (!cell.BackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(cell.BackColor));
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else if (!this.Record.Rows[i].EvenBackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(this.Record.Rows[i].EvenBackColor));
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else if (!this.Record.Rows[i].BackColor.IsEmpty) {
                            recordconfig.Append(this.GetColor(this.Record.Rows[i].BackColor));
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else {
                            recordconfig.Append(this.GetColor(Color.White));
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
					}

                    #region Restriction
                    // The password keyword is emitted only for Text cells; other types map to
                    // fixed keywords, with the enum's zero value written as "data" and any
                    // remaining type written as its lowercased name.
                    if (cell.Restriction == Restriction.Password && cell.Type == CellType.Text) {
                        recordconfig.Append("password");
                    } else if (cell.Type == CellType.CheckBox) {
						recordconfig.Append("check");
                    } else if (cell.Type == CellType.DropDownList) {
                        recordconfig.Append("select");
                    } else if (cell.Type == CellType.RadioButton) {
                        recordconfig.Append("radio");
                    } else if (cell.Type == default(CellType)) {
                        recordconfig.Append("data");
                    } else if (cell.Type == CellType.HyperLink) {
                        recordconfig.Append("hlink");
                    } else if (cell.Type == CellType.Custom) {
                        recordconfig.Append("custom");
                    } else {
                        recordconfig.Append(cell.Type.ToString().ToLower());
                        } 
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    #endregion
                        // The free-text Format, RealFormat and ViewFormat fields go through
                        // EncodeRecordConfig, so their commas, tildes and bars cannot break the
                        // field structure.
                        recordconfig.Append(cell.Restriction);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(this.EncodeRecordConfig(cell.Format));
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(cell.ImeMode);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);

                    // A limit that is null or contains a dot leaves its field empty. For example,
                    // MaxValue "100" writes "100," and "1.5" writes only ",".
                    if (cell.MaxValue == null || cell.MaxValue.IndexOf(ConstUtility.Punctuation.DOT) >= 0) {
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else {
                        recordconfig.Append(cell.MaxValue);
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    }

                    if (cell.MinValue == null || cell.MinValue.IndexOf(ConstUtility.Punctuation.DOT) >= 0) {
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else {
                        recordconfig.Append(cell.MinValue);
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    }

                    if (cell.MaxLength == null || cell.MaxLength.IndexOf(ConstUtility.Punctuation.DOT) >= 0) {
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    } else {
                        recordconfig.Append(cell.MaxLength);
                        recordconfig.Append(ConstUtility.Punctuation.COMMA);
                    }

                    // MinLength has no comma of its own here; the comma appended right after this
                    // check ends its field whether or not a value was written.
                    if (cell.MinLength != null && cell.MinLength.IndexOf(ConstUtility.Punctuation.DOT) < 0) {
                        recordconfig.Append(cell.MinLength);
                    }

                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(this.EncodeRecordConfig(cell.RealFormat));
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(this.EncodeRecordConfig(cell.ViewFormat));
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);

                        // The five permission flags are written in fixed order as ONE or
                        // ZERO_STRING: copy, paste, cut, delete, edit.
                        recordconfig.Append(cell.AllowCopy ? ConstUtility.Punctuation.ONE : ConstUtility.Punctuation.ZERO_STRING);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(cell.AllowPaste ? ConstUtility.Punctuation.ONE : ConstUtility.Punctuation.ZERO_STRING);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(cell.AllowCut ? ConstUtility.Punctuation.ONE : ConstUtility.Punctuation.ZERO_STRING);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(cell.AllowDelete ? ConstUtility.Punctuation.ONE : ConstUtility.Punctuation.ZERO_STRING);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);
                        recordconfig.Append(cell.AllowEdit ? ConstUtility.Punctuation.ONE : ConstUtility.Punctuation.ZERO_STRING);
                    recordconfig.Append(ConstUtility.Punctuation.COMMA);

                        // This last flag is inverted: it writes ONE when the cell is disabled.
                        recordconfig.Append(cell.Enabled == false ? ConstUtility.Punctuation.ONE : ConstUtility.Punctuation.ZERO_STRING);

                    // VBAR ends every cell. At the next row boundary it is rewritten as '+', and
                    // after the final cell it is trimmed.
                    recordconfig.Append(ConstUtility.Punctuation.VBAR);
				}

                // Setting this after each template row triggers the separator rewrite at the start
                // of the next row.
                isTabNext0 = 1;
            }

            // Removing the final character drops the last cell's trailing separator; with no rows
            // or columns, an empty string is returned.
            if (recordconfig.Length > 0) 
				returnVal = recordconfig.ToString().Substring(0, recordconfig.Length - 1);

			return returnVal;

		}

		/// <summary>
		/// The value must not be null, since Replace is called on it directly.
		/// </summary>
		private string EncodeRecordConfig(string value) {
            // '@' is escaped first so that the escapes added afterwards are not doubled. For
            // example, "a,b@" becomes "a,b@@" and then "a@cb@@".
            value = value.Replace("@", "@@");
            value = value.Replace(",", "@c");
            value = value.Replace("~", "@n");
            value = value.Replace("|", "@p");
			return value;
		}

		/// <summary>
		/// 調色部品
		/// </summary>
		/// <param name="color">System.Drawing.Color</param>
		/// <returns>Strings</returns>
		private string GetColor(System.Drawing.Color color) {
			// Known colours come back as their names and other colours as "#RRGGBB".
			return ColorTranslator.ToHtml(color);
		}

		/// <summary>
		/// フォント設定, The method looks for any font settings inherited from the 
		/// table, row and cell classes, and combines these.
		/// </summary>
		/// <param name="fontTable">Design's table font setting</param>
		/// <param name="fontRow">Design's row font setting</param>
		/// <param name="fontCell">Design's cell font setting</param>
		/// <param name="fontRet">setting result</param>
		private void CompareFont(FontInfo fontTable, FontInfo fontRow, FontInfo fontCell, FontInfo fontRet) {
			// Style flags are OR-ed across levels, so a bold table or row cannot be made non-bold
			// by the cell.
			fontRet.Bold = fontTable.Bold || fontRow.Bold || fontCell.Bold;
			fontRet.Italic = fontTable.Italic || fontRow.Italic || fontCell.Italic;
			fontRet.Overline = fontTable.Overline || fontRow.Overline 
				|| fontCell.Overline;
			fontRet.Strikeout = fontTable.Strikeout || fontRow.Strikeout 
				|| fontCell.Strikeout;
			fontRet.Underline = fontTable.Underline || fontRow.Underline 
				|| fontCell.Underline;

			// Name, Size and Names are filled only while still empty on the target, checking cell
			// first, then row, then table, so the most specific level that sets a value wins.
			if (fontRet.Name == String.Empty)
				fontRet.Name = fontCell.Name;
			if (fontRet.Name == String.Empty)
				fontRet.Name = fontRow.Name;
			if (fontRet.Name == String.Empty)
				fontRet.Name = fontTable.Name;

			// With the cell size empty and the row at 10pt, the result is 10pt whatever the table
			// size is.
			if (fontRet.Size.IsEmpty)
				fontRet.Size = fontCell.Size;

			if (fontRet.Size.IsEmpty)
				fontRet.Size = fontRow.Size;

			if (fontRet.Size.IsEmpty)
				fontRet.Size = fontTable.Size;

			// Names is treated as unset when its array is empty, and then falls through in the
			// same cell, row, table order.
			if (fontRet.Names.Length == 0)
				fontRet.Names = fontCell.Names;
			if (fontRet.Names.Length == 0)
				fontRet.Names = fontRow.Names;
			if (fontRet.Names.Length == 0)
				fontRet.Names = fontTable.Names;

		}		
        
		#endregion GenerateRecord

	}
}

/*
 * Builds the two lower tables of the spreadsheet grid from Record.Rows. The left table holds the
 * header and fixed columns (indexes below _headerCol + _fixCol) and the right table holds every
 * later column. Both methods take the same path for each record row: they reset the shared
 * _oddRowColor and _evenRowColor fields to white and ask CreateRecordRow for the row. They then
 * ask CreateRecordFixCell or CreateRecordCell for each cell and append the editor markup and
 * hidden inputs that match the cell type. The record loop is fixed at one pass, so rcidx is 0
 * throughout.
 */
using System;
using System.Text;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Debug = System.Diagnostics.Debug;

namespace TORTELIO.GKit.Web.Spreadsheet
{
  /// <summary>
  /// GKitスプレッドサーバーコントロールクラス
  /// </summary>
  public sealed partial class GKitSpread : WebControl, IPostBackEventHandler
  {

    /// <summary>
    /// 左下にあたるテーブルをデザイン用に作ります
    /// </summary>
    /// <returns></returns>
    BaseTable CreateDesignBottomLeftTable() 
    {
      // Builds the left lower table. Outside the designer it starts with a hidden column for the
      // selection and row-index inputs. It then adds the header columns as th cells and the fixed
      // columns as td cells for each record row.
      BaseTable thisTable = new BaseTable();
      TableRow row;
      TableHeaderCell cell,headerCell;
      TableCell dataCell;
      CellType cellType;
      Control ctl;
      TableHeaderCell resizeCell;
      LiteralControl ltl;

      string cellText = String.Empty;
      // isFirst is never changed in this method, so every radio button is built with true.
      bool isFirst = true;
      string ctlID = String.Empty;
      // The table ID is the control ID followed by the bottom-left div and table suffixes;
      // CreateRecordHiddenCell builds its input IDs from the same prefix.
      thisTable.ID = (this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID); 


      // cellPadding
      if (this.CellPadding >= 0) {
        thisTable.CellPadding = this.CellPadding;
      } else {
        thisTable.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
      }


      //ColGroup
      StringBuilder sb = new StringBuilder();
      sb.Append("<colgroup>");
      sb.Append(Environment.NewLine);
      // Outside the designer a zero-width hidden col comes first, matching the hidden cell each
      // row gets below, so the later cols still line up with their columns.
      if (!IsDesign) {
        sb.Append("<col id='' width='0' style='display:none'>");
      }
      for (int i = 0;i < _fixCol + _headerCol ; i++) {
        // Both branches emit the same bare col, so no column widths are written into this
        // colgroup; one col is emitted per header or fixed column.
        if (Columns[i].Width.IsEmpty) {
          sb.Append(Environment.NewLine);
          sb.Append("<col id='' >");
        } else {
          sb.Append(Environment.NewLine);
          sb.Append("<col id='' >");
        }
      }
      sb.Append(Environment.NewLine);
      sb.Append("</colgroup>");

      thisTable.ColGroup = sb.ToString();

      //tableレイアウト
      thisTable.Style.Add("table-layout","fixed");
      thisTable.Style.Add("border-collapse","collapse");

      //行番号のために必要
      int rowIndex = 0;
      //データセルを作ります
      int recordCnt = 1;

      // recordCnt is 1, so this loop runs once with rcidx = 0; rowIndex keeps counting across
      // rows, so three record rows get row attributes 0, 1 and 2.
      for (int rcidx=0;rcidx < recordCnt;rcidx++){
        for (int i = 0;i < this.Record.Rows.Count;i++) {

          // CreateRecordFixCell uses these fields as late fallbacks for even and odd background
          // colors, so resetting them here makes header cells white unless the cell or record row
          // sets a color.
          _oddRowColor = Color.White;
          _evenRowColor = Color.White;

          row = CreateRecordRow(i,rcidx);

          // row is the running row number and record the record index, both written as string
          // attributes on the tr.
          row.Attributes["row"] = (rowIndex++).ToString();

          row.Attributes["record"] = rcidx.ToString();




          // --------------
          // hiddenセルを追加
          // --------------
          headerCell = this.CreateRecordHiddenCell(rcidx);
          // The hidden cell is only emitted outside the designer. Only the first row of a record
          // gets the real cell with its selection checkbox and row-index input. Later rows get a
          // th holding a line break, so each row keeps a cell under the hidden col.
          if (!IsDesign) {
            if (i == 0) {
              row.Cells.Add(headerCell);
              headerCell.Dispose();
            } else {
              resizeCell = new TableHeaderCell();
              resizeCell.Controls.Add(new LiteralControl("<br>"));
              row.Cells.Add(resizeCell);
              resizeCell.Dispose();
            }
          }

          // With no header or fixed columns the column loop below never runs, so the row is added
          // here instead.
          if (_fixCol == 0 && _headerCol == 0) {
            thisTable.Rows.Add(row);
            row.Dispose();
          }

          for (int j = 0;j < _fixCol + _headerCol ; j++) {

            // Columns before _headerCol become th cells through CreateRecordFixCell; the rest, up
            // to _headerCol + _fixCol, become td cells through CreateRecordCell.
            if (j < _headerCol) {

              // ------------------
              // データヘッダセルを追加
              // ------------------
              cell = this.CreateRecordFixCell(rcidx,j,row,i);
              // The name is the control ID, row index and column index, e.g. ID sp with i = 2 and
              // j = 1 gives sp_2_1.
              cell.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME] = this.ID + "_" + i + "_" + j;

              // Header cells take the hidden text input as rendered markup appended to their Text;
              // virtual and Custom cells get none.
              if (!this.Record.Rows[i].Cells[j].IsVirtualCell()
                && this.Record.Rows[i].Cells[j].Type != CellType.Custom) {
                ltl = this.CreateTextHidden(i,j,rcidx);
                cell.Text += RenderControlToString(ltl);
              }

              row.Cells.Add(cell);
              cell.Dispose();
            } else {
              dataCell = this.CreateRecordCell(rcidx,j,row,i);
              dataCell.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME] = this.ID + "_" + i + "_" + j;

              // ctlID starts as the cell name, but each case below replaces it with a
              // type-specific ID.
              ctlID = dataCell.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME];
              cellType = this.Record.Rows[i].Cells[j].Type;
              switch (cellType) {
                // CheckBox and RadioButton share the _Check_ prefix, e.g. ID sp with i = 0 and j =
                // 4 gives sp_Check_0_4; DropDownList uses _Select_ and an editable text box uses
                // _Text_.
                case CellType.CheckBox:
                  ctlID = this.ID + "_Check_" + i + "_" + j;
                  ltl = this.CreateCheckBox(rcidx,j,i,ctlID);
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                  break;
                case CellType.RadioButton:
                  ctlID = this.ID + "_Check_" + i + "_" + j;
                  ltl = this.CreateRadioButton(rcidx,j,i,ctlID,isFirst);
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                  break;
                case CellType.DropDownList:
                  ctlID = this.ID + "_Select_" + i + "_" + j;
                  ltl = this.CreateSelect(rcidx,j,i,ctlID);
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                  break;
                default:
                  // The value CreateRecordControl leaves in the control's ID is kept in cellText
                  // and passed to CreateTextBox, and the ID is cleared before the control can be
                  // added.
                  ctl = this.CreateRecordControl(cellType,rcidx,j,i);
                  cellText = ctl.ID;
                  ctl.ID = string.Empty;
                  // Text cells become a text box only in NoSelectMode; in any select mode the
                  // control from CreateRecordControl is added as it is.
                  if (cellType == CellType.Text && this.SelectMode == SelectMode.NoSelectMode) {
                    ctlID = this.ID + "_Text_" + i + "_" + j;
                    LiteralControl rtn = this.CreateTextBox(i,j,rcidx,ctlID,cellText);
                    dataCell.Controls.Add(rtn);
                    ctl.Dispose();
                  } else {
                    dataCell.Controls.Add(ctl);
                    ctl.Dispose();
                  }
                  break;
              }

              // In NoSelectMode each data cell gets an extra zero-sized input marked spare, with
              // tabindex 0 so it stays in the tab order; the right table gives it -1.
              if (this.SelectMode == SelectMode.NoSelectMode) {
                dataCell.Controls.Add(new LiteralControl("<input tabindex=\"0\" type=\"check\" spare=\"spare\" style=\"width:0px;height:0px;border-width:0px 0px 0px 0px\"/>"));
              }
              row.Cells.Add(dataCell);
              dataCell.Dispose();
              // The text hidden input goes on every non-virtual cell except Custom cells and Text
              // cells shown as a text box in NoSelectMode.
              if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
                if (this.Record.Rows[i].Cells[j].Type != CellType.Text || this.SelectMode != SelectMode.NoSelectMode) {
                  if (this.Record.Rows[i].Cells[j].Type != CellType.Custom) {
                    ltl = this.CreateTextHidden(i,j,rcidx);
                    dataCell.Controls.Add(ltl);
                    ltl.Dispose();
                  }
                }
              }

              if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
                // && binds tighter than ||, so the value hidden input goes on Text cells only in
                // NoSelectMode but on CheckBox, RadioButton and DropDownList cells in every mode.
                if (this.Record.Rows[i].Cells[j].Type == CellType.Text && this.SelectMode == SelectMode.NoSelectMode || this.Record.Rows[i].Cells[j].Type == CellType.CheckBox || this.Record.Rows[i].Cells[j].Type == CellType.RadioButton || this.Record.Rows[i].Cells[j].Type == CellType.DropDownList) {
                  ltl = this.CreateValueHidden(i,j,rcidx);
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                }
              }

              if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
                if (this.Record.Rows[i].Cells[j].Type == CellType.HyperLink) {
                  // CreateNavigateUrlHidden can return null, in which case nothing is added; the
                  // Button case below checks the same way.
                  ltl = this.CreateNavigateUrlHidden(i,j,rcidx);
                  if (ltl != null) {
                    dataCell.Controls.Add(ltl);
                    ltl.Dispose();
                  }
                }
              }

              if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
                if (this.Record.Rows[i].Cells[j].Type == CellType.Button) {
                  ltl = this.CreateButtonEnabledHidden(i,j,rcidx);
                  if (ltl != null) {
                    dataCell.Controls.Add(ltl);
                    ltl.Dispose();
                  }
                }
              }
            }
            thisTable.Rows.Add(row);
            row.Dispose();
          }
        }
      }

      return thisTable;
    }
    /// <summary>
    /// 右下にあたるテーブルをデザイン用に作ります
    /// </summary>
    /// <returns></returns>
    BaseTable CreateDesignBottomRightTable()
    {

      // Builds the right lower table with every column from _headerCol + _fixCol to the last and
      // no hidden column. It uses the same per-cell steps as the left table plus a height change
      // on the last row.
      BaseTable thisTable = new BaseTable();
      TableRow row;
      TableCell dataCell;
      CellType cellType;
      Control ctl;
      LiteralControl ltl;
      string cellText = String.Empty;
      bool isFirst = true;
      string ctlID = String.Empty;

      thisTable.ID = (this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_RIGHT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_RIGHT_TABLE_ID);

      // cellPadding
      if (this.CellPadding >= 0) {
        // As in the left table, only a negative CellPadding uses the default.
        thisTable.CellPadding = this.CellPadding;
      } else {
        thisTable.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
      }



      // border is the cell border width minus 2, raised to at least 1: a width of 4 gives 2, and
      // widths of 1, 2 or 3 give 1. It is added to the last row's height below.
      int border = int.Parse(this.CellBorderWidth.Value.ToString()) - 2;
      if (border <= 0) {
        border = 1;
      }

      //ColGroup
      StringBuilder sb = new StringBuilder();
      sb.Append("<colgroup>");
      // All four branches emit the same bare col, one per remaining column, so the last-column
      // test changes nothing in the output.
      for (int i = _fixCol + _headerCol;i <= Columns.Count - 1 ; i++) {
        if (Columns[i].Width.IsEmpty) {
          if (i == Columns.Count - 1) {
            sb.Append(Environment.NewLine);
            sb.Append("<col id='' >");
          } else {
            sb.Append(Environment.NewLine);
            sb.Append("<col id='' >");
          }
        } else {
          if (i == Columns.Count - 1) {
            sb.Append(Environment.NewLine);
            sb.Append("<col id='' >");
          } else {
            sb.Append(Environment.NewLine);
            sb.Append("<col id='' >");
          }
        }
      }

      sb.Append("</colgroup>");

      thisTable.ColGroup = sb.ToString();

      //tableレイアウト
      thisTable.Style.Add("table-layout","fixed");
      thisTable.Style.Add("border-collapse","collapse");
      //行番号のために必要
      int rowIndex = 0;

      //データセルを作ります
      int recordCnt = 1;
      for (int rcidx=0;rcidx < recordCnt;rcidx++){
        for (int i = 0;i < this.Record.Rows.Count;i++) {
          // Reset before each row so CreateRecordFixCell and CreateRecordCell see white as the row
          // color fallback, as in the left table.
          _oddRowColor = Color.White;
          _evenRowColor = Color.White;
          row = CreateRecordRow(i,rcidx);
          // 最終レコードの最終行の時のみ、枠線の幅分、差し引いてやります。
          if (rcidx == _recordCnt - 1 && i == this.Record.Rows.Count - 1) {
            try {
              row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = (int.Parse((row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME].Replace("px","")))+border).ToString();
            } catch(FormatException){}
          }
          row.Attributes["record"] = rcidx.ToString();
          row.Attributes["row"] = (rowIndex++).ToString();

          // データセルを追加
          for (int j = _fixCol + _headerCol;j <= Columns.Count - 1 ; j++) {
            // j walks the same Columns indexes as the colgroup, so each data cell lines up with
            // one col; this table sets no name attribute on its cells.
            dataCell = CreateRecordCell(rcidx,j,row,i);
            cellType = this.Record.Rows[i].Cells[j].Type;
            switch (cellType) {
              case CellType.CheckBox:
                ctlID = this.ID + "_Check_" + i + "_" + j;
                ltl = this.CreateCheckBox(rcidx,j,i,ctlID);
                dataCell.Controls.Add(ltl);
                ltl.Dispose();
                break;
              case CellType.RadioButton:
                ctlID = this.ID + "_Check_" + i + "_" + j;
                ltl = this.CreateRadioButton(rcidx,j,i,ctlID,isFirst);
                dataCell.Controls.Add(ltl);
                ltl.Dispose();
                break;
              case CellType.DropDownList:
                ctlID = this.ID + "_Select_" + i + "_" + j;
                ltl = this.CreateSelect(rcidx,j,i,ctlID);
                dataCell.Controls.Add(ltl);
                ltl.Dispose();
                break;
              default:
                ctl = this.CreateRecordControl(cellType,rcidx,j,i);
                cellText = ctl.ID;
                ctl.ID = string.Empty;
                if (cellType == CellType.Text && this.SelectMode == SelectMode.NoSelectMode) {
                  ctlID = this.ID + "_Text_" + i + "_" + j;
                  LiteralControl rtn = this.CreateTextBox(i,j,rcidx,ctlID,cellText);
                  dataCell.Controls.Add(rtn);
                  ctl.Dispose();
                } else {
                  // Only this table marks Custom data cells with cellType=Custom on the td.
                  if (cellType == CellType.Custom) {
                    dataCell.Attributes["cellType"] = "Custom";
                  }
                  dataCell.Controls.Add(ctl);
                  ctl.Dispose();
                }
                break;
            }
            // This is the same spare input as in the left table, but tabindex -1 keeps it out of
            // the tab order.
            if (this.SelectMode == SelectMode.NoSelectMode) {
              dataCell.Controls.Add(new LiteralControl("<input tabindex=\"-1\" type=\"check\" spare=\"spare\" style=\"width:0px;height:0px;border-width:0px 0px 0px 0px\"/>"));
            }
            row.Cells.Add(dataCell);
            dataCell.Dispose();
            // The hidden inputs below follow the same type and mode rules as in the left table.
            if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
              if (this.Record.Rows[i].Cells[j].Type != CellType.Text || this.SelectMode != SelectMode.NoSelectMode) {
                if (this.Record.Rows[i].Cells[j].Type != CellType.Custom) {
                  ltl = this.CreateTextHidden(i,j,rcidx);
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                }
              }
            }

            if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
              if (this.Record.Rows[i].Cells[j].Type == CellType.Text && this.SelectMode == SelectMode.NoSelectMode || this.Record.Rows[i].Cells[j].Type == CellType.CheckBox || this.Record.Rows[i].Cells[j].Type == CellType.RadioButton || this.Record.Rows[i].Cells[j].Type == CellType.DropDownList) {
                ltl = this.CreateValueHidden(i,j,rcidx);
                dataCell.Controls.Add(ltl);
                ltl.Dispose();
              }
            }

            if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
              if (this.Record.Rows[i].Cells[j].Type == CellType.HyperLink) {
                ltl = this.CreateNavigateUrlHidden(i,j,rcidx);
                if (ltl != null) {
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                }
              }
            }

            if (!this.Record.Rows[i].Cells[j].IsVirtualCell()) {
              if (this.Record.Rows[i].Cells[j].Type == CellType.Button) {
                ltl = this.CreateButtonEnabledHidden(i,j,rcidx);
                if (ltl != null) {
                  dataCell.Controls.Add(ltl);
                  ltl.Dispose();
                }
              }
            }
          }
          // The row is added only when Columns has entries past _headerCol; the test does not
          // count _fixCol.
          if (_headerCol < Columns.Count) {
            thisTable.Rows.Add(row);
            row.Dispose();
          }
        }
      }

      return thisTable;
    }
  }
}

/*
 * Builds header rows, header cells and the th cells for header columns of record rows as ASP.NET
 * table controls, resolving each visual setting through fallbacks. Cell settings overwrite row
 * settings, which overwrite control-wide settings, because each later assignment replaces the
 * earlier one. Record-cell backgrounds fall back through per-record items and the shared
 * _oddRowColor and _evenRowColor fields, which the table builders reset before each row. Free-form
 * Style strings on cells and rows are split into CSS declarations. Each cell also gets a position
 * attribute naming its table region.
 */
using System;
using System.Web;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.Web.UI.Design.WebControls;
using TORTELIO.GKit.Web.Spreadsheet.Design;
using System.Resources;
using System.Security.Permissions;
namespace TORTELIO.GKit.Web.Spreadsheet
{
    #region GKitSpreadクラス
    /// <summary>
    /// GKitスプレッドサーバーコントロールクラス
    /// </summary>
    public sealed partial class GKitSpread : WebControl, IPostBackEventHandler
    {
        #region private メソッド
        /// <summary>
        /// ヘッダセルを作成します
        /// </summary>
        private TableHeaderCell CreateHeaderCell(int row, int col, TableRow tr)
        {
            // Builds the th for header row row and column col, falling back to the already built
            // TableRow tr for background attribute, alignment and fore color.
            TableHeaderCell tc = new TableHeaderCell();
            string attribstr = string.Empty;
            string attribstr2 = string.Empty;
            HeaderCell hc = this.Header.Rows[row].Cells[col];
            HeaderRow hr = this.Header.Rows[row];
            if (this.Header.Rows[row].Cells.Count == 0)
            {
                tc.Text = string.Empty;
            }
            else
            {
                // With HtmlEncode on, the text is encoded and wrapped in nobr when NoBreak is set,
                // or in span otherwise. With it off, the raw text is emitted as markup and the
                // cell is marked cellType=Custom.
                if (hc.HtmlEncode)
                {
                    if (hc.NoBreak)
                    {
                        tc.Text = "<nobr>" + HttpUtility.HtmlEncode(hc.Text) + "</nobr>";
                    }
                    else
                    {
                        tc.Text = "<span>" + HttpUtility.HtmlEncode(hc.Text) + "</span>";
                    }
                }
                else
                {
                    tc.Attributes["cellType"] = "Custom";
                    tc.Text = hc.Text;
                }
            }

            // A cell without a background color copies the row's background attribute string as
            // is; a set color is converted by GetColor.
            if (hc.BackColor.IsEmpty)
            {
                tc.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.BACK_COLOR_NAME] = tr.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.BACK_COLOR_NAME];
            }
            else
            {
                tc.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.BACK_COLOR_NAME] = GetColor(hc.BackColor);
            }
            // Horizontal alignment resolves cell, then row, then Left; vertical alignment resolves
            // cell, then row, with no final default.
            if (hc.HorizontalAlign != HorizontalAlign.NotSet)
            {
                tc.HorizontalAlign = hc.HorizontalAlign;
            }
            else
            {
                tc.HorizontalAlign = tr.HorizontalAlign;
            }
            if (tc.HorizontalAlign == HorizontalAlign.NotSet)
            {
                tc.HorizontalAlign = HorizontalAlign.Left;
            }
            if (hc.VerticalAlign != VerticalAlign.NotSet)
            {
                tc.VerticalAlign = hc.VerticalAlign;
            }
            else
            {
                tc.VerticalAlign = tr.VerticalAlign;
            }
            // Control-wide borders come first. An empty or negative CellBorderWidth and an empty
            // CellBorderColor use the defaults, and CellBorderStyle is applied only when set.
            if (CellBorderWidth.IsEmpty || CellBorderWidth.Value < 0)
            {
                tc.BorderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_WIDTH;
            }
            else
            {
                tc.BorderWidth = CellBorderWidth;
            }
            if (CellBorderColor.IsEmpty)
            {
                tc.BorderColor = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_COLOR;
            }
            else
            {
                tc.BorderColor = CellBorderColor;
            }
            if (CellBorderStyle != BorderStyle.NotSet)
            {
                tc.BorderStyle = CellBorderStyle;
            }

            //セルの境界線を設定:行の境界線>セルの境界線
            if (hr.BorderStyle != BorderStyle.NotSet)
            {
                tc.BorderStyle = hr.BorderStyle;
            }
            if (hr.BorderTopStyle != BorderStyle.NotSet)
            {
                tc.Style["border-top-style"] = hr.BorderTopStyle.ToString().ToLower();
            }
            if (hr.BorderBottomStyle != BorderStyle.NotSet)
            {
                tc.Style["border-bottom-style"] = hr.BorderBottomStyle.ToString().ToLower();
            }
            if (hr.BorderLeftStyle != BorderStyle.NotSet)
            {
                tc.Style["border-left-style"] = hr.BorderLeftStyle.ToString().ToLower();
            }
            if (hr.BorderRightStyle != BorderStyle.NotSet)
            {
                tc.Style["border-right-style"] = hr.BorderRightStyle.ToString().ToLower();
            }
            if (hr.BorderColor != Color.Empty)
            {
                tc.BorderColor = hr.BorderColor;
            }
            if (hr.BorderTopColor != Color.Empty)
            {
                tc.Style["border-top-color"] = GetColor(hr.BorderTopColor);
            }
            if (hr.BorderBottomColor != Color.Empty)
            {
                tc.Style["border-bottom-color"] = GetColor(hr.BorderBottomColor);
            }
            if (hr.BorderLeftColor != Color.Empty)
            {
                tc.Style["border-left-color"] = GetColor(hr.BorderLeftColor);
            }
            if (hr.BorderRightColor != Color.Empty)
            {
                tc.Style["border-right-color"] = GetColor(hr.BorderRightColor);
            }
            if (hr.BorderWidth != Unit.Empty)
            {
                tc.BorderWidth = hr.BorderWidth;
            }
            // Per-side widths use the Unit's string form in lowercase, e.g. a 2 pixel width
            // becomes 2px.
            if (hr.BorderTopWidth != Unit.Empty)
            {
                tc.Style["border-top-width"] = hr.BorderTopWidth.ToString().ToLower();
            }
            if (hr.BorderBottomWidth != Unit.Empty)
            {
                tc.Style["border-bottom-width"] = hr.BorderBottomWidth.ToString().ToLower();
            }
            if (hr.BorderLeftWidth != Unit.Empty)
            {
                tc.Style["border-left-width"] = hr.BorderLeftWidth.ToString().ToLower();
            }
            if (hr.BorderRightWidth != Unit.Empty)
            {
                tc.Style["border-right-width"] = hr.BorderRightWidth.ToString().ToLower();
            }

            //セルの境界線を設定:セルの境界線
            if (hc.BorderStyle != BorderStyle.NotSet)
            {
                tc.BorderStyle = hc.BorderStyle;
            }
            if (hc.BorderTopStyle != BorderStyle.NotSet)
            {
                tc.Style["border-top-style"] = hc.BorderTopStyle.ToString().ToLower();
            }
            if (hc.BorderBottomStyle != BorderStyle.NotSet)
            {
                tc.Style["border-bottom-style"] = hc.BorderBottomStyle.ToString().ToLower();
            }
            if (hc.BorderLeftStyle != BorderStyle.NotSet)
            {
                tc.Style["border-left-style"] = hc.BorderLeftStyle.ToString().ToLower();
            }
            if (hc.BorderRightStyle != BorderStyle.NotSet)
            {
                tc.Style["border-right-style"] = hc.BorderRightStyle.ToString().ToLower();
            }
            if (hc.BorderColor != Color.Empty)
            {
                tc.BorderColor = hc.BorderColor;
            }
            if (hc.BorderTopColor != Color.Empty)
            {
                tc.Style["border-top-color"] = GetColor(hc.BorderTopColor);
            }
            if (hc.BorderBottomColor != Color.Empty)
            {
                tc.Style["border-bottom-color"] = GetColor(hc.BorderBottomColor);
            }
            if (hc.BorderLeftColor != Color.Empty)
            {
                tc.Style["border-left-color"] = GetColor(hc.BorderLeftColor);
            }
            if (hc.BorderRightColor != Color.Empty)
            {
                tc.Style["border-right-color"] = GetColor(hc.BorderRightColor);
            }
            if (hc.BorderWidth != Unit.Empty)
            {
                tc.BorderWidth = hc.BorderWidth;
            }
            if (hc.BorderTopWidth != Unit.Empty)
            {
                tc.Style["border-top-width"] = hc.BorderTopWidth.ToString().ToLower();
            }
            if (hc.BorderBottomWidth != Unit.Empty)
            {
                tc.Style["border-bottom-width"] = hc.BorderBottomWidth.ToString().ToLower();
            }
            if (hc.BorderLeftWidth != Unit.Empty)
            {
                tc.Style["border-left-width"] = hc.BorderLeftWidth.ToString().ToLower();
            }
            if (hc.BorderRightWidth != Unit.Empty)
            {
                tc.Style["border-right-width"] = hc.BorderRightWidth.ToString().ToLower();
            }

            // A span of zero or less uses the default; otherwise RowSpanFormat and
            // ColumnSpanFormat are used rather than the raw RowSpan and ColumnSpan.
            if (hc.RowSpan <= 0)
            {
                tc.RowSpan = ConstUtility.HtmlOutPutDefaultValue.HeaderCell.ROW_SPAN;
            }
            else
            {
                tc.RowSpan = hc.RowSpanFormat;
            }
            if (hc.ColumnSpan <= 0)
            {
                tc.ColumnSpan = ConstUtility.HtmlOutPutDefaultValue.HeaderCell.COLUMN_SPAN;
            }
            else
            {
                tc.ColumnSpan = hc.ColumnSpanFormat;
            }



            // Without its own fore color the cell takes the row's ForeColor and also any CSS color
            // that the row's Style string set.
            if (hc.ForeColor.IsEmpty)
            {
                tc.ForeColor = tr.ForeColor;
                if (tr.Style["color"] != null)
                {
                    tc.Style.Add("color", tr.Style["color"]);
                }
            }
            else
            {
                tc.ForeColor = hc.ForeColor;
            }
            // CompareFont is given the control font, the header row font, the cell font and
            // tc.Font. Browsers show th text bold by default, so a non-bold result gets
            // font-weight normal written out.
            CompareFont(this.Font, this.Header.Rows[row].Font, hc.Font, tc.Font);
            if (tc.Font.Bold == false)
            {
                tc.Style.Add("FONT-WEIGHT", "normal");
            }

            // With AutoSortSet every header cell gets a sort attribute of row,col, e.g. 0,2;
            // otherwise only cells with a non-empty Sort get the value from SetSort.
            if (AutoSortSet == true)
            {
                tc.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.SORT_NAME] = row + "," + col;
            }
            else
            {
                if (hc.Sort != null && hc.Sort != string.Empty)
                {
                    tc.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.SORT_NAME] = SetSort(hc);
                }
            }
            // Virtual cells stay in the row but are set invisible, so ASP.NET does not render
            // them.
            if (hc.IsVirtualCell()) 
            {
                tc.Visible = false;
            }
            tc.Attributes["col"] = col.ToString();
            // Style is read as CSS declarations: trailing semicolons are stripped, the string is
            // split on semicolons, and each part is split at its first colon so values may hold
            // colons. color:red;width:10px; gives color=red and width=10px.
            if (hc.Style != null && !string.Empty.Equals(hc.Style.Trim()))
            {
                string ss = hc.Style.Trim();
                while (ss.EndsWith(";"))
                {
                    ss = ss.Substring(0, ss.Length - 1);
                }
                string[] s = ss.Split(';');
                try
                {
                    for (int i = 0; i < s.Length; i++)
                    {
                        attribstr = s[i].Split(':')[0];
                        attribstr2 = s[i].Split(new char[] { ':' }, 2)[1];
                        tc.Style.Add(attribstr, attribstr2);
                    }
                }
                catch (Exception)
                {
                    tc.Style.Add(hc.Style, "");
                }

            }
            // A non-empty CssClass is written as the class attribute.
            if (hc.CssClass != null && hc.CssClass != string.Empty)
            {
                tc.Attributes["class"] = hc.CssClass;
            }
            // position tags the region. With HeaderColumn 1 and FixedColumn 2, column 0 gives 1,
            // columns 1 and 2 give 2, and column 3 onward gives 3; CreateRecordFixCell always
            // writes 4.
            if (col < HeaderColumn)
            {
                tc.Attributes["position"] = "1";
            }
            else if (col < (HeaderColumn + FixedColumn))
            {
                tc.Attributes["position"] = "2";
            }
            else
            {
                tc.Attributes["position"] = "3";
            }
            return tc;
        }

        /// <summary>
        /// ヘッダ行を作成します
        /// </summary>
        private TableRow CreateHeaderRow(int row)
        {
            // Builds the tr for header row row. CreateHeaderCell later falls back to this row's
            // alignment, fore color and CSS color.
            TableRow tr = new TableRow();
            string attribstr = string.Empty;
            string attribstr2 = string.Empty;
            HeaderRow head = this.Header.Rows[row];
            tr.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME] = head.Name;
            // The default height is written as the default unit's number without a suffix, while a
            // set height keeps its unit, e.g. 25px.
            if (head.Height.IsEmpty)
            {
                tr.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = ConstUtility.HtmlOutPutDefaultValue.HeaderRow.HEIGHT.Value.ToString();
            }
            else
            {
                tr.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = head.Height.ToString();
            }
            tr.HorizontalAlign = head.HorizontalAlign;
            tr.VerticalAlign = head.VerticalAlign;
            // A header row without a background color gets LightGray.
            if (!head.BackColor.IsEmpty)
            {
                tr.BackColor = head.BackColor;
            }
            else
            {
                tr.BackColor = Color.LightGray;
            }
            if (head.ForeColor.IsEmpty)
            {
                tr.ForeColor = this.ForeColor;
            }
            else
            {
                tr.ForeColor = head.ForeColor;
            }
            // The header row font is passed twice here, as Header.Rows[row].Font and as head.Font,
            // because head is that same row.
            CompareFont(this.Font, this.Header.Rows[row].Font, head.Font, tr.Font);
            // Same declaration parsing and catch behavior as in CreateHeaderCell, written to the
            // row's Style.
            if (head.Style != null && !string.Empty.Equals(head.Style.Trim()))
            {
                string ss = head.Style.Trim();
                while (ss.EndsWith(";"))
                {
                    ss = ss.Substring(0, ss.Length - 1);
                }
                string[] s = ss.Split(';');
                try
                {
                    for (int i = 0; i < s.Length; i++)
                    {
                        attribstr = s[i].Split(':')[0];
                        attribstr2 = s[i].Split(new char[] { ':' }, 2)[1];
                        tr.Style.Add(attribstr, attribstr2);
                    }

                }
                catch (Exception)
                {
                    tr.Style.Add(head.Style, "");

                }
            }
            if (head.CssClass != null && head.CssClass != string.Empty)
            {
                tr.Attributes["class"] = head.CssClass;
            }
            return tr;
        }

        /// <summary>
        /// 明細の隠し列を作成します
        /// </summary>
        private TableHeaderCell CreateRecordHiddenCell(int row)
        {
            // Builds the hidden-column cell for a record. The input IDs are the bottom-left table
            // ID plus the check or text suffix, and both inputs carry the record index as their
            // value.
            TableHeaderCell tc = new TableHeaderCell();
            string s = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.CHECK_ID;
            string s1 = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;

            //選択列
            if (SelectMode != SelectMode.NoSelectMode)
            {
                tc.Controls.Add(new LiteralControl("<input type='checkbox' id='" + s + "' name='" + s + "' value='" + row + "' readonly tabindex=\"-1\">"));
            }

            //行インデックス
            tc.Controls.Add(new LiteralControl("<input type='hidden' id='" + s1 + "' name='" + s1 + "' value='" + row + "' readonly>"));
            return tc;
        }


        /// <summary>
        /// 明細の固定列セルを作成します
        /// </summary>
        private TableHeaderCell CreateRecordFixCell(int row, int col, TableRow tr, int count)
        {
            // Builds the th for a header column of a record row. row is the record index that
            // drives odd and even colors and per-record items, and count is the index into
            // Record.Rows; the callers pass rcidx and i.
            TableHeaderCell tc = new TableHeaderCell();
            string attribstr = string.Empty;
            string attribstr2 = string.Empty;
            RecordCell rc = this.Record.Rows[count].Cells[col];
            RecordRow rr = this.Record.Rows[count];
            // Spans and borders resolve as in CreateHeaderCell, using the record row instead of
            // the header row and the RecordCell span defaults.
            if (rc.RowSpan <= 0)
            {
                tc.RowSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.ROW_SPAN;
            }
            else
            {
                tc.RowSpan = rc.RowSpanFormat;
            }
            if (rc.ColumnSpan <= 0)
            {
                tc.ColumnSpan = ConstUtility.HtmlOutPutDefaultValue.RecordCell.COLUMN_SPAN;
            }
            else
            {
                tc.ColumnSpan = rc.ColumnSpanFormat;
            }

            if (CellBorderWidth.IsEmpty || CellBorderWidth.Value < 0)
            {
                tc.BorderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_WIDTH;
            }
            else
            {
                tc.BorderWidth = CellBorderWidth;
            }
            if (CellBorderColor.IsEmpty)
            {
                tc.BorderColor = ConstUtility.HtmlOutPutDefaultValue.Table.CELLBORDER_COLOR;
            }
            else
            {
                tc.BorderColor = CellBorderColor;
            }
            if (CellBorderStyle != BorderStyle.NotSet)
            {
                tc.BorderStyle = CellBorderStyle;
            }

            //セルの境界線を設定:行の境界線>セルの境界線
            if (rr.BorderStyle != BorderStyle.NotSet)
            {
                tc.BorderStyle = rr.BorderStyle;
            }
            if (rr.BorderTopStyle != BorderStyle.NotSet)
            {
                tc.Style["border-top-style"] = rr.BorderTopStyle.ToString().ToLower();
            }
            if (rr.BorderBottomStyle != BorderStyle.NotSet)
            {
                tc.Style["border-bottom-style"] = rr.BorderBottomStyle.ToString().ToLower();
            }
            if (rr.BorderLeftStyle != BorderStyle.NotSet)
            {
                tc.Style["border-left-style"] = rr.BorderLeftStyle.ToString().ToLower();
            }
            if (rr.BorderRightStyle != BorderStyle.NotSet)
            {
                tc.Style["border-right-style"] = rr.BorderRightStyle.ToString().ToLower();
            }
            if (rr.BorderColor != Color.Empty)
            {
                tc.BorderColor = rr.BorderColor;
            }
            if (rr.BorderTopColor != Color.Empty)
            {
                tc.Style["border-top-color"] = GetColor(rr.BorderTopColor);
            }
            if (rr.BorderBottomColor != Color.Empty)
            {
                tc.Style["border-bottom-color"] = GetColor(rr.BorderBottomColor);
            }
            if (rr.BorderLeftColor != Color.Empty)
            {
                tc.Style["border-left-color"] = GetColor(rr.BorderLeftColor);
            }
            if (rr.BorderRightColor != Color.Empty)
            {
                tc.Style["border-right-color"] = GetColor(rr.BorderRightColor);
            }
            if (rr.BorderWidth != Unit.Empty)
            {
                tc.BorderWidth = rr.BorderWidth;
            }
            if (rr.BorderTopWidth != Unit.Empty)
            {
                tc.Style["border-top-width"] = rr.BorderTopWidth.ToString().ToLower();
            }
            if (rr.BorderBottomWidth != Unit.Empty)
            {
                tc.Style["border-bottom-width"] = rr.BorderBottomWidth.ToString().ToLower();
            }
            if (rr.BorderLeftWidth != Unit.Empty)
            {
                tc.Style["border-left-width"] = rr.BorderLeftWidth.ToString().ToLower();
            }
            if (rr.BorderRightWidth != Unit.Empty)
            {
                tc.Style["border-right-width"] = rr.BorderRightWidth.ToString().ToLower();
            }

            //セルの境界線を設定:セルの境界線
            if (rc.BorderStyle != BorderStyle.NotSet)
            {
                tc.BorderStyle = rc.BorderStyle;
            }
            if (rc.BorderTopStyle != BorderStyle.NotSet)
            {
                tc.Style["border-top-style"] = rc.BorderTopStyle.ToString().ToLower();
            }
            if (rc.BorderBottomStyle != BorderStyle.NotSet)
            {
                tc.Style["border-bottom-style"] = rc.BorderBottomStyle.ToString().ToLower();
            }
            if (rc.BorderLeftStyle != BorderStyle.NotSet)
            {
                tc.Style["border-left-style"] = rc.BorderLeftStyle.ToString().ToLower();
            }
            if (rc.BorderRightStyle != BorderStyle.NotSet)
            {
                tc.Style["border-right-style"] = rc.BorderRightStyle.ToString().ToLower();
            }
            if (rc.BorderColor != Color.Empty)
            {
                tc.BorderColor = rc.BorderColor;
            }
            if (rc.BorderTopColor != Color.Empty)
            {
                tc.Style["border-top-color"] = GetColor(rc.BorderTopColor);
            }
            if (rc.BorderBottomColor != Color.Empty)
            {
                tc.Style["border-bottom-color"] = GetColor(rc.BorderBottomColor);
            }
            if (rc.BorderLeftColor != Color.Empty)
            {
                tc.Style["border-left-color"] = GetColor(rc.BorderLeftColor);
            }
            if (rc.BorderRightColor != Color.Empty)
            {
                tc.Style["border-right-color"] = GetColor(rc.BorderRightColor);
            }
            if (rc.BorderWidth != Unit.Empty)
            {
                tc.BorderWidth = rc.BorderWidth;
            }
            if (rc.BorderTopWidth != Unit.Empty)
            {
                tc.Style["border-top-width"] = rc.BorderTopWidth.ToString().ToLower();
            }
            if (rc.BorderBottomWidth != Unit.Empty)
            {
                tc.Style["border-bottom-width"] = rc.BorderBottomWidth.ToString().ToLower();
            }
            if (rc.BorderLeftWidth != Unit.Empty)
            {
                tc.Style["border-left-width"] = rc.BorderLeftWidth.ToString().ToLower();
            }
            if (rc.BorderRightWidth != Unit.Empty)
            {
                tc.Style["border-right-width"] = rc.BorderRightWidth.ToString().ToLower();
            }


            // Even and odd record indexes use separate chains, and the first match wins: cell
            // BackColorItems[row] holding a Color, cell Items[row], cell Even or Odd BackColor,
            // cell BackColor, the record row's two per-record sources, _evenRowColor or
            // _oddRowColor, tr.BackColor, then White. The table builders pass rcidx 0, so the even
            // chain is taken.
            if (row % 2 == 0)
            {
                if (rc.BackColorItems[row] is Color)
                {
                    tc.BackColor = (Color)(rc.BackColorItems[row]);
                }
                else if (rc.Items.Count > row && !rc.Items[row].BackColor.IsEmpty)
                {
                    tc.BackColor = rc.Items[row].BackColor;
                }
                else if (!rc.EvenBackColor.IsEmpty)
                {
                    tc.BackColor = rc.EvenBackColor;
                }
                else if (!rc.BackColor.IsEmpty)
                {
                    tc.BackColor = rc.BackColor;
                }
                else if (this.Record.Rows[count].BackColorItems[row] is Color)
                {
                    tc.BackColor = (Color)(this.Record.Rows[count].BackColorItems[row]);
                }
                else if (this.Record.Rows[count].Items.Count > row && !this.Record.Rows[count].Items[row].BackColor.IsEmpty)
                {
                    tc.BackColor = this.Record.Rows[count].Items[row].BackColor;
                }
                else if (!_evenRowColor.IsEmpty)
                {
                    tc.BackColor = _evenRowColor;
                }
                else if (!tr.BackColor.IsEmpty)
                {
                    tc.BackColor = tr.BackColor;
                }
                else
                {
                    tc.BackColor = Color.White;
                }
            }
            else
            {
                if (rc.BackColorItems[row] is Color)
                {
                    tc.BackColor = (Color)(rc.BackColorItems[row]);
                }
                else if (rc.Items.Count > row && !rc.Items[row].BackColor.IsEmpty)
                {
                    tc.BackColor = rc.Items[row].BackColor;
                }
                else if (!rc.OddBackColor.IsEmpty)
                {
                    tc.BackColor = rc.OddBackColor;
                }
                else if (!rc.BackColor.IsEmpty)
                {
                    tc.BackColor = rc.BackColor;
                }
                else if (this.Record.Rows[count].BackColorItems[row] is Color)
                {
                    tc.BackColor = (Color)(this.Record.Rows[count].BackColorItems[row]);
                }
                else if (this.Record.Rows[count].Items.Count > row && !this.Record.Rows[count].Items[row].BackColor.IsEmpty)
                {
                    tc.BackColor = this.Record.Rows[count].Items[row].BackColor;
                }
                else if (!_oddRowColor.IsEmpty)
                {
                    tc.BackColor = _oddRowColor;
                }
                else if (!tr.BackColor.IsEmpty)
                {
                    tc.BackColor = tr.BackColor;
                }
                else
                {
                    tc.BackColor = Color.White;
                }
            }
            // Button cells only get top vertical alignment and DropDownList cells only middle,
            // leaving their horizontal alignment unset. Other types resolve horizontal alignment
            // cell, row, then Left, and vertical alignment cell, then row.
            switch (rc.Type)
            {
                case CellType.Button:
                    tc.VerticalAlign = VerticalAlign.Top;
                    break;
                case CellType.DropDownList:
                    tc.VerticalAlign = VerticalAlign.Middle;
                    break;
                default:
                    if (rc.HorizontalAlign == HorizontalAlign.NotSet)
                    {
                        tc.HorizontalAlign = tr.HorizontalAlign;
                    }
                    else
                    {
                        tc.HorizontalAlign = rc.HorizontalAlign;
                    }
                    if (tc.HorizontalAlign == HorizontalAlign.NotSet)
                    {
                        tc.HorizontalAlign = HorizontalAlign.Left;
                    }
                    if (rc.VerticalAlign == VerticalAlign.NotSet)
                    {
                        tc.VerticalAlign = tr.VerticalAlign;
                    }
                    else
                    {
                        tc.VerticalAlign = rc.VerticalAlign;
                    }
                    break;
            }


            // The Custom and non-Custom branch further down assigns Text on every path, so this
            // value does not reach the output.
            if (this.Record.Rows[count].Cells.Count == 0)
            {
                tc.Text = string.Empty;
            }
            else
            {
                tc.Text = HttpUtility.HtmlEncode(GetRecordCellText(rc, row));
            }
            // Fore color resolves the cell's item for this record, the cell, the record row's
            // item, the record row, then the control's ForeColor.
            if (rc.Items.Count > row && !rc.Items[row].ForeColor.IsEmpty)
            {
                tc.ForeColor = rc.Items[row].ForeColor;
            }
            else if (!rc.ForeColor.IsEmpty)
            {
                tc.ForeColor = rc.ForeColor;
            }
            else if (this.Record.Rows[count].Items.Count > row && !this.Record.Rows[count].Items[row].ForeColor.IsEmpty)
            {
                tc.ForeColor = this.Record.Rows[count].Items[row].ForeColor;
            }
            else if (!this.Record.Rows[count].ForeColor.IsEmpty)
            {
                tc.ForeColor = this.Record.Rows[count].ForeColor;
            }
            else
            {
                tc.ForeColor = this.ForeColor;
            }
            // Fonts merge as in CreateHeaderCell, with the record row's font instead of the header
            // row's, and non-bold results again get font-weight normal on the th.
            CompareFont(this.Font, this.Record.Rows[count].Font, rc.Font, tc.Font);
            if (tc.Font.Bold == false)
            {
                tc.Style.Add("FONT-WEIGHT", "normal");
            }
            // The column attribute holds the column index, row the Record.Rows index and rec the
            // record index.
            tc.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.COLUMN_NAME] = col.ToString();
            tc.Attributes["row"] = count.ToString();
            tc.Attributes["rec"] = row.ToString();
            if (rc.IsVirtualCell()) 
            {
                tc.Visible = false;
            }
            if (rc.Style != null && !string.Empty.Equals(rc.Style.Trim()))
            {
                string ss = rc.Style.Trim();
                while (ss.EndsWith(";"))
                {
                    ss = ss.Substring(0, ss.Length - 1);
                }
                string[] s = ss.Split(';');
                try
                {
                    for (int i = 0; i < s.Length; i++)
                    {
                        attribstr = s[i].Split(':')[0];
                        attribstr2 = s[i].Split(new char[] { ':' }, 2)[1];
                        tc.Style.Add(attribstr, attribstr2);
                    }
                }
                catch (Exception)
                {
                    tc.Style.Add(rc.Style, "");

                }
            }
            if (rc.CssClass != null && rc.CssClass != string.Empty)
            {
                tc.Attributes["class"] = rc.CssClass;
            }
            // Custom cells emit the text from GetRecordCellText unencoded as markup; every other
            // type is HTML-encoded inside nobr or span marked isText=true.
            if (rc.Type == CellType.Custom)
            {
                tc.Attributes["cellType"] = "Custom";
                tc.Text = GetRecordCellText(rc, row);
            }
            else
            {
                if (rc.NoBreak)
                {
                    tc.Text = "<nobr isText=\"true\">" + HttpUtility.HtmlEncode(GetRecordCellText(rc, row)) + "</nobr>";
                }
                else
                {
                    tc.Text = "<span isText=\"true\">" + HttpUtility.HtmlEncode(GetRecordCellText(rc, row))+"</span>";
                }
            }
            tc.Attributes["position"] = "4";
            #region ID属性を追加
            // The ID joins the control ID, Cell, Record.Rows index, column and record index: ID sp
            // with count 2, col 1 and row 0 gives sp_Cell_2_1_0. cellType is then set for every
            // cell, Custom for Custom cells and Label for the rest.
            tc.ID = this.ID + "_Cell_" + count + "_" + col + "_" + row;
            tc.Attributes["cellType"] = rc.Type == CellType.Custom ? "Custom" : "Label";
            #endregion
            return tc;
        }
        #endregion


        #region 共通メソッド
        /// <summary>
        /// Replaces each space with &amp;nbsp; so HTML keeps runs of spaces, e.g. a, two spaces, b
        /// becomes a&amp;nbsp;&amp;nbsp;b; null and empty strings are returned unchanged.
        /// </summary>
        private string ChangeSpaceToNbsp(string s)
        {
            if (s != null && s != string.Empty)
            {
                return s.Replace(" ", "&nbsp;");
            }
            return s;
        }
        #endregion

    }
    #endregion
}

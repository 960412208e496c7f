/*
 * Implements helper routines for the spreadsheet web control: turning font settings into inline
 * CSS, finding sort and tab-order cells, tracking merged-cell spans, raising button postback
 * events and building the two header tables shown in the design view. The span methods mark each
 * cell covered by a merged anchor with Left and Top, its 1-based column and row offset inside the
 * block. Cells dropped from a block are reset to the ControlClassDefaultValue LEFT and TOP.
 * SetCellSpan reads the anchor's current span formats and lets the Check*LeftValue and
 * Check*TopValue methods rewrite or reset the covered cells before it stores the new ColumnSpan
 * and RowSpan. GetHeaderRealCellIndex and GetRecordRealCellIndex read those offsets back to walk
 * from a covered cell to its anchor, and InitTabOrder fills the shared _tabNext, _tabPrevious,
 * _startInput, _endInput and _tabInputNumber fields with the cell IDs used for input tab order.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.Security;
using System.Collections.Generic;
using System.Diagnostics;

using System.Drawing.Design;
using System.IO;
using System.Text;
using System.Resources;

using TORTELIO.GKit.Web.Spreadsheet.Design;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    public sealed partial class GKitSpread : System.Web.UI.WebControls.WebControl, System.Web.UI.IPostBackEventHandler
    {
        #region "メソッド"
        /// <summary>
        ///  フォントスタイルの取得
        /// </summary>
        /// <param name="font">対象のフォント</param>
        /// <returns>フォントスタイルの文字列</returns>
        private string FontTranslator(System.Web.UI.WebControls.FontInfo font)
        {
            // Builds an inline CSS declaration list in which each property appears only when its
            // font setting is present, so a FontInfo with nothing set yields an empty string.
            System.Text.StringBuilder styleBuilder = new System.Text.StringBuilder();
            if (font.Names.Length > 0)
            {
                // Family names are joined with commas in their given order, so names {"serif",
                // "monospace"} give "font-family:serif,monospace;".
                styleBuilder.Append("font-family:" + StringArrayToString(font.Names, ',') + ";");
            }

            if (!font.Size.IsEmpty)
            {
                // Formatting with the invariant culture keeps the number independent of the server
                // culture, so a size such as 10.5pt is written with a dot.
                styleBuilder.Append("font-size:" + font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";");
            }

            if (font.Bold)
            {
                styleBuilder.Append("font-weight:bold;");
            }

            if (font.Italic)
            {
                styleBuilder.Append("font-style:Italic;");
            }

            // Decorations are gathered first because CSS takes them all in one text-decoration
            // property. Each token carries a leading space, so strikeout plus underline gives
            // "text-decoration: line-through underline;".
            string textDecorations = string.Empty;
            if (font.Strikeout)
            {
                textDecorations += " line-through";
            }
            if (font.Underline)
            {
                textDecorations += " underline";
            }
            if (font.Overline)
            {
                textDecorations += " overline";
            }
            // The property is left out entirely when none of the three decoration flags is set.
            if (textDecorations != string.Empty)
            {
                styleBuilder.Append("text-decoration:" + textDecorations + ";");
            }

            return styleBuilder.ToString();
        }

        /// <summary>
        ///  文字配列から文字列へ変換。
        /// </summary>
        /// <param name="array">[in] 文字配列</param>
        /// <param name="separator">[in] 区切り文字</param>
        /// <returns>文字列</returns>
        private static string StringArrayToString(string[] array, char separator)
        {
            // Works like joining with the separator: {"a","b","c"} and ',' give "a,b,c", a
            // one-element array gives that element alone, and an empty array gives an empty
            // string.
            if (array.Length == 0)
            {
                return string.Empty;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                // Only the first element is written without a preceding separator; every later
                // element is preceded by one.
                if (i == 0)
                {
                    sb.Append(array[0]);
                }
                else
                {
                    sb.Append(separator);
                    sb.Append(array[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        ///  ソートの設定
        /// </summary>
        /// <param name="header">ヘッダーのセル</param>
        /// <returns>設定したヘッダーのセル</returns>
        private string SetSort(HeaderCell header)
        {
            // Scans the record row layout in row-major order for the first cell whose Name equals
            // the header's Sort value and returns its position as "row,column". For example, the
            // fourth cell of the second row gives "1,3".
            try
            {
                for (int i = 0; i < this.Record.Rows.Count; i++)
                {
                    for (int j = 0; j < this.Record.Rows[i].Cells.Count; j++)
                    {
                        if (header.Sort.Equals(this.Record.Rows[i].Cells[j].Name))
                        {
                            // The first match wins, so a duplicate name later in the layout is
                            // never reported.
                            return i.ToString() + "," + j.ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception raised during the search is swallowed and reported the same way as
                // no match, as an empty string.
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        ///  入力タブの順番のチェック
        /// </summary>
        private void InitTabOrder()
        {
            // The shared tab-order fields are reset first, so a control with no records ends up
            // with no start, no end and a count of zero.
            _tabInputNumber = 0;
            _startInput = string.Empty;
            _endInput = string.Empty;

            // With no records the arrays are not reallocated, so _tabNext and _tabPrevious keep
            // whatever they held before this call.
            if (this.RecordCount < 1)
            {
                return;
            }

            // Both arrays are indexed [row, column, record] and hold cell element IDs. Entries for
            // cells outside the tab order stay null. The column dimension is Columns.Count, and
            // the loops below read Cells[colIndex] for every column index below that count.
            _tabNext = new string[this.Record.Rows.Count, this.Columns.Count, this.RecordCount];
            _tabPrevious = new string[this.Record.Rows.Count, this.Columns.Count, this.RecordCount];

            // These hold the coordinates of the last eligible cell seen; -1 means no eligible cell
            // has been found yet.
            int nowRowIndex = -1;
            int nowColIndex = -1;
            int nowRecordIndex = -1;

            // Set once the start of the chain has been recorded, so only the first link assigns
            // _startInput.
            bool flg = false;

            // Records form the outer loop, so the chain runs through every row and column of
            // record 0 before record 1, and within a record row by row from left to right.
            for (int recordIndex = 0; recordIndex < this.RecordCount; recordIndex++)
            {
                for (int rowIndex = 0; rowIndex < this.Record.Rows.Count; rowIndex++)
                {
                    // Only non-virtual cells at or right of HeaderColumn whose type is Text,
                    // Button, RadioButton, CheckBox, DropDownList or HyperLink join the chain.
                    for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
                    {
                        // 基本列の位置を過ぎたら
                        if (colIndex >= this.HeaderColumn)
                        {
                            // 仮想のセルではないなら
                            if (!this.Record.Rows[rowIndex].Cells[colIndex].IsVirtualCell())
                            {
                                // 入力タブで必要なタイプであるか
                                if (this.Record.Rows[rowIndex].Cells[colIndex].Type == CellType.Text
                                || this.Record.Rows[rowIndex].Cells[colIndex].Type == CellType.Button
                                || this.Record.Rows[rowIndex].Cells[colIndex].Type == CellType.RadioButton
                                || this.Record.Rows[rowIndex].Cells[colIndex].Type == CellType.CheckBox
                                || this.Record.Rows[rowIndex].Cells[colIndex].Type == CellType.DropDownList
                                || this.Record.Rows[rowIndex].Cells[colIndex].Type == CellType.HyperLink)
                                {
                                    // 最初の値でないなら
                                    if (nowRowIndex != -1)
                                    {
                                        // Each eligible cell after the first is linked both ways
                                        // with the one before it. For eligible cells A, B, C in
                                        // visiting order this gives next[A]=B, next[B]=C,
                                        // previous[B]=A, previous[C]=B, _startInput=A, _endInput=C
                                        // and _tabInputNumber=2. IDs have the form
                                        // ID_Cell_row_column_record.
                                        _tabNext[nowRowIndex, nowColIndex, nowRecordIndex] = this.ID + "_Cell_" + rowIndex + "_" + colIndex + "_" + recordIndex;
                                        _tabPrevious[rowIndex, colIndex, recordIndex] = this.ID + "_Cell_" + nowRowIndex + "_" + nowColIndex + "_" + nowRecordIndex;
                                        if (!flg)
                                        {
                                            // The previous cell of the second eligible cell is the
                                            // first eligible cell, so _startInput gets its ID.
                                            // With only one eligible cell no link is made, and
                                            // both start and end stay empty.
                                            _startInput = _tabPrevious[rowIndex, colIndex, recordIndex];
                                            flg = true;
                                        }
                                        // This is overwritten on every link, so after the loops it
                                        // holds the ID of the last eligible cell.
                                        _endInput = _tabNext[nowRowIndex, nowColIndex, nowRecordIndex];
                                        // Counts links, which is one less than the number of
                                        // eligible cells.
                                        this._tabInputNumber += 1;
                                    }
                                    // The current cell becomes the predecessor of the next
                                    // eligible cell.
                                    nowRowIndex = rowIndex;
                                    nowColIndex = colIndex;
                                    nowRecordIndex = recordIndex;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  入力タブの順番で先頭のセル
        /// </summary>
        /// <returns>先頭のセルのID</returns>
        private string GetStartCell()
        {
            // Returns the ID of the first non-virtual cell at or right of HeaderColumn. It uses
            // the same visiting order and ID format as InitTabOrder but no cell type filter, so it
            // can differ from _startInput.
            if (this.RecordCount < 1)
            {
                return null;
            }

            for (int recordIndex = 0; recordIndex < this.RecordCount; recordIndex++)
            {
                for (int rowIndex = 0; rowIndex < this.Record.Rows.Count; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
                    {
                        // 基本列の位置を過ぎたら
                        if (colIndex >= this.HeaderColumn)
                        {
                            // 仮想のセルではないなら
                            if (!this.Record.Rows[rowIndex].Cells[colIndex].IsVirtualCell())
                            {
                                // Returns on the first match. Null comes back when there are no
                                // records or when every candidate cell is virtual.
                                return this.ID + "_Cell_" + rowIndex + "_" + colIndex + "_" + recordIndex;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///  入力タブの順番で最後のセル
        /// </summary>
        /// <returns>最後のセルのID</returns>
        private string GetEndCell()
        {
            // Stays null when nothing qualifies. Otherwise each qualifying cell overwrites it, so
            // the last one in visiting order is returned.
            string endCell = null;

            if (this.RecordCount < 1)
            {
                return null;
            }

            for (int recordIndex = 0; recordIndex < this.RecordCount; recordIndex++)
            {
                for (int rowIndex = 0; rowIndex < this.Record.Rows.Count; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
                    {
                        // 基本列の位置を過ぎたら
                        if (colIndex >= this.HeaderColumn)
                        {
                            // 仮想のセルではないなら
                            if (!this.Record.Rows[rowIndex].Cells[colIndex].IsVirtualCell())
                            {
                                // No cell type is checked here, so the result can be a cell that
                                // InitTabOrder leaves out of the chain.
                                endCell = this.ID + "_Cell_" + rowIndex + "_" + colIndex + "_" + recordIndex;
                            }
                        }
                    }
                }
            }

            return endCell;
        }

        /// <summary>
        ///  ヘッダーの左値のチェック
        /// </summary>
        /// <param name="columnIndex">[in] チェック対象列の位置（文字）</param>
        /// <param name="rowIndex">[in] チェック対象列の位置（行）</param>
        /// <param name="oldValue">[in] 古い値</param>
        /// <param name="newValue">[in] 新しい値</param>
        /// <param name="forceCheck">[in] チェックを強制するかどうか</param>
        private void CheckHeaderLeftValue(int columnIndex, int rowIndex, int oldValue, int newValue, bool forceCheck)
        {
            // 取得できないためなにもしない
            if (this.Header == null)
            {
                return;
            }
            // 強制的なチェックでない場合
            if (!forceCheck)
            {
                // いずれか値が不正の場合
                if (oldValue < 0 || newValue < 0)
                {
                    // なにもしない
                    return;
                }
                // 値が変わっていない場合
                if (oldValue == newValue)
                {
                    // なにもしない
                    return;
                }
            }

            // 値に-１が入っている場合
            if (columnIndex == -1)
            {
                // When forceCheck is true, the negative and unchanged-value guards above are
                // skipped. This lets SetCellSpanInHeader re-mark a span whose old and new values
                // are equal, and the growing branch below then runs because newValue >= oldValue.
                return;
            }
            
            // 列の数
            int numColumns = this.Header.Rows[rowIndex].Cells.Count;

            // 増やすとき
            if (newValue >= oldValue)
            {
                // Growing or forced: every covered column offset i from 1 to newValue-1 that lies
                // inside the row is rewritten, not only the newly added ones. For each row j of
                // the anchor's RowSpanFormat, the covered cell gets Left=i+1 and Top=j+1. A column
                // span of 3 at column 1 with a row span of 1 gives the cells at columns 2 and 3
                // Left 2 and 3, both with Top 1.
                for (int i = 1; ((i + columnIndex) < numColumns) && (i < newValue); i++)
                {
                    // RowSpanFormat is read before SetCellSpan stores any new RowSpan, so the rows
                    // marked here follow the anchor's row span as it stood when the call began.
                    for (int j = 0; j < this.Header.Rows[rowIndex].Cells[columnIndex].RowSpanFormat; j++)
                    {
                        this.Header.Rows[rowIndex + j].Cells[i + columnIndex].Left = i + 1;
                        this.Header.Rows[rowIndex + j].Cells[i + columnIndex].Top = j + 1;
                    }
                }
            }
            // 減らすとき
            else
            {
                // Shrinking: only the columns dropped from the block, offsets newValue through
                // oldValue-1, are reset to the default Left and Top. Going from 3 to 1 resets the
                // cells one and two columns right of the anchor.
                for (int i = newValue; ((i + columnIndex) < numColumns) && (i < oldValue); i++)
                {
                    for (int j = 0; j < this.Header.Rows[rowIndex].Cells[columnIndex].RowSpanFormat; j++)
                    {
                        this.Header.Rows[rowIndex + j].Cells[i + columnIndex].Left = ConstUtility.ControlClassDefaultValue.LEFT;
                        this.Header.Rows[rowIndex + j].Cells[i + columnIndex].Top = ConstUtility.ControlClassDefaultValue.TOP;
                    }
                }
            }
        }

        /// <summary>
        ///  ヘッダーの上値のチェック
        /// </summary>
        /// <param name="columnIndex">[in] チェック対象列の位置（文字）</param>
        /// <param name="rowIndex">[in] チェック対象列の位置（行）</param>
        /// <param name="oldValue">[in] 古い値</param>
        /// <param name="newValue">[in] 新しい値</param>
        /// <param name="forceCheck">[in] チェックを強制するかどうか</param>
        private void CheckHeaderTopValue(int columnIndex, int rowIndex, int oldValue, int newValue, bool forceCheck)
        {
            // 取得できないためなにもしない
            if ((this.Header == null) || (this == null))
            {
                return;
            }
            // 強制的なチェックでない場合
            if (!forceCheck)
            {
                // いずれか値が不正の場合
                if (oldValue < 0 || newValue < 0)
                {
                    // なにもしない
                    return;
                }
                // 値が変わっていない場合
                if (oldValue == newValue)
                {
                    // なにもしない
                    return;
                }
            }

            // 行の数
            int numRows = this.Header.Rows.Count;

            // 値に-１が入っている場合
            if (rowIndex == -1 || columnIndex == -1)
            {
                return;
            }

            // 増やすとき
            if (newValue >= oldValue)
            {
                // This is the vertical mirror of the left check. Covered rows at offsets 1 to
                // newValue-1 below the anchor, bounded by the header's row count, get Top=i+1, and
                // each column j of the anchor's ColumnSpanFormat gets Left=j+1. With both spans 2
                // at (row 0, column 0), cell (1,0) gets Top 2, Left 1 and cell (1,1) gets Top 2,
                // Left 2.
                for (int i = 1; ((i + rowIndex) < numRows) && (i < newValue); i++)
                {
                    // ColumnSpanFormat is read before SetCellSpan stores the new ColumnSpan, so
                    // the columns marked here follow the anchor's column span from before the
                    // call.
                    for (int j = 0; j < this.Header.Rows[rowIndex].Cells[columnIndex].ColumnSpanFormat; j++)
                    {
                        this.Header.Rows[i + rowIndex].Cells[columnIndex + j].Top = i + 1;
                        this.Header.Rows[i + rowIndex].Cells[columnIndex + j].Left = j + 1;
                    }
                }
            }
            // 減らすとき
            else
            {
                // Shrinking: only rows at offsets newValue through oldValue-1 below the anchor are
                // reset to the default Top and Left.
                for (int i = newValue; ((i + rowIndex) < numRows) && (i < oldValue); i++)
                {
                    for (int j = 0; j < this.Header.Rows[rowIndex].Cells[columnIndex].ColumnSpanFormat; j++)
                    {
                        this.Header.Rows[i + rowIndex].Cells[columnIndex + j].Top = ConstUtility.ControlClassDefaultValue.TOP;
                        this.Header.Rows[i + rowIndex].Cells[columnIndex + j].Left = ConstUtility.ControlClassDefaultValue.LEFT;
                    }
                }
            }
        }

        /// <summary>
        ///  レコードの左値のチェック
        /// </summary>
        /// <param name="columnIndex">[in] チェック対象列の位置（文字）</param>
        /// <param name="rowIndex">[in] チェック対象列の位置（行）</param>
        /// <param name="oldValue">[in] 古い値</param>
        /// <param name="newValue">[in] 新しい値</param>
        /// <param name="forceCheck">[in] チェックを強制するかどうか</param>
        private void CheckRecordLeftValue(int columnIndex, int rowIndex, int oldValue, int newValue, bool forceCheck)
        {
            // 取得できないためなにもしない
            if (this.Record == null)
            {
                return;
            }
            // 強制的なチェックでない場合
            if (!forceCheck)
            {
                // いずれか値が不正の場合
                if (oldValue < 0 || newValue < 0)
                {
                    // なにもしない
                    return;
                }
                // 値が変わっていない場合
                if (oldValue == newValue)
                {
                    // なにもしない
                    return;
                }
            }

            // 値に-１が入っている場合
            if (columnIndex == -1)
            {
                // The guards and marking match CheckHeaderLeftValue, applied to the record row
                // layout instead of the header.
                return;
            }

            // 列の数
            int numColumns = this.Record.Rows[rowIndex].Cells.Count;

            // 増やすとき
            if (newValue >= oldValue)
            {
                // Growing or forced: the covered record cell at column offset i and row offset j
                // gets Left=i+1 and Top=j+1. For example, a column span of 2 at column 4 marks
                // column 5 with Left 2.
                for (int i = 1; ((i + columnIndex) < numColumns) && (i < newValue); i++)
                {
                    for (int j = 0; j < this.Record.Rows[rowIndex].Cells[columnIndex].RowSpanFormat; j++)
                    {
                        this.Record.Rows[rowIndex + j].Cells[i + columnIndex].Left = i + 1;
                        this.Record.Rows[rowIndex + j].Cells[i + columnIndex].Top = j + 1;
                    }
                }
            }
            // 減らすとき
            else
            {
                // Shrinking resets only the columns removed from the block to the default Left and
                // Top.
                for (int i = newValue; ((i + columnIndex) < numColumns) && (i < oldValue); i++)
                {
                    for (int j = 0; j < this.Record.Rows[rowIndex].Cells[columnIndex].RowSpanFormat; j++)
                    {
                        this.Record.Rows[rowIndex + j].Cells[i + columnIndex].Left = ConstUtility.ControlClassDefaultValue.LEFT;
                        this.Record.Rows[rowIndex + j].Cells[i + columnIndex].Top = ConstUtility.ControlClassDefaultValue.TOP;
                    }
                }
            }
        }

        /// <summary>
        ///  レコードの上値のチェック
        /// </summary>
        /// <param name="columnIndex">[in] チェック対象列の位置（文字）</param>
        /// <param name="rowIndex">[in] チェック対象列の位置（行）</param>
        /// <param name="oldValue">[in] 古い値</param>
        /// <param name="newValue">[in] 新しい値</param>
        /// <param name="forceCheck">[in] チェックを強制するかどうか</param>
        private void CheckRecordTopValue(int columnIndex, int rowIndex, int oldValue, int newValue, bool forceCheck)
        {
            // 取得できないためなにもしない
            if ((this.Record == null) || (this == null))
            {
                return;
            }
            // 強制的なチェックでない場合
            if (!forceCheck)
            {
                // いずれか値が不正の場合
                if (oldValue < 0 || newValue < 0)
                {
                    // なにもしない
                    return;
                }
                // 値が変わっていない場合
                if (oldValue == newValue)
                {
                    // なにもしない
                    return;
                }
            }

            // 行の数
            int numRows = this.Record.Rows.Count;

            // 値に-１が入っている場合
            if (rowIndex == -1 || columnIndex == -1)
            {
                return;
            }

            // 増やすとき
            if (newValue >= oldValue)
            {
                // Vertical marking over the record rows, bounded by the record row count, the same
                // as CheckHeaderTopValue.
                for (int i = 1; ((i + rowIndex) < numRows) && (i < newValue); i++)
                {
                    for (int j = 0; j < this.Record.Rows[rowIndex].Cells[columnIndex].ColumnSpanFormat; j++)
                    {
                        this.Record.Rows[i + rowIndex].Cells[columnIndex + j].Top = i + 1;
                        this.Record.Rows[i + rowIndex].Cells[columnIndex + j].Left = j + 1;
                    }
                }
            }
            // 減らすとき
            else
            {
                // Shrinking resets only the rows removed below the anchor.
                for (int i = newValue; ((i + rowIndex) < numRows) && (i < oldValue); i++)
                {
                    for (int j = 0; j < this.Record.Rows[rowIndex].Cells[columnIndex].ColumnSpanFormat; j++)
                    {
                        this.Record.Rows[i + rowIndex].Cells[columnIndex + j].Top = ConstUtility.ControlClassDefaultValue.TOP;
                        this.Record.Rows[i + rowIndex].Cells[columnIndex + j].Left = ConstUtility.ControlClassDefaultValue.LEFT;
                    }
                }
            }
        }

        /// <summary>
        ///  ヘッダー行の仮想セルはない実取得
        /// </summary>
        /// <param name="cellRowIndex">[in] 行の位置</param>
        /// <param name="cellColIndex">[in] 列の位置</param>
        /// <returns>実際の行と列</returns>
        internal int[] GetHeaderRealCellIndex(int cellColIndex, int cellRowIndex)
        {
            // Returns {column, row} of the anchor cell that owns the given position. Index 0 is
            // the column and index 1 is the row, matching the parameter order with the column
            // first.
            int[] realIndex = new int[2];

            // 存在しない
            if ((this.Header.Rows[cellRowIndex] == null) || (this == null))
            {
                // -1 in both slots means the requested header row is missing.
                realIndex[0] = -1;
                realIndex[1] = -1;
                return realIndex;
            }

            // 仮想のセルだった場合
            if (this.Header.Rows[cellRowIndex].Cells[cellColIndex].IsVirtualCell())
            {
                // 単位セルより左にあるセルの仮想のセル（下の行に移動）
                if ((this.Header.Rows[cellRowIndex].Cells[cellColIndex].Left != 1) && (this.Header.Rows[cellRowIndex].Cells[cellColIndex].Top == 1))
                {
                    // A covered cell in the anchor's first row steps left by Left-1, so Left=3 at
                    // column 5 leads to column 3.
                    cellColIndex = cellColIndex - (this.Header.Rows[cellRowIndex].Cells[cellColIndex].Left - 1);
                }

                // 単位セルより上にあるセルの仮想のセル（下の行に移動）
                else if ((this.Header.Rows[cellRowIndex].Cells[cellColIndex].Top != 1) && (this.Header.Rows[cellRowIndex].Cells[cellColIndex].Left == 1))
                {
                    // A covered cell in the anchor's first column steps up by Top-1, so Top=2 at
                    // row 4 leads to row 3.
                    cellRowIndex = cellRowIndex - (this.Header.Rows[cellRowIndex].Cells[cellColIndex].Top - 1);
                }

                // どちらともの仮想のセル（左に右に移動）
                else
                {
                    // For a covered cell both right of and below the anchor, the column is moved
                    // first and then the row, by the Top of the cell at the already-moved column.
                    // With offsets marked as the Check methods set them, Left=2 and Top=2 at
                    // (column 3, row 3) lead to (column 2, row 2).
                    cellColIndex = cellColIndex - (this.Header.Rows[cellRowIndex].Cells[cellColIndex].Left - 1);
                    cellRowIndex = cellRowIndex - (this.Header.Rows[cellRowIndex].Cells[cellColIndex].Top - 1);
                }
            }

            // Positions of non-virtual cells are returned unchanged.
            realIndex[0] = cellColIndex;
            realIndex[1] = cellRowIndex;
            return realIndex;
        }

        /// <summary>
        ///  ヘッダー行の仮想セルはない実取得
        /// </summary>
        /// <param name="cellRowIndex">[in] 行の位置</param>
        /// <param name="cellColIndex">[in] 列の位置</param>
        /// <returns>実際の拡張セル</returns>
        internal HeaderCell GetHeaderRealCell(int cellColIndex, int cellRowIndex)
        {
            // 取得できないためなにもしない
            if ((this.Header == null) || (this == null))
            {
                return null;
            }

            // The anchor position is computed twice, once for the row index ([1]) and once for the
            // column index ([0]), and the cell found there in Header.Rows is returned.
            HeaderCell cell = new HeaderCell();
            cell = this.Header.Rows[this.GetHeaderRealCellIndex(cellColIndex, cellRowIndex)[1]].Cells[this.GetHeaderRealCellIndex(cellColIndex, cellRowIndex)[0]];

            return cell;
        }

        /// <summary>
        ///  レコード行の仮想セルはない実取得
        /// </summary>
        /// <param name="cellRowIndex">[in] 行の位置</param>
        /// <param name="cellColIndex">[in] 列の位置</param>
        /// <returns>実際の行と列</returns>
        internal int[] GetRecordRealCellIndex(int cellColIndex, int cellRowIndex)
        {
            // Same mapping as GetHeaderRealCellIndex, applied to the record row layout; -1 in both
            // slots means the row is missing.
            int[] realIndex = new int[2];

            // 存在しない
            if ((this.Record.Rows[cellRowIndex] == null) || (this == null))
            {
                realIndex[0] = -1;
                realIndex[1] = -1;
                return realIndex;
            }

            // 仮想のセルだった場合
            if (this.Record.Rows[cellRowIndex].Cells[cellColIndex].IsVirtualCell())
            {
                // 単位セルより左にあるセルの仮想のセル（下の行に移動）
                if ((this.Record.Rows[cellRowIndex].Cells[cellColIndex].Left != 1) && (this.Record.Rows[cellRowIndex].Cells[cellColIndex].Top == 1))
                {
                    // A covered cell in the anchor's first row steps left by Left-1.
                    cellColIndex = cellColIndex - (this.Record.Rows[cellRowIndex].Cells[cellColIndex].Left - 1);
                }

                // 単位セルより上にあるセルの仮想のセル（下の行に移動）
                else if ((this.Record.Rows[cellRowIndex].Cells[cellColIndex].Top != 1) && (this.Record.Rows[cellRowIndex].Cells[cellColIndex].Left == 1))
                {
                    // A covered cell in the anchor's first column steps up by Top-1.
                    cellRowIndex = cellRowIndex - (this.Record.Rows[cellRowIndex].Cells[cellColIndex].Top - 1);
                }

                // どちらともの仮想のセル（左に右に移動）
                else
                {
                    // For a covered cell right of and below the anchor, the column is moved first
                    // and then the row, by the Top read at the moved column.
                    cellColIndex = cellColIndex - (this.Record.Rows[cellRowIndex].Cells[cellColIndex].Left - 1);
                    cellRowIndex = cellRowIndex - (this.Record.Rows[cellRowIndex].Cells[cellColIndex].Top - 1);
                }
            }

            realIndex[0] = cellColIndex;
            realIndex[1] = cellRowIndex;
            return realIndex;
        }

        /// <summary>
        ///  レコード行の仮想セルはない実取得
        /// </summary>
        /// <param name="cellRowIndex">[in] 行の位置</param>
        /// <param name="cellColIndex">[in] 列の位置</param>
        /// <returns>実際の行と列</returns>
        internal RecordCell GetRecordRealCell(int cellColIndex, int cellRowIndex)
        {
            // 取得できないためなにもしない
            if ((this.Record == null) || (this == null))
            {
                return null;
            }

            RecordCell cell = new RecordCell();
            // The record row and cell are picked with the anchor position computed by
            // GetRecordRealCellIndex, using [1] for the row and [0] for the column.
            cell = this.Record.Rows[this.GetRecordRealCellIndex(cellColIndex, cellRowIndex)[1]].Cells[this.GetRecordRealCellIndex(cellColIndex, cellRowIndex)[0]];

            return cell;
        }

        /// <summary>
        ///  セルの結合
        /// </summary>
        /// <param name="flag">[in] フラグ(０：ヘッダー、１：詳細)</param>
        /// <param name="colIndex">[in] 対象セルの列の位置</param>
        /// <param name="rowIndex">[in] 対象セルの行の位置</param>
        /// <param name="columnSpan">[in] 結合する列数</param>
        /// <param name="rowSpan">[in] 結合する行数</param>
        /// <param name="forceCheck">[in] 強制的にセルのスパンをチェックするか</param>
        internal void SetCellSpan(TableObjectFlag flag, int colIndex, int rowIndex, int columnSpan, int rowSpan, bool forceCheck)
        {
            // The flag chooses the header or the record layout; any other flag value changes
            // nothing. The checks run before ColumnSpan and RowSpan are stored, because they
            // compare the anchor's current span formats, as old values, against the requested
            // ones.
            if (flag == TableObjectFlag.Header)
            {
                // Both checks run before either span is stored, so each one marks the covered
                // cells using the anchor's other span as it was before this call.
                CheckHeaderLeftValue(colIndex, rowIndex, this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat, columnSpan, forceCheck);
                CheckHeaderTopValue(colIndex, rowIndex, this.Header.Rows[rowIndex].Cells[colIndex].RowSpanFormat, rowSpan, forceCheck);
                this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpan = columnSpan;
                this.Header.Rows[rowIndex].Cells[colIndex].RowSpan = rowSpan;
            }
            else if (flag == TableObjectFlag.Record)
            {
                CheckRecordLeftValue(colIndex, rowIndex, this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat, columnSpan, forceCheck);
                CheckRecordTopValue(colIndex, rowIndex, this.Record.Rows[rowIndex].Cells[colIndex].RowSpanFormat, rowSpan, forceCheck);
                this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpan = columnSpan;
                this.Record.Rows[rowIndex].Cells[colIndex].RowSpan = rowSpan;
            }
        }

        /// <summary>
        ///  ヘッダーのセルの結合を設定
        /// </summary>
        internal void SetCellSpanInHeader()
        {
            // Replays the spans already stored on every anchor, meaning each non-virtual cell
            // whose column or row span format is not 1. forceCheck is true, so the Left and Top
            // markers of all covered cells are rewritten even though the requested spans equal the
            // current ones.
            for (int rowIndex = 0; rowIndex < this.Header.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < this.Header.Rows[rowIndex].Cells.Count; colIndex++)
                {
                    // 仮想のセルではない場合
                    if (!this.Header.Rows[rowIndex].Cells[colIndex].IsVirtualCell())
                    {
                        // １でない場合
                        if ((this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat != 1) || (this.Header.Rows[rowIndex].Cells[colIndex].RowSpanFormat != 1))
                        {
                            // After an anchor with a column span, the index is advanced once more
                            // inside the loop. Together with the loop's own increment, this skips
                            // the column right after the anchor, while columns further along are
                            // still checked.
                            SetCellSpan(TableObjectFlag.Header, colIndex, rowIndex, this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat, this.Header.Rows[rowIndex].Cells[colIndex].RowSpanFormat, true);

                            // 列のスパンがある場合
                            if (this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat != 1)
                            {
                                // １ずれる（次の列にいけないため）
                                colIndex++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  レコードのセルの結合を設定
        /// </summary>
        internal void SetCellSpanInRecord()
        {
            // Same replay as SetCellSpanInHeader, applied to the record layout.
            for (int rowIndex = 0; rowIndex < this.Record.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < this.Record.Rows[rowIndex].Cells.Count; colIndex++)
                {
                    // 仮想のセルではない場合
                    if (!this.Record.Rows[rowIndex].Cells[colIndex].IsVirtualCell())
                    {
                        // １でない場合
                        if ((this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat != 1) || (this.Record.Rows[rowIndex].Cells[colIndex].RowSpanFormat != 1))
                        {
                            SetCellSpan(TableObjectFlag.Record, colIndex, rowIndex, this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat, this.Record.Rows[rowIndex].Cells[colIndex].RowSpanFormat, true);

                            // 列のスパンがある場合
                            if (this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat != 1)
                            {
                                // １ずれる（次の列にいけないため）
                                colIndex++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///  セルの結合（論理行に合わせて）
        /// </summary>
        /// <param name="flag">[in] フラグ(０：ヘッダー、１：詳細)</param>
        /// <param name="colIndex">[in] 対象セルの列の位置</param>
        /// <param name="rowIndex">[in] 対象セルの行の位置</param>
        /// <param name="kubun">[in] 列か行か</param>
        /// <param name="forceCheck">[in] 強制的にセルのスパンをチェックするか</param>
        internal void SetCellSpan(TableObjectFlag flag, int colIndex, int rowIndex, TableObjectFlag kubun, bool forceCheck)
        {
            // Widens the anchor by exactly one column or one row. kubun Column grows ColumnSpan
            // and kubun Row grows RowSpan; any other kubun or flag value changes nothing. For
            // example, a header anchor with ColumnSpanFormat 2 is checked with old 2 and new 3,
            // which marks the covered cells at column offsets 1 and 2 before ColumnSpan becomes 3.
            if (flag == TableObjectFlag.Header)
            {
                if (kubun == TableObjectFlag.Column)
                {
                    CheckHeaderLeftValue(colIndex, rowIndex, this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat, this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat + 1, forceCheck);
                    this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpan = this.Header.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat + 1;
                }
                else if (kubun == TableObjectFlag.Row)
                {
                    CheckHeaderTopValue(colIndex, rowIndex, this.Header.Rows[rowIndex].Cells[colIndex].RowSpanFormat, this.Header.Rows[rowIndex].Cells[colIndex].RowSpanFormat + 1, forceCheck);
                    this.Header.Rows[rowIndex].Cells[colIndex].RowSpan = this.Header.Rows[rowIndex].Cells[colIndex].RowSpanFormat + 1;
                }
            }
            else if (flag == TableObjectFlag.Record)
            {
                if (kubun == TableObjectFlag.Column)
                {
                    CheckRecordLeftValue(colIndex, rowIndex, this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat, this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat + 1, forceCheck);
                    this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpan = this.Record.Rows[rowIndex].Cells[colIndex].ColumnSpanFormat + 1;
                }
                else if (kubun == TableObjectFlag.Row)
                {
                    CheckRecordTopValue(colIndex, rowIndex, this.Record.Rows[rowIndex].Cells[colIndex].RowSpanFormat, this.Record.Rows[rowIndex].Cells[colIndex].RowSpanFormat + 1, forceCheck);
                    this.Record.Rows[rowIndex].Cells[colIndex].RowSpan = this.Record.Rows[rowIndex].Cells[colIndex].RowSpanFormat + 1;
                }
            }
        }

        /// <summary>
        ///  ボタンクリックイベント追加
        /// </summary>
        public event ButtonEventHandler ButtonClick
        {
            // The Synchronized option makes each accessor lock on the control instance, so
            // concurrent add and remove calls on _buttonClick are serialized.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _buttonClick += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _buttonClick -= value;
            }
        }

        /// <summary>
        ///  ボタンクリックイベント
        /// </summary>
        /// <param name="e">[in] ボタンイベントの引数</param>
        private void OnButtonClick(ButtonEventArgs e)
        {
            // The event is raised only when at least one handler is attached, with the control
            // itself as sender.
            if (_buttonClick != null)
            {
                // イベント発行
                _buttonClick.Invoke(this, e);
            }
        }

        /// <summary>
        ///  IPostBackEventHandlerインターフェイスを実装する
        /// </summary>
        /// <param name="eventArgument">[in] イベントの引数</param>
        public void RaisePostBackEvent(string eventArgument)
        {
            // ボタン行などの情報を扱う
            int rIndex = eventArgument.IndexOf("R");
            int cIndex;
            // The argument has the form <row>R<column>C<record>. For "2R5C0", R is at 1 and C is
            // at 3, so the row is 2, the column is the text between them ("5") and the record is
            // the rest ("0"). A missing R or C, or a non-numeric part, makes Substring or
            // int.Parse throw, and then no event is raised.
            int rowIndex = int.Parse(eventArgument.Substring(0, rIndex));
            cIndex = eventArgument.IndexOf("C");
            int colIndex = int.Parse(eventArgument.Substring(rIndex + 1, cIndex - (rIndex + 1)));
            int recordIndex = int.Parse(eventArgument.Substring(cIndex + 1));
            // Values are passed to ButtonEventArgs in row, column, record order.
            ButtonEventArgs e = new ButtonEventArgs(rowIndex, colIndex, recordIndex);
            OnButtonClick(e);
        }


        /// <summary>
        ///  コントロールのHTMLタグを取得
        /// </summary>
        /// <param name="control">[in] HTMLに変換したいコントロール</param>
        /// <returns>HTMLタグ</returns>
        private string RenderControlToString(System.Web.UI.Control control)
        {
            // Renders the control's markup into an in-memory StringBuilder through a StringWriter
            // wrapped by an HtmlTextWriter, and returns the builder's text.
            System.Text.StringBuilder stringHtmlBuilder = new System.Text.StringBuilder();
            System.IO.StringWriter stringWriter = new System.IO.StringWriter(stringHtmlBuilder);
            System.Web.UI.HtmlTextWriter htmlTextWriter = new System.Web.UI.HtmlTextWriter(stringWriter);
            control.RenderControl(htmlTextWriter);
            return stringHtmlBuilder.ToString();
        }

        /// <summary>
        ///  メッセージボックスでオブジェクトの内容を表示する（デバッグ用）
        /// </summary>
        /// <param name="value">[in] 表示したいオブジェクト</param>
        /// <returns>メッセージボックスのリザルト</returns>
        private static System.Windows.Forms.DialogResult MessageBoxShow(Object value)
        {
            // Shows value.ToString() in a modal dialog with only an OK button and the
            // ServiceNotification option, and returns the button pressed once it is dismissed.
            return System.Windows.Forms.MessageBox.Show(
                value.ToString(),
                "デバッグ",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.None,
                System.Windows.Forms.MessageBoxDefaultButton.Button1,
                System.Windows.Forms.MessageBoxOptions.ServiceNotification);
        }

        /// <summary>
        ///  ファイルにオブジェクトの内容を出力する（デバッグ用）
        /// </summary>
        /// <param name="value">[in] 書き込みたいオブジェクト</param>
        private static void PrintFile(Object value)
        {
            // Opens a fixed path with FileMode.Append, which creates the file when absent and
            // otherwise adds to its end, and writes UTF-8 text.
            FileStream fs = new FileStream(@"C:\TEMP\TORTELIO.GKit.Web.Spreadsheet.Debug.txt", FileMode.Append);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);
            // A string is written as a single line; any other value is first tried as a sequence.
            if (value is string)
            {
                sw.Write(value + System.Environment.NewLine);
            }
            else
            {
                System.Collections.IEnumerable list = null;
                try
                {
                    // A value that is not IEnumerable makes the cast throw, and the catch writes
                    // its ToString() instead. Each element of a sequence is followed by a comma,
                    // so {1,2} becomes "1,2," and then a newline.
                    list = (System.Collections.IEnumerable)value;
                    foreach (Object tmp in list)
                    {
                        sw.Write(tmp.ToString() + ",");
                    }
                    sw.Write(System.Environment.NewLine);
                }
                catch (Exception)
                {
                    // If enumeration throws partway through, the elements already written stay in
                    // the file ahead of this fallback line.
                    sw.Write(value.ToString() + System.Environment.NewLine);
                }
            }

            // The writer is closed before the stream so that its buffered text reaches the file.
            sw.Close();
            fs.Close();
        }

        /// <summary>
        ///  デザインビューで左上のテーブルの作成
        /// </summary>
        /// <returns>左上のテーブル</returns>
        private BaseTable CreateDesignTopLeftTable()
        {
            // table作成
            BaseTable topLeftTable = new BaseTable();

            // ID設定
            topLeftTable.ID = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.TOP_LEFT_TABLE_ID;

            // セルの内部余白
            if (this.CellPadding >= 0)
            {
                // A negative CellPadding falls back to the default padding constant; zero and
                // positive values are used as set.
                topLeftTable.CellPadding = this.CellPadding;
            }
            else
            {
                topLeftTable.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
            }

            // TableRowオブジェクトとTableCellオブジェクトを作成
            TableRow row;
            TableHeaderCell cell;

            // カラム設定
            StringBuilder cols = new StringBuilder();
            // One <col> element is written per column of the fixed-left region, columns 0 through
            // _headerCol+_fixCol-1. The element is the same whether or not the column has a width.
            cols.Append("<colgroup>");
            for (int i = 0; i < this._headerCol + this._fixCol; i++)
            {
                if (this.Columns[i].Width.IsEmpty)
                {
                    cols.Append(Environment.NewLine);
                    cols.Append("<col id='' >");
                }
                else
                {
                    cols.Append(Environment.NewLine);
                    cols.Append("<col id='' >");
                }
            }
            cols.Append(Environment.NewLine);
            cols.Append("</colgroup>");
            // The colgroup markup is handed to the table as a ready-made string through its
            // ColGroup property.
            topLeftTable.ColGroup = cols.ToString();

            // table設定
            topLeftTable.Style.Add("table-layout", "fixed");
            topLeftTable.Style.Add("height", "100%");
            topLeftTable.Style.Add("border-collapse", "collapse");

            // ヘッダ行数分回す
            for (int i = 0; i < this.Header.Rows.Count; i++)
            {
                // テーブルの行を作成
                row = CreateHeaderRow(i);

                // 左上部分に使われるセルを作成
                for (int j = 0; j < (this._headerCol + this._fixCol); j++)
                {
                    // テーブルのセルを作成
                    cell = CreateHeaderCell(i, j, row);
                    // Each header row is rebuilt with only the cells of the left region. The same
                    // header row index i and column index j are passed to CreateHeaderCell as in
                    // the full layout.
                    row.Cells.Add(cell);
                    cell.Dispose();
                }

                // 行を追加
                topLeftTable.Rows.Add(row);
                row.Dispose();
            }

            // 作成したHTMLを返す
            return topLeftTable;
        }

        /// <summary>
        ///  デザインビューで右上のテーブルの作成
        /// </summary>
        /// <returns>右上のテーブル</returns>
        private BaseTable CreateDesignTopRightTable()
        {
            // table作成
            BaseTable topRightTable = new BaseTable();

            // ID設定
            topRightTable.ID = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.TOP_RIGHT_DIV_ID +
                                            ConstUtility.HtmlOutPutDefaultValue.Table.TOP_RIGHT_TABLE_ID;

            // セルの内部余白
            if (this.CellPadding >= 0)
            {
                // Uses the same negative-padding fallback as the top-left table.
                topRightTable.CellPadding = this.CellPadding;
            }
            else
            {
                topRightTable.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
            }

            // TableRowオブジェクトとTableCellオブジェクトを作成
            TableRow row;
            TableHeaderCell cell;

            // カラム設定
            StringBuilder cols = new StringBuilder();
            cols.Append("<colgroup>");
            // This table covers the remaining columns, from _headerCol+_fixCol to the last column,
            // so together with the top-left table every column index is used exactly once.
            for (int i = this._fixCol + this._headerCol; i <= this.Columns.Count - 1; i++)
            {
                if (this.Columns[i].Width.IsEmpty)
                {
                    cols.Append(Environment.NewLine);
                    cols.Append("<col id='' >");
                }
                else
                {
                    cols.Append(Environment.NewLine);
                    cols.Append("<col id='' >");
                }
            }
            cols.Append(Environment.NewLine);
            cols.Append("</colgroup>");
            topRightTable.ColGroup = cols.ToString();

            // table設定
            topRightTable.Style.Add("table-layout", "fixed");
            topRightTable.Style.Add("height", "100%");
            topRightTable.Style.Add("border-collapse", "collapse");

            // ヘッダ行数分回す
            for (int i = 0; i < this.Header.Rows.Count; i++)
            {
                // テーブルの行を作成
                row = CreateHeaderRow(i);

                // 右上部分に使われるセルを作成
                for (int j = this._headerCol + this._fixCol; j <= this.Columns.Count - 1; j++)
                {
                    // テーブルのセルを作成
                    cell = CreateHeaderCell(i, j, row);
                    // Cells are built with their layout column index j, not with a position
                    // relative to this table.
                    row.Cells.Add(cell);
                    cell.Dispose();
                }

                // 行を追加
                topRightTable.Rows.Add(row);
                row.Dispose();
            }

            // 作成したHTMLを返す
            return topRightTable;
        }
        #endregion
    }
}

/*
 * Builds, renders and reads back a spreadsheet-style web control. CreateTableParts rebuilds the
 * column, header and record collections to the requested sizes. Render checks that every row has
 * one cell per column, then emits the table along with hidden form fields: _RecordCount,
 * _RowCount, _ColumnCount, _UseHiddenValue, _SelectMode and _CellType. The static
 * Get...FromRequest readers look those names up again on a later postback, so both sides must keep
 * them in step. Each per-cell reader first needs _RecordCount and a recognised cell type, then
 * reads either the _Value_ fields or a type-specific field. The text, select, URL and value
 * readers put the posted order back into record order through the bottom-left index list, and the
 * Copy... methods push what the readers return into every record cell.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using TORTELIO.GKit.Web.Spreadsheet.Design;

namespace TORTELIO.GKit.Web.Spreadsheet
{
    /// <summary>
    /// GKitNETスプレッドWebフォームコントロールクラスです。
    /// </summary>
    public sealed partial class GKitSpread : WebControl, IPostBackEventHandler
    {
        #region パブリックメソッド
        /// <summary>
        /// 指定されたヘッダー行数と、レコード行数でヘッダーとレコードを生成します。
        /// </summary>
        /// <param name="header">ヘッダー行数</param>
        /// <param name="record">レコード行数</param>
        /// <param name="column">列数</param>
        /// <param name="item">アイテム数</param>
        /// <returns>なし</returns>
        public void CreateTableParts(int header, int record, int column, int item)
        {
            //テーブルパーツをクリアします
            for (int i = Header.Rows.Count - 1; i >= 0; i--)
            {
                // Walks cells from the last index down, so each RemoveAt leaves the indices still
                // to be visited unchanged. The same backward pattern is used for rows, items and
                // columns below.
                for (int j = Header.Rows[i].Cells.Count - 1; j >= 0; j--)
                {
                    Header.Rows[i].Cells.RemoveAt(j);
                }
                Header.Rows.RemoveAt(i);
            }

            // Record rows are emptied three levels deep: items inside each cell, then the cells,
            // then the row itself.
            for (int i = Record.Rows.Count - 1; i >= 0; i--)
            {
                for (int j = Record.Rows[i].Cells.Count - 1; j >= 0; j--)
                {
                    for (int k = Record.Rows[i].Cells[j].Items.Count - 1; k >= 0; k--)
                    {
                        Record.Rows[i].Cells[j].Items.RemoveAt(k);
                    }
                    Record.Rows[i].Cells.RemoveAt(j);
                }
                Record.Rows.RemoveAt(i);
            }

            // Columns are cleared only after both row collections are empty. After that, the
            // header, record and column collections are all rebuilt from zero.
            for (int i = Columns.Count - 1; i >= 0; i--)
            {
                Columns.RemoveAt(i);
            }


            // Example: header 1, record 2, column 3, item 2 gives 3 columns, one header row of 3
            // cells, and two record rows of 3 cells each. Every one of those cells holds 2 items,
            // and each record row also gets 2 row-level items.
            for (int i = 0; i < column; i++)
            {
                Columns.Add(new Column());
            }

            // Each header row gets exactly `column` cells. Render shows its error page for any row
            // whose cell count differs from Columns.Count, so the counts must stay equal.
            for (int i = 0; i < header; i++)
            {
                var headerRow = new HeaderRow();
                for (int j = 0; j < column; j++)
                {
                    var headerCell = new HeaderCell();
                    headerRow.Cells.Add(headerCell);
                }
                Header.Rows.Add(headerRow);
            }
            // Record rows follow the same one-cell-per-column rule as header rows, so a table
            // built here always passes Render's column-count check.
            for (int i = 0; i < record; i++)
            {
                var recordRow = new RecordRow();
                for (int j = 0; j < column; j++)
                {
                    var recordCell = new RecordCell();
                    // Every cell gets the same number of items. With item set to 0, cells and rows
                    // are created with empty item collections.
                    for (int k = 0; k < item; k++)
                    {
                        recordCell.Items.Add(new RecordItem());
                    }
                    recordRow.Cells.Add(recordCell);
                }
                // The row-level item collection is sized by the same item count as each cell's
                // items.
                for (int l = 0; l < item; l++)
                {
                    recordRow.Items.Add(new RowRecordItem());
                }
                Record.Rows.Add(recordRow);
            }
        }


        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のテキストの配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のテキスト配列。取得できない場合はnull。</returns>
        public static string[] GetTextArrayFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            //レコード数を取得しておきます。これはテキスト配列でない場合にも使います。
            int recordCount = 0;
            // _RecordCount is the hidden field written by Render. When it is missing the reader
            // gives up with null, and a non-numeric value makes int.Parse throw a FormatException.
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            //リクエストには
            //id_CellType_rowIndex_columnIndex
            //がEnumから取得できる文字列で格納されているはずです。
            CellType cellType;
            // The same local is reused to hold the cell type string. For id "Spread1", row 0 and
            // column 2, the key read is "Spread1_CellType_0_2".
            _recordCount = request.Params[id + "_CellType_" + rowIndex + "_" + columnIndex];
            if (_recordCount != null)
            {
                // Only the eight listed enum names are accepted, and the comparison is
                // case-sensitive. Any other value, including an empty string, ends the method with
                // null.
                switch (_recordCount)
                {
                    case "Label":
                        cellType = CellType.Label;
                        break;
                    case "Text":
                        cellType = CellType.Text;
                        break;
                    case "DropDownList":
                        cellType = CellType.DropDownList;
                        break;
                    case "CheckBox":
                        cellType = CellType.CheckBox;
                        break;
                    case "RadioButton":
                        cellType = CellType.RadioButton;
                        break;
                    case "Button":
                        cellType = CellType.Button;
                        break;
                    case "HyperLink":
                        cellType = CellType.HyperLink;
                        break;
                    case "Custom":
                        cellType = CellType.Custom;
                        break;
                    default:
                        return null;
                }
            }
            else
                return null;

            // Only the exact string "true" turns hidden-value reading on. A missing field or any
            // other value leaves it off.
            bool useHiddenValue = false;
            string useHiddenValueStr = request.Params[id + "_UseHiddenValue"];
            if (useHiddenValueStr != null && useHiddenValueStr == "true")
                useHiddenValue = true;

            // A missing _SelectMode leaves mode empty, which can never equal the enum name tested
            // below, so the hidden-value path is skipped.
            string mode = string.Empty;
            string modeStr = request.Params[id + "_SelectMode"];
            if (modeStr != null)
                mode = modeStr;

            // The _Value_ fields replace the _Text_ fields only for Text cells in no-select mode,
            // and only when hidden values are in use. In that case a result whose length differs
            // from the record count gives null, without falling back to _Text_.
            if (cellType == CellType.Text && mode == SelectMode.NoSelectMode.ToString())
            {
                if (useHiddenValue)
                {
                    string[] va = GetValueArrayFromRequest(request, id, rowIndex, columnIndex);
                    if (va == null || va.Length != recordCount)
                        return null;
                    else
                        return va;
                }
            }

            string key = string.Empty;

            // GetValues returns every value posted under the same name, one per record input. The
            // cell type is not checked on this path, so any cell that posts _Text_ fields yields
            // text.
            key = id + "_Text_" + rowIndex + "_" + columnIndex;
            string[] a = request.Params.GetValues(key);
            if (a == null)
                return null;

            // The result array is sized by the posted record count, not by how many text values
            // arrived.
            string[] b = new string[recordCount];

            //左下部分のhtmlを作成されているかどうか = ソートされているかどうか
            string valueKey = id + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;
            // The bottom-left text list holds, for each posted position, the record index it came
            // from. When that list is absent the posted values are returned as they are, even if
            // their count differs from recordCount.
            string[] valueStr = request.Params.GetValues(valueKey);
            if (valueStr == null)
                return a;

            // Example: valueStr ["2","0","1"] with a ["x","y","z"] sets b[2]="x", b[0]="y" and
            // b[1]="z", giving ["y","z","x"] in record order. An index outside 0..recordCount-1
            // throws, and any slot not named stays null.
            for (int i = 0; i < valueStr.Length; i++)
            {
                int value = int.Parse(valueStr[i]);
                b[value] = a[i];
            }
            return b;
        }

        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のチェックの配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のチェック配列。取得できない場合はnull。</returns>
        public static bool[] GetCheckArrayFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            //レコード数を取得しておきます。これはチェック配列でない場合にも使います。
            int recordCount = 0;
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            //リクエストには
            //id_CellType_rowIndex_columnIndex
            //がEnumから取得できる文字列で格納されているはずです。
            CellType cellType;
            _recordCount = request.Params[id + "_CellType_" + rowIndex + "_" + columnIndex];
            if (_recordCount != null)
            {
                switch (_recordCount)
                {
                    case "Label":
                        cellType = CellType.Label;
                        break;
                    case "Text":
                        cellType = CellType.Text;
                        break;
                    case "DropDownList":
                        cellType = CellType.DropDownList;
                        break;
                    case "CheckBox":
                        cellType = CellType.CheckBox;
                        break;
                    case "RadioButton":
                        cellType = CellType.RadioButton;
                        break;
                    case "Button":
                        cellType = CellType.Button;
                        break;
                    case "HyperLink":
                        cellType = CellType.HyperLink;
                        break;
                    case "Custom":
                        cellType = CellType.Custom;
                        break;
                    default:
                        return null;
                }
            }
            else
                return null;


            // Only CheckBox and RadioButton cells produce a check array. The other six recognised
            // types return null here.
            if (cellType != CellType.CheckBox && cellType != CellType.RadioButton)
                return null;

            bool useHiddenValue = false;
            string useHiddenValueStr = request.Params[id + "_UseHiddenValue"];
            if (useHiddenValueStr != null && useHiddenValueStr == "true")
                useHiddenValue = true;

            // In hidden-value mode each _Value_ entry becomes true only when it is exactly "1".
            // The array must have exactly recordCount entries, or null is returned.
            if (useHiddenValue)
            {
                string[] va = GetValueArrayFromRequest(request, id, rowIndex, columnIndex);
                if (va == null || va.Length != recordCount)
                    return null;
                else
                {
                    bool[] ret = new bool[recordCount];
                    for (int i = 0; i < ret.Length; i++)
                        ret[i] = (va[i] == "1" ? true : false);
                    return ret;
                }
            }

            string key = string.Empty;

            key = id + "_Check_" + rowIndex + "_" + columnIndex;
            string[] a = request.Params.GetValues(key);
            // The result starts with every record unchecked, so records that post nothing under
            // the _Check_ key stay false.
            bool[] ret2 = new bool[recordCount];
            for (int i = 0; i < recordCount; i++)
            {
                ret2[i] = false;
            }
            if (a == null)//全てのチェックボックスにチェックが付いてない場合はnullとなる
                return ret2;

            // Each posted value is the record index of a checked box. Example: recordCount 3 with
            // a ["0","2"] gives [true,false,true]. These indices are used directly and are not
            // remapped through the bottom-left order list.
            for (int i = 0; i < a.Length; i++)
            {
                int value = int.Parse(a[i]);
                ret2[value] = true;
            }
            return ret2;
        }

        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のセレクトの配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のセレクト配列。取得できない場合はnull。</returns>
        public static int[] GetSelectArrayFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            //レコード数を取得しておきます。これはセレクト配列でない場合にも使います。
            int recordCount = 0;
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            //リクエストには
            //id_CellType_rowIndex_columnIndex
            //がEnumから取得できる文字列で格納されているはずです。
            CellType cellType;
            _recordCount = request.Params[id + "_CellType_" + rowIndex + "_" + columnIndex];
            if (_recordCount != null)
            {
                switch (_recordCount)
                {
                    case "Label":
                        cellType = CellType.Label;
                        break;
                    case "Text":
                        cellType = CellType.Text;
                        break;
                    case "DropDownList":
                        cellType = CellType.DropDownList;
                        break;
                    case "CheckBox":
                        cellType = CellType.CheckBox;
                        break;
                    case "RadioButton":
                        cellType = CellType.RadioButton;
                        break;
                    case "Button":
                        cellType = CellType.Button;
                        break;
                    case "HyperLink":
                        cellType = CellType.HyperLink;
                        break;
                    case "Custom":
                        cellType = CellType.Custom;
                        break;
                    default:
                        return null;
                }
            }
            else
                return null;

            // Only DropDownList cells produce a select array.
            if (cellType != CellType.DropDownList)
                return null;

            bool useHiddenValue = false;
            string useHiddenValueStr = request.Params[id + "_UseHiddenValue"];
            if (useHiddenValueStr != null && useHiddenValueStr == "true")
                useHiddenValue = true;

            // In hidden-value mode every _Value_ entry is parsed as an int. A non-numeric entry
            // throws a FormatException, and a length other than recordCount gives null.
            if (useHiddenValue)
            {
                string[] va = GetValueArrayFromRequest(request, id, rowIndex, columnIndex);
                if (va == null || va.Length != recordCount)
                    return null;
                else
                {
                    int[] ret = new int[recordCount];
                    for (int i = 0; i < ret.Length; i++)
                        ret[i] = int.Parse(va[i]);
                    return ret;
                }
            }

            string key = string.Empty;

            key = id + "_Select_" + rowIndex + "_" + columnIndex;
            string[] a = request.Params.GetValues(key);
            if (a == null)
                return null;

            // Expects at least recordCount values under the _Select_ key. Only the first
            // recordCount are parsed, in posted order, before any remapping.
            int[] b = new int[recordCount];
            for (int i = 0; i < recordCount; i++)
                b[i] = int.Parse(a[i]);

            int[] c = new int[recordCount];

            //左下部分のhtmlを作成されているかどうか = ソートされているかどうか
            string valueKey = id + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;
            // With no bottom-left order list the parsed indices are returned in posted order.
            // Otherwise c[value] = b[i] moves each one to its record slot, as in the text reader.
            string[] valueStr = request.Params.GetValues(valueKey);
            if (valueStr == null)
                return b;

            for (int i = 0; i < valueStr.Length; i++)
            {
                int value = int.Parse(valueStr[i]);
                c[value] = b[i];
            }

            return c;
        }

        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のナビゲートURLの配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のナビゲートURL配列。取得できない場合はnull。</returns>
        public static string[] GetNavigateUrlArrayFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            //レコード数を取得しておきます。これはナビゲートURL配列でない場合にも使います。
            int recordCount = 0;
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            //リクエストには
            //id_CellType_rowIndex_columnIndex
            //がEnumから取得できる文字列で格納されているはずです。
            CellType cellType;
            _recordCount = request.Params[id + "_CellType_" + rowIndex + "_" + columnIndex];
            if (_recordCount != null)
            {
                switch (_recordCount)
                {
                    case "Label":
                        cellType = CellType.Label;
                        break;
                    case "Text":
                        cellType = CellType.Text;
                        break;
                    case "DropDownList":
                        cellType = CellType.DropDownList;
                        break;
                    case "CheckBox":
                        cellType = CellType.CheckBox;
                        break;
                    case "RadioButton":
                        cellType = CellType.RadioButton;
                        break;
                    case "Button":
                        cellType = CellType.Button;
                        break;
                    case "HyperLink":
                        cellType = CellType.HyperLink;
                        break;
                    case "Custom":
                        cellType = CellType.Custom;
                        break;
                    default:
                        return null;
                }
            }
            else
                return null;

            // Only HyperLink cells produce a URL array, and there is no hidden-value path for
            // them.
            if (cellType != CellType.HyperLink)
                return null;

            string key = string.Empty;

            key = id + "_NavigateUrl_" + rowIndex + "_" + columnIndex;
            string[] a = request.Params.GetValues(key);

            if (a == null)
                return null;

            // Posted URLs are copied into an array sized by recordCount, so more URLs than records
            // would run past its end. With a recordCount of 0 the array is empty and the next
            // check returns null.
            string[] c = new string[recordCount];
            for (int i = 0; i < a.Length; i++)
                c[i] = a[i].ToString();

            if (c == null || c.Length == 0)
                return null;

            string[] d = new string[recordCount];

            //左下部分のhtmlを作成されているかどうか = ソートされているかどうか
            string valueKey = id + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;
            // Same reordering as the text reader: posted position i goes to record slot value.
            // Unlisted slots stay null.
            string[] valueStr = request.Params.GetValues(valueKey);
            if (valueStr == null)
                return c;

            for (int i = 0; i < valueStr.Length; i++)
            {
                int value = int.Parse(valueStr[i]);
                d[value] = c[i];
            }
            return d;
        }

        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のボタン使用可能フラグ配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のボタン使用可能フラグ配列。取得できない場合はnull。</returns>
        public static bool[] GetButtonEnabledArrayFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            //レコード数を取得しておきます。これはボタン使用可能フラグ配列でない場合にも使います。
            int recordCount = 0;
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            //リクエストには
            //id_CellType_rowIndex_columnIndex
            //がEnumから取得できる文字列で格納されているはずです。
            CellType cellType;
            _recordCount = request.Params[id + "_CellType_" + rowIndex + "_" + columnIndex];
            if (_recordCount != null)
            {
                switch (_recordCount)
                {
                    case "Label":
                        cellType = CellType.Label;
                        break;
                    case "Text":
                        cellType = CellType.Text;
                        break;
                    case "DropDownList":
                        cellType = CellType.DropDownList;
                        break;
                    case "CheckBox":
                        cellType = CellType.CheckBox;
                        break;
                    case "RadioButton":
                        cellType = CellType.RadioButton;
                        break;
                    case "Button":
                        cellType = CellType.Button;
                        break;
                    case "HyperLink":
                        cellType = CellType.HyperLink;
                        break;
                    case "Custom":
                        cellType = CellType.Custom;
                        break;
                    default:
                        return null;
                }
            }
            else
                return null;

            // Only Button cells produce an enabled array.
            if (cellType != CellType.Button)
                return null;

            string key = string.Empty;

            key = id + "_Enabled_" + rowIndex + "_" + columnIndex;
            string[] a = request.Params.GetValues(key);
            // Every record starts enabled, so when no _Enabled_ values are posted the result is
            // all true.
            bool[] ret = new bool[recordCount];
            for (int i = 0; i < recordCount; i++)
                ret[i] = true;
            if (a == null)
                return ret;

            // Flags are read by position: "1" means enabled and any other value disabled. They are
            // not remapped through the bottom-left order list.
            for (int i = 0; i < a.Length; i++)
            {
                ret[i] = (a[i].Equals("1") ? true : false);
            }
            return ret;
        }

        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号の値配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列の値配列。取得できない場合はnull。</returns>
        private static string[] GetValueArrayFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            //レコード数を取得しておきます。これは取得値配列でない場合にも使います。
            int recordCount = 0;
            // Used only by the hidden-value paths of the text, check and select readers. It needs
            // the same _RecordCount field, and a missing field gives null.
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            string key = string.Empty;

            // For id "Spread1", row 1 and column 0, the key is "Spread1_Value_1_0". It does not
            // depend on the cell type.
            key = id + "_Value_" + rowIndex + "_" + columnIndex;
            string[] a = request.Params.GetValues(key);
            if (a == null)
                return null;

            string[] b = new string[recordCount];

            //左下部分のhtmlを作成されているかどうか = ソートされているかどうか
            string valueKey = id + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;
            // Reorders the values like the text reader does. With no order list the raw posted
            // array is returned, and its length may differ from recordCount; the callers reject
            // that by comparing lengths.
            string[] valueStr = request.Params.GetValues(valueKey);
            if (valueStr == null)
                return a;

            for (int i = 0; i < valueStr.Length; i++)
            {
                int value = int.Parse(valueStr[i]);
                b[value] = a[i];
            }
            return b;
        }

        /// <summary>
        /// 指定されたリクエストからレコード数を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <returns>レコード数。取得できない場合は-1。</returns>
        public static int GetRecordCountFromRequest(HttpRequest request, string id)
        {
            // -1 marks a missing field, so it can be told apart from a genuine record count of 0.
            int recordCount = -1;
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);

            return recordCount;
        }

        /// <summary>
        /// 指定されたリクエストから行数を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <returns>行数。取得できない場合は-1。</returns>
        public static int GetRowCountFromRequest(HttpRequest request, string id)
        {
            // _RowCount is written by Render as the number of record rows. -1 means the field was
            // not posted.
            int rowCount = -1;
            string _rowCount = request.Params[id + "_RowCount"];
            if (_rowCount != null)
                rowCount = int.Parse(_rowCount);

            return rowCount;
        }

        /// <summary>
        /// 指定されたリクエストから列数を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <returns>列数。取得できない場合は-1。</returns>
        public static int GetColumnCountFromRequest(HttpRequest request, string id)
        {
            // _ColumnCount is written by Render as Columns.Count. -1 means the field was not
            // posted.
            int columnCount = -1;
            string _columnCount = request.Params[id + "_ColumnCount"];
            if (_columnCount != null)
                columnCount = int.Parse(_columnCount);

            return columnCount;
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// スプレッド内の全てのテキストボックス、ドロップダウンリストにおいて、指定されたリクエストから値を取得しコピーします。
        /// </summary>
        /// <param name="request">リクエスト</param>
        /// <returns>なし</returns>
        internal void CopyRequestToArray(HttpRequest request)
        {
            // For every record row and cell, all five readers are called and each result is handed
            // to the matching setter. A reader whose cell type does not match passes null.
            for (int rowIndex = 0; rowIndex < Record.Rows.Count; rowIndex++)
                for (int columnIndex = 0; columnIndex < Record.Rows[rowIndex].Cells.Count; columnIndex++)
                {
                    Record.Rows[rowIndex].Cells[columnIndex].SetTextArray(
                        GetTextArrayFromRequest(request, ID, rowIndex, columnIndex));
                    Record.Rows[rowIndex].Cells[columnIndex].SetCheckArray(
                        GetCheckArrayFromRequest(request, ID, rowIndex, columnIndex));
                    Record.Rows[rowIndex].Cells[columnIndex].SetSelectArray(
                        GetSelectArrayFromRequest(request, ID, rowIndex, columnIndex));
                    Record.Rows[rowIndex].Cells[columnIndex].SetNavigateUrlArray(
                        GetNavigateUrlArrayFromRequest(request, ID, rowIndex, columnIndex));
                    Record.Rows[rowIndex].Cells[columnIndex].SetButtonEnabledArray(
                        GetButtonEnabledArrayFromRequest(request, ID, rowIndex, columnIndex));
                }
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// スプレッド内の全てのテキストボックス、ドロップダウンリストにおいて、指定されたリクエストから値を取得しコピーします。
        /// </summary>
        /// <param name="request">リクエスト</param>
        /// <returns>なし</returns>
        public void CopyRequestToListItemCollection(HttpRequest request)
        {
            // Copies posted values into each cell's item collection, one item per record, creating
            // items when the collection is too short.
            for (int rowIndex = 0; rowIndex < Record.Rows.Count; rowIndex++)
            {
                for (int colIndex = 0; colIndex < Record.Rows[rowIndex].Cells.Count; colIndex++)
                {
                    // The check, select, URL and button readers need four different cell types, so
                    // at most one of them is non-null for a cell. Text can be non-null alongside
                    // any of them when _Text_ fields are posted.
                    string[] texts = GetTextArrayFromRequest(request, ID, rowIndex, colIndex);
                    bool[] checks = GetCheckArrayFromRequest(request, ID, rowIndex, colIndex);
                    int[] selects = GetSelectArrayFromRequest(request, ID, rowIndex, colIndex);
                    string[] navigates = GetNavigateUrlArrayFromRequest(request, ID, rowIndex, colIndex);
                    bool[] btnEnableds = GetButtonEnabledArrayFromRequest(request, ID, rowIndex, colIndex);

                    RecordItemCollection col = Record.Rows[rowIndex].Cells[colIndex].Items;
                    int max;
                    // The loop length comes from the first non-null array, checked in this order:
                    // texts, checks, selects, btnEnableds, navigates. A cell with none of them is
                    // skipped and its items are left untouched.
                    if (texts != null)
                        max = texts.Length;
                    else if (checks != null)
                        max = checks.Length;
                    else if (selects != null)
                        max = selects.Length;
                    else if (btnEnableds != null)
                        max = btnEnableds.Length;
                    else if (navigates != null)
                        max = navigates.Length;
                    else
                        continue;

                    // Every non-null array is indexed up to max, so the arrays are expected to
                    // share the length of the one that set max.
                    for (int index = 0; index < max; index++)
                    {
                        // Missing items are appended one at a time. Items beyond max that already
                        // exist are kept and not updated.
                        if (index >= col.Count)
                            col.Add(new RecordItem());

                        // Arrays that are null write defaults: empty text and URL, unchecked,
                        // select -1 and enabled true. Those defaults overwrite whatever the item
                        // held before.
                        col[index].Text = texts != null ? texts[index] : string.Empty;
                        col[index].Check = checks != null ? checks[index] : false;
                        col[index].Select = selects != null ? selects[index] : -1;
                        col[index].NavigateUrl = navigates != null ? navigates[index] : string.Empty;
                        col[index].Enabled = btnEnableds != null ? btnEnableds[index] : true;
                    }
                }
            }
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// 指定されたリクエストから、各レコードのチェックの配列を取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <returns>レコードのチェック配列。取得できない場合はnull。</returns>
        public static bool[] GetRecordCheckFromRequest(HttpRequest request, string id)
        {
            // Reads the record-level check column from the bottom-left table rather than a
            // per-cell field. A missing or zero _RecordCount gives null.
            int recordCount = 0;
            string _recordCount = request.Params[id + "_RecordCount"];
            if (_recordCount != null)
                recordCount = int.Parse(_recordCount);
            else
                return null;

            if (recordCount == 0)
                return null;

            // Every record starts unchecked, and that all-false array is returned when no check
            // values are posted.
            bool[] ret = new bool[recordCount];
            for (int i = 0; i < ret.Length; i++)
                ret[i] = false;

            // Each posted value under the bottom-left check key is a position index to mark true.
            // A value outside 0..recordCount-1 throws.
            string valueKey = id + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.CHECK_ID;
            string[] valueStr = request.Params.GetValues(valueKey);
            if (valueStr == null)
                return ret;

            for (int i = 0; i < valueStr.Length; i++)
                ret[int.Parse(valueStr[i])] = true;

            // When the bottom-left text order list is present, the checks are moved from posted
            // position to record index.
            string valueKey2 = id + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;
            string[] valueStr2 = request.Params.GetValues(valueKey2);
            if (valueStr2 == null)
                return ret;

            // Example: recordCount 3, checks at positions ["0"], order list ["2","0","1"] gives
            // ret [true,false,false]. The remap then sets ret2[2]=true, ret2[0]=false and
            // ret2[1]=false, so the check lands on record 2.
            bool[] ret2 = new bool[recordCount];
            for (int i = 0; i < valueStr2.Length; i++)
            {
                int value = int.Parse(valueStr2[i]);
                ret2[value] = ret[i];
            }
            return ret2;
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のテキストを取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のテキスト。取得できない場合はnull。</returns>
        internal string GetTextOfFirstRecordFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            // Returns only the first record's text. Null from the reader, or an empty array, gives
            // null.
            string[] _text = GetTextArrayFromRequest(request, id, rowIndex, columnIndex);

            if (_text == null || _text.Length == 0)
                return null;
            else
                return _text[0];
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のチェックを取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のチェック。取得できない場合は例外。</returns>
        internal bool GetCheckOfFirstRecordFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            // Unlike the text and select variants, a missing or empty result throws here instead
            // of returning a sentinel.
            bool[] _text = GetCheckArrayFromRequest(request, id, rowIndex, columnIndex);
            if (_text == null || _text.Length == 0)
                throw new NullReferenceException("リクエストから値を取得できません。");
            else
                return _text[0];
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// 指定されたリクエストから、指定された行番号と、指定された列番号のセレクトを取得します。
        /// </summary>
        /// <param name="request">対象のリクエスト</param>
        /// <param name="id">対象となるGKitSpreadのID</param>
        /// <param name="rowIndex">対象となる行番号</param>
        /// <param name="columnIndex">対象となる列番号</param>
        /// <returns>指定行、指定列のセレクト。取得できない場合は-1。</returns>
        internal int GetSelectOfFirstRecordFromRequest(HttpRequest request, string id, int rowIndex, int columnIndex)
        {
            // -1 signals no value. It matches the default select value used by the Copy methods.
            int[] _text = GetSelectArrayFromRequest(request, id, rowIndex, columnIndex);

            if (_text == null || _text.Length == 0)
                return -1;
            else
                return _text[0];
        }
        #endregion

        #region インターナルメソッド
        /// <summary>
        /// スプレッド内の全てのテキストボックス、ドロップダウンリストにおいて、指定されたリクエストから値を取得しコピーします。
        /// </summary>
        /// <param name="request">リクエスト</param>
        /// <returns>なし</returns>
        public void CopyRequestToRecordCell(HttpRequest request)
        {
            // Copies only the first record's values onto each cell's own properties. Any further
            // records in the posted arrays are ignored.
            for (int rowIndex = 0; rowIndex < Record.Rows.Count; rowIndex++)
                for (int colIndex = 0; colIndex < Record.Rows[rowIndex].Cells.Count; colIndex++)
                {
                    string[] texts = GetTextArrayFromRequest(request, ID, rowIndex, colIndex);
                    bool[] checks = GetCheckArrayFromRequest(request, ID, rowIndex, colIndex);
                    int[] selects = GetSelectArrayFromRequest(request, ID, rowIndex, colIndex);
                    string[] navigates = GetNavigateUrlArrayFromRequest(request, ID, rowIndex, colIndex);
                    bool[] btnEnableds = GetButtonEnabledArrayFromRequest(request, ID, rowIndex, colIndex);

                    // Picks max with the same priority as the item-collection copy. A cell with no
                    // non-null array is skipped and keeps its current values.
                    int max;
                    if (texts != null)
                        max = texts.Length;
                    else if (checks != null)
                        max = checks.Length;
                    else if (selects != null)
                        max = selects.Length;
                    else if (btnEnableds != null)
                        max = btnEnableds.Length;
                    else if (navigates != null)
                        max = navigates.Length;
                    else
                        continue;

                    // A zero-length array, for example when recordCount is 0, leaves the cell
                    // unchanged. Otherwise the properties of the null readers are reset to their
                    // defaults.
                    if (max >= 1)
                    {
                        Record.Rows[rowIndex].Cells[colIndex].Text = texts != null ? texts[0] : string.Empty;
                        Record.Rows[rowIndex].Cells[colIndex].Check = checks != null ? checks[0] : false;
                        Record.Rows[rowIndex].Cells[colIndex].Select = selects != null ? selects[0] : -1;
                        Record.Rows[rowIndex].Cells[colIndex].NavigateUrl = navigates != null ? navigates[0] : string.Empty;
                        Record.Rows[rowIndex].Cells[colIndex].Enabled = btnEnableds != null ? btnEnableds[0] : true;
                    }
                }
        }
        #endregion

        #region 保護、オーバーライドメソッド
        /// <summary>
        /// レンダリングします。
        /// </summary>
        /// <param name="output">HTML記述オブジェクト。</param>
        /// <returns>なし</returns>
        protected override void Render(HtmlTextWriter output)
        {
            // The executing assembly's version is embedded in the HTML comment written before the
            // control's markup.
            string dllversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            output.WriteLine();
            output.WriteLine("<!-- 以下のコードは「GKit.NET Spreadsheet for WebForm」より生成されたものあり、株式会社サンプルソフトウェアの所有する情報を含みます。" + Environment.NewLine +
            "事前に文書による許可を得ずにコピーまたは再生産することを禁じます。" + Environment.NewLine +
            "Version: " + dllversion + Environment.NewLine +
            "-->");

            // In trial mode an alert with the remaining trial days is emitted when the counter is
            // a multiple of five. The counter then advances, so at most one render in five carries
            // the alert, and it advances only in trial mode.
            if (IsTrial)
            {
                if (_outputCounter % 5 == 0)
                {
                    int remainderDays = LicenseCheck.GetTrialRemainderDays();

                    // A -1 result from the day count is shown as 0 days.
                    if (remainderDays == -1)
                        remainderDays = 0;

                    output.WriteLine("<script language='javascript'>");
                    output.Write("alert('");
                    //ドキュメント参照
                    output.Write("トライアル版の残り日数は、" + remainderDays + "日です。");
                    output.WriteLine("');");
                    output.WriteLine("</script>");
                }
                _outputCounter++;
            }
            // Cell spans are applied before validation and table creation, so the counts checked
            // below are taken after the spans are set.
            SetCellSpanInHeader();
            SetCellSpanInRecord();

            //columnと、列数の違うheader,recordがあったら、エラーページを表示する。
            int error = 0;
            // The error flag lets only the first mismatched row, header or record, write the error
            // page. Every later check, including the empty-table check, is then skipped.
            foreach (HeaderRow headerRow in Header.Rows)
            {
                if (error == 0 && Columns.Count != headerRow.Cells.Count)
                {
                    error = 1;
                    output.Write(CreateErrorPage());
                }
            }

            foreach (RecordRow recordRow in Record.Rows)
            {
                if (error == 0 && Columns.Count != recordRow.Cells.Count)
                {
                    error = 1;
                    output.Write(CreateErrorPage());
                }
            }

            // A table with no columns, or with neither header nor record rows, renders the empty
            // page instead of a table.
            if (error == 0 && (Columns.Count == 0 || (Header.Rows.Count == 0 && Record.Rows.Count == 0)))
           {
                error = 1;
                output.Write(CreateEmptyPage());
            }

            // Only a table that passed every check is built and followed by the hidden fields the
            // request readers depend on.
            if (error == 0)
            {
                var table = CreateSpread();

                string behaviorPath;

                // A null or empty HtcUrl falls back to the default behavior file path from the
                // constants.
                if (HtcUrl != null && HtcUrl != string.Empty)
                {
                    behaviorPath = HtcUrl;
                }
                else
                {
                    behaviorPath = ConstUtility.HtmlOutPutDefaultValue.Table.HTC_FILE_PATH;
                }

                // The path is wrapped in url(...) as the CSS behavior property of the generated
                // table.
                table.Style.Add("behavior", "url(" + behaviorPath + ")");

                // The script writes a hidden, absolutely positioned div with the id ID + "_div"
                // while the page is parsed.
                output.Write("<script language=\"javascript\">");
                //ドキュメント参照
                output.Write("document.write(\"<DIV id='" + ID + "_div' style='position:absolute;visibility:hidden;height:60px;width:150px'></DIV>\");");
                output.Write("</script>");

                //ドキュメント参照
                output.Write("<input type='hidden' name='" + ID + "_CellType' value='" + CreateCellType() + "' >");
                // The cell type hidden field above takes its value from the parameterless
                // overload, and this overload receives the writer directly.
                CreateCellType(output);

                //GetTextArrayFromRequest等で、行のrowIndexと重複で取得してしまうのでrowIndexのMaxをhiddenで取得する。
                output.Write("<input type='hidden' name='" + ID + "_RowCount' value='" + Record.Rows.Count + "' >");

                //セレクト配列を取得する時に左下部分を判断する為にレコード数をリクエストの送る。
                //左下TDを削除しても、tr数分のレコードを送ってしまい重くなる為
                output.Write("<input type='hidden' name='" + ID + "_RecordCount' value='" + _recordCnt + "' >");

                //ドキュメント参照
                output.Write("<input type='hidden' name='" + ID + "_ColumnCount' value='" + Columns.Count + "' >");
                //ドキュメント参照
                output.Write("<input type='hidden' name='" + ID + "_HeaderColumn' value='" + HeaderColumn + "' >");

                // Hidden values are turned on when any record row, row item, cell or cell item is
                // disabled, or has a radio button group name. The readers then take values from
                // the _Value_ fields for those cases.
                _useHiddenValue = false;
                foreach (RecordRow recordRow in Record.Rows)
                {
                    if (recordRow.Enabled == false)
                        _useHiddenValue = true;
                    foreach (RowRecordItem rowItemCol in recordRow.Items)
                    {
                        if (rowItemCol.Enabled == false)
                            _useHiddenValue = true;
                    }
                    foreach (RecordCell recordCell in recordRow.Cells)
                    {
                        if (recordCell.Enabled == false || recordCell.RadioButtonGroupName != string.Empty)
                            _useHiddenValue = true;

                        foreach (RecordItem recordItem in recordCell.Items)
                            if (recordItem.Enabled == false || recordItem.RadioButtonGroupName != string.Empty)
                                _useHiddenValue = true;
                    }
                }
                // Written as a checked checkbox hidden with display:none, so the browser still
                // submits it. Its value is the "true" or "false" string the readers compare
                // against.
                output.Write("<input type='checkbox' checked='checked' style='display:none' name='" + ID + "_UseHiddenValue' value='" +
                    (_useHiddenValue == false ? "false" : "true") + "' >");

                //スプレッドの選択モードをhiddenで格納
                output.Write("<input type='hidden' name='" + ID + "_SelectMode' value='" + _selectMode + "' >");

                // The built table becomes a child control, and the RenderContents call below
                // renders it after the hidden fields.
                Controls.Add(table);

                table.Dispose();
            }

            // Runs on every path, so on the error and empty pages the children still render after
            // the page text.
            RenderContents(output);
        }
        #endregion
    }
}

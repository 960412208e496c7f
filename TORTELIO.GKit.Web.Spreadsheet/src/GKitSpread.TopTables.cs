/*
 * Builds the HTML for the spreadsheet control: plain fallback tables for the empty and error
 * states, and the main grid as an outer table split into four quadrant tables. CreateSpread first
 * calls InitTabOrder and copies HeaderColumn, FixedColumn and RecordCount into _headerCol, _fixCol
 * and _recordCnt when they are not negative. It then builds the outer table through
 * CreateGKitTable, which writes those fields and many display and editing settings as HTML
 * attributes. Next it builds the four quadrants, wraps three of them in divs whose IDs start with
 * the control ID, and places them in a header row and a body row. The top quadrants split the
 * columns at _headerCol + _fixCol: the left table takes the columns below that index and the right
 * table takes the rest, so the fields must be set before any table is built.
 */
namespace TORTELIO.GKit.Web.Spreadsheet
{
	using System;
	using System.ComponentModel.Design;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Data.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml.Serialization;
	using System.Resources;

	/// <summary>
	/// Serverコントロールの定義です。
	/// </summary>
	public sealed partial class GKitSpread : WebControl, IPostBackEventHandler
	{
		/// <summary>
		/// 空のテーブルを描画するHTMLを作成する
		/// </summary>
		internal string CreateEmptyPage()
		{
			// Builds a one-cell table holding only a non-breaking space. It uses the control's
			// size, colors, border and the position, z-index, top and left entries of its Style,
			// so the placeholder sits where the grid would. Width and Height are appended through
			// Unit's string form, for example "300px".
			StringBuilder pageTXT = new StringBuilder();
			pageTXT.Append("<table width = '");
			pageTXT.Append(this.Width);
			pageTXT.Append("' height = '");
			pageTXT.Append(this.Height);
			pageTXT.Append("' bgcolor='" + GetColor(this.BackColor));
			pageTXT.Append("' style='border-style:solid;position:" + Style[HtmlTextWriterStyle.Position] + ";");
			pageTXT.Append("border-width:" + this.BorderWidth + ";z-index:" + Style[HtmlTextWriterStyle.ZIndex] + ";");
			pageTXT.Append("border-color:" + GetColor(this.BorderColor) + ";top:" + Style[HtmlTextWriterStyle.Top] + ";");
			pageTXT.Append("border-style:" + this.BorderStyle + ";");
			pageTXT.Append("left:" + Style[HtmlTextWriterStyle.Left] + "'>");
			pageTXT.Append("<tr><td align='center'>&nbsp;</td></tr></table>");

			return pageTXT.ToString();
		}



		/// <summary>
		/// Builds a fixed error table with a red title cell 60 high over a message cell. Unlike the
		/// other builders it writes Width.Value and Height.Value, the bare numbers without a unit,
		/// and uses hard-coded white, blue and border 2 instead of the control's own colors.
		/// </summary>
		internal string CreateErrorPage()
		{
			StringBuilder pageTXT = new StringBuilder();
			pageTXT.Append("<table width='" + this.Width.Value);
			pageTXT.Append("' height='" + this.Height.Value);
			pageTXT.Append("' bgcolor='white' border='2' cellpadding='0' cellspacing='0' bordercolor='blue'>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<tr valign='top' style='border-bottom:none'>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<td valign='top' height='60' style='border-bottom:none'>");
			pageTXT.Append("<font color='#FF0000' size='+3'>コントロールの描画エラー</font></td>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("</tr>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<tr valign='top' style='border-top:none'>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<td valign='top' style='border-top:none'>");
			pageTXT.Append("<font size='+3'>テーブル構造が不正なため、テーブルを描画することができません。</font></td>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("</tr>" + Environment.NewLine + "</table>");

			return pageTXT.ToString();
		}

		/// <summary>
		/// Same outer table as CreateEmptyPage, but with two rows: the caller's title in red in a
		/// 60-high top cell and the sentence below it. Both strings are appended as they are, so
		/// any markup in them reaches the page unchanged.
		/// </summary>
		internal string CreateErrorPage(string title, string sentence)
		{
			StringBuilder pageTXT = new StringBuilder();
			pageTXT.Append("<table width = '");
			pageTXT.Append(this.Width);
			pageTXT.Append("' height = '");
			pageTXT.Append(this.Height);
			pageTXT.Append("' bgcolor='" + GetColor(this.BackColor));
			pageTXT.Append("' style='border-style:solid;position:" + Style[HtmlTextWriterStyle.Position] + ";");
			pageTXT.Append("border-width:" + this.BorderWidth + ";z-index:" + Style[HtmlTextWriterStyle.ZIndex] + ";");
			pageTXT.Append("border-color:" + GetColor(this.BorderColor) + ";top:" + Style[HtmlTextWriterStyle.Top] + ";");
			pageTXT.Append("border-style:" + this.BorderStyle + ";");
			pageTXT.Append("left:" + Style[HtmlTextWriterStyle.Left] + "'>");

			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<tr valign='top' style='border-bottom:none'>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<td valign='top' height='60' style='border-bottom:none'>");
			pageTXT.Append("<font color='#FF0000' size='+3'>" + title + "</font></td>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("</tr>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<tr valign='top' style='border-top:none'>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("<td valign='top' style='border-top:none'>");
			pageTXT.Append("<font size='+3'>" + sentence + "</font></td>");
			pageTXT.Append(Environment.NewLine);

			pageTXT.Append("</tr>" + Environment.NewLine + "</table>");

			return pageTXT.ToString();
		}

		/// <summary>
		/// 2005/06/04 ドロー処理に入る前にタブ順を算出 タブ順用のパラメーターを設定するメソッドの呼び出し
		/// </summary>
		internal BaseTable CreateSpread()
		{
			#region tabIndexのために急がないと
			// Runs before anything else because the checkbox check below and CreateGKitTable both
			// read _tabInputNumber, and CreateGKitTable also reads _startInput and _endInput.
			this.InitTabOrder();
			#endregion tabIndexのために急がないと


			//親テーブル

			TableRow tableTop = new TableRow();
			// The outer table gets two rows, header and body, and each row gets a left cell and a
			// right cell.
			TableRow tableBottom = new TableRow();
			TableCell cellLeft = new TableCell();  // 左上テーブルを格納
			TableCell cellRight = new TableCell();  // 右上テーブルを格納
			TableCell cellLeftBottom = new TableCell();  // 左下テーブルを格納
			TableCell cellRightBottom = new TableCell();  // 右下テーブルを格納

			// A negative property value leaves the field as it already was rather than resetting
			// it.
			if (this.HeaderColumn >= 0) {
				this._headerCol = this.HeaderColumn;
				
			}

			if (this.FixedColumn >= 0) {
				this._fixCol = this.FixedColumn;
			}

			if (this.RecordCount >= 0) {
				this._recordCnt = this.RecordCount;
			}

			BaseTable resultTable = CreateGKitTable();

			BaseTable tableTopLeft;
			BaseTable tableTopRight;
			BaseTable tableBottomLeft;
			BaseTable tableBottomRight;

			if (this.DesignMode) {
				tableTopLeft = CreateDesignTopLeftTable();
				tableTopRight = CreateDesignTopRightTable();
				tableBottomLeft = CreateDesignBottomLeftTable();
				tableBottomRight = CreateDesignBottomRightTable();
			} else {
				tableTopLeft = CreateTopLeftTable();
				tableTopRight = CreateTopRightTable();
				tableBottomLeft = CreateBottomLeftTable();
				tableBottomRight = CreateBottomRightTable();
			}

			
			//雛形となるレコードXMLを反映
			resultTable.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.RECORD_CONFIG_NAME] = this.CreateRecordConfig();

			//行の高さの設定
			int width = 0;

			// Sums the widths of the header and fixed columns to size the outer table's first
			// column. An empty width counts as the default Column.WIDTH. For example, one 80-wide
			// column plus one empty column gives 80 plus the default.
			for (int col = 0; col < this._fixCol + this._headerCol; col++) 
			{
				if (this.Columns[col].Width.IsEmpty) 
				{
					width += int.Parse(ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH.Value.ToString());
				}
				else 
				{
					// The cast truncates fractional widths, so 80.5 adds 80.
					width += (int)this.Columns[col].Width.Value;
				}
			}

			StringBuilder colgprStr = new StringBuilder();
			colgprStr.Append("<colgroup>");
			
			// With no left-side columns the first col is forced to 0px, and the second col at 100%
			// takes the whole width.
			if (width == 0) 
			{
				colgprStr.Append(Environment.NewLine);
				colgprStr.Append("<col id='' width='0' style='width:0px'>");
			}
			else 
			{
				colgprStr.Append(Environment.NewLine);
				colgprStr.Append("<col id='' width='" + width + "'>");
			}
			
			colgprStr.Append(Environment.NewLine);
			colgprStr.Append("<col id='' width='100%'>");
			colgprStr.Append(Environment.NewLine);
			
			colgprStr.Append("</colgroup>");

			resultTable.ColGroup = colgprStr.ToString();
			
			
			// The header row's height is the sum of the header row heights, with the default
			// HeaderRow.HEIGHT for any empty one. For example, rows of 20 and 25 give "45".
			if (this.Header.Rows.Count != 0) 
			{
				double height = 0;

				for (int row = 0; row < this.Header.Rows.Count; row++) 
				{
					if (this.Header.Rows[row].Height.IsEmpty) 
					{
						height += ConstUtility.HtmlOutPutDefaultValue.HeaderRow.HEIGHT.Value;
					}
					else 
					{
						height += this.Header.Rows[row].Height.Value;
					}
					
				}

				tableTop.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = height.ToString();
			}
			else 
			{
				// With no header rows, the row is kept so the two-row layout still holds, but it
				// gets zero height and is placed at -1000000 so it is off screen.
				tableTop.Height = 0;
				tableTop.Style["position"] = "absolute";
				tableTop.Style["left"] = "-1000000";
				tableTop.Style["top"] = "-1000000";
			}

			
			cellLeft.Controls.Add(tableTopLeft);
			tableTopLeft.Dispose();

			// The top-right div hides horizontal overflow. Its ID, the control ID plus
			// TOP_RIGHT_DIV_ID, is also the prefix of the top-right table's ID in
			// CreateTopRightTable.
			string topRightDiv = (this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.TOP_RIGHT_DIV_ID);

			cellRight.Controls.Add(new LiteralControl("<div id='" + topRightDiv + "' style='OVERFLOW-X:hidden;WIDTH:100%;HEIGHT:100%'>"));
			cellRight.Controls.Add(tableTopRight);
			tableTopRight.Dispose();
				
			cellRight.Controls.Add(new LiteralControl("</div>"));

			// Zero-size checkboxes bracket the grid in the tab order: Start goes into the
			// top-right cell, and End is stored on resultTable.CheckBoxEnd. This test reads the
			// RecordCount property, not _recordCnt, so a negative RecordCount also passes. When
			// TabIndex is 0 the tabindex attribute is left out. The FocusControl box has tabindex
			// -1, which keeps it out of keyboard tabbing.
			if (this.RecordCount != 0 || (this.SelectMode == SelectMode.NoSelectMode && _tabInputNumber >= 1)) {
				string checkBoxStrStart = "<input type=\"checkbox\" id=\"" + this.ID + "_checkBoxStart\" style=\"WIDTH:0px; HEIGHT:0px; position:absolute\" value=\"0\" readonly NAME=\"" + this.ID + "_checkBoxStart\" " + ((this.TabIndex == 0) ? "" : "tabindex=\"" + this.TabIndex + "\"") + "><input type=\"checkbox\" ID=\"" + this.ID + "_FocusControl\" style=\"WIDTH:0px; HEIGHT:0px; position:absolute\" value=\"0\" readonly tabindex=\"-1\" >";
				cellRight.Controls.Add(new LiteralControl(checkBoxStrStart));

				// チェックボックス（End）
				resultTable.CheckBoxEnd = "<input type=\"checkbox\" id=\"" + this.ID + "_checkBoxEnd\" style=\"WIDTH:0px; HEIGHT:0px; position:absolute\" value=\"0\" readonly NAME=\"" + this.ID + "_checkBoxEnd\" " + ((this.TabIndex == 0) ? "" : "tabindex=\"" + this.TabIndex + "\"") + ">";
			}

			// 例外時の描画範囲調整用タグを追加
			cellRight.Controls.Add(new LiteralControl("<span id=\"" + this.ID + "_TryCatchTest\" />"));

			tableTop.Cells.Add(cellLeft);
			cellLeft.Dispose();
			tableTop.Cells.Add(cellRight);
			cellRight.Dispose();

			// The bottom-left div hides vertical overflow. Its ID is also the prefix of the
			// CHECK_NAME and TEXT_NAME values that CreateGKitTable writes.
			string bottomLeftDiv = (this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID);
			cellLeftBottom.Controls.Add(new LiteralControl("<div id='" + bottomLeftDiv + "' style='OVERFLOW-Y:hidden;WIDTH:100%;HEIGHT:100%'>"));
			cellLeftBottom.Controls.Add(tableBottomLeft);
			tableBottomLeft.Dispose();
			

			cellLeftBottom.Controls.Add(new LiteralControl("</div>"));

			string bottomRightDiv = (this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_RIGHT_DIV_ID);

			// The bottom-right div is the only quadrant wrapper that shows scrollbars, on both
			// axes. The other two divs hide overflow on one axis each.
			cellRightBottom.Controls.Add(new LiteralControl("<div id='" + bottomRightDiv + "' style='OVERFLOW-Y:auto;OVERFLOW-X:auto;WIDTH:100%;HEIGHT:100%'>"));
			cellRightBottom.Controls.Add(tableBottomRight);
			tableBottomRight.Dispose();

			cellRightBottom.Controls.Add(new LiteralControl("</div>"));

			// At 100%, the body row takes the height left over after the header row's summed
			// height.
			tableBottom.Height = new Unit("100%");
			tableBottom.Cells.Add(cellLeftBottom);
			cellLeftBottom.Dispose();
			tableBottom.Cells.Add(cellRightBottom);
			cellRightBottom.Dispose();

			// The header row must be added before the body row, so the header quadrants render
			// above the body quadrants.
			resultTable.Rows.Add(tableTop);
			tableTop.Dispose();
			resultTable.Rows.Add(tableBottom);
			tableBottom.Dispose();

			return resultTable;
		}




		/// <summary>
		/// GKitスプレッドテーブルを作成する
		/// </summary>
		private BaseTable CreateGKitTable() 
		{
			// GKitスプレッドテーブル
			BaseTable table = new BaseTable();

			// 開始セル位置
			string startCellPos = string.Empty;

			// The outer table takes the control's own ID, and every quadrant and div ID built
			// elsewhere is this ID plus a suffix.
			table.ID = this.ID;
			// Width, height, back color, border color, edit, cursor and select colors each fall
			// back to a ConstUtility default when the property is empty.
			if (this.Width.IsEmpty) 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.WIDTH_NAME] = ConstUtility.HtmlOutPutDefaultValue.Table.WIDTH.ToString();
			}
			else 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.WIDTH_NAME] = this.Width.ToString();
			}

			if (this.Height.IsEmpty) 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = ConstUtility.HtmlOutPutDefaultValue.Table.HEIGHT.ToString();
			}
			else 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = this.Height.ToString();
			}

			if (!this.BackColor.IsEmpty) 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.BACK_COLOR_NAME] = GetColor(this.BackColor);
			}
			else 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.BACK_COLOR_NAME] = GetColor(ConstUtility.HtmlOutPutDefaultValue.Table.BACK_COLOR);
			}

			if (this.BorderColor.IsEmpty) 
			{
				table.BorderColor = ConstUtility.HtmlOutPutDefaultValue.Table.BORDER_COLOR;
			}
			else 
			{
				table.BorderColor = this.BorderColor;
			}

			// A negative border width also falls back to the default, not only an empty one.
			if (this.BorderWidth.IsEmpty || this.BorderWidth.Value < 0) 
			{
				table.BorderWidth = ConstUtility.HtmlOutPutDefaultValue.Table.BORDER_WIDTH;
			}
			else 
			{
				table.BorderWidth = this.BorderWidth;
			}

			table.HorizontalAlign = this.HorizontalAlign;
			// ForeColor goes to GetColor without the empty check that the other colors get.
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.FORE_COLOR_NAME] = GetColor(this.ForeColor);
			
			table.Font.CopyFrom(this.Font);

			// These attributes carry the effective values set in CreateSpread, so a negative
			// property shows up here as the field's earlier value.
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.ROW_COUNT_NAME] = _recordCnt.ToString();
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.FIXED_COLUMN_NAME] = _fixCol.ToString();
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEADER_COLUMN_NAME] = _headerCol.ToString();

			if (!this.EditColor.IsEmpty) 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.EDIT_COLOR_NAME] = GetColor(this.EditColor);
			}
			else 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.EDIT_COLOR_NAME] = GetColor(ConstUtility.HtmlOutPutDefaultValue.Table.EDIT_COLOR);
			}  

			if (!this.CursorColor.IsEmpty) 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.CURSOR_COLOR_NAME] = GetColor(this.CursorColor);
			}
			else 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.CURSOR_COLOR_NAME] = GetColor(ConstUtility.HtmlOutPutDefaultValue.Table.CURSOR_COLOR);
			}
			

			if (!this.SelectColor.IsEmpty) 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.SELECT_COLOR_NAME] = GetColor(this.SelectColor);
			}
			else 
			{
				table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.SELECT_COLOR_NAME] = GetColor(ConstUtility.HtmlOutPutDefaultValue.Table.SELECT_COLOR);
			}

			// Both names join the control ID, the bottom-left div and table suffixes, and a check
			// or text suffix, so they match the IDs under the bottom-left quadrant.
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.CHECK_NAME] = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.CHECK_ID;
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.TEXT_NAME] = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TEXT_ID;

			// Fixed table layout makes column widths come from the colgroup and the first row, not
			// from cell contents.
			table.Style.Add("table-layout", "fixed");
			table.Style.Add("border-collapse", "collapse");
			table.Style.Add("position", Style[HtmlTextWriterStyle.Position]);
			table.Style.Add("z-index", Style[HtmlTextWriterStyle.ZIndex]);
			table.Style.Add("top", Style[HtmlTextWriterStyle.Top]);
			table.Style.Add("left", Style[HtmlTextWriterStyle.Left]);
			table.Style.Add("border-style", this.BorderStyle.ToString());

			table.CellPadding = 0;

			// Records how many rows the Record template holds.
			table.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.RECORD_ROW_NAME] = this.Record.Rows.Count.ToString();
			int selectMode = 0;

			// Maps the select mode to a number: CellMode 0, MultipleRecordMode 1, SingleRecordMode
			// 2, NoSelectMode 3. TableMode also maps to 0 and is told apart by the separate
			// tablemode attribute. Any other value keeps the initial 0.
			switch (this.SelectMode) 
			{
				case SelectMode.CellMode:
					selectMode = 0;
					break;
				case SelectMode.MultipleRecordMode:
					selectMode = 1;
					break;
				case SelectMode.SingleRecordMode:
					selectMode = 2;
					break;
				case SelectMode.NoSelectMode:
					selectMode = 3;
					break;
				case SelectMode.TableMode:
					//テーブルモード
					selectMode = 0;
					break;
			}

			table.Attributes["selectmode"] = selectMode.ToString();

			// テーブルモードの場合はテーブルモードであることを出力
			if (this.SelectMode == SelectMode.TableMode) 
			{
				table.Attributes["tablemode"] = "true";
			}

			table.Attributes["editmode"] = "normal";
			table.Attributes["copymode"] = this.CopyPasteMode.ToString().ToLower();


			// startCell and endCell are written only when the helper returns a non-empty string;
			// otherwise the attribute is left out.
			startCellPos = this.GetStartCell();

			if (startCellPos != null && startCellPos != string.Empty) 
			{
				table.Attributes["startCell"] = startCellPos;
			}

			string endCellPos = this.GetEndCell();

			if (endCellPos != null && endCellPos != string.Empty) 
			{
				table.Attributes["endCell"] = endCellPos;
			}

			table.Attributes["tabInputNumber"] = this._tabInputNumber.ToString();

			// startInput and endInput exist only when at least one tab input was counted.
			if (_tabInputNumber >= 1) 
			{
				table.Attributes["startInput"] = this._startInput;
				table.Attributes["endInput"] = this._endInput;
			}

			table.Attributes["autoedit"] = this.AutoEdit.ToString();


			table.Attributes["allowUserResizing"] = this.AllowUserResizing.ToString().ToLower();



			table.Attributes["repeatpaste"] = this.RepeatPaste.ToString().ToLower();


			table.Attributes["writeProtectOnError"] = this.WriteProtectOnError.ToString().ToLower();
			table.Attributes["changeColorOnError"] = this.ChangeColorOnError.ToString().ToLower();
			table.Attributes["initFormatCheck"] = this.InitFormatCheck.ToString().ToLower();
			table.Attributes["errorColor"] = this.GetColor(this.ErrorColor);

			// For a value not listed in this switch or the two that follow, the openmode, homeend
			// or closemode attribute is left out.
			switch (this.OpenCellMode) 
			{
				case OpenCellMode.CursorLeft:
					table.Attributes["openmode"] = "left";
					break;
				case OpenCellMode.CursorRight:
					table.Attributes["openmode"] = "right";
					break;
				case OpenCellMode.SelectText:
					table.Attributes["openmode"] = "select";
					break;
			}

			switch (this.HomeAndEndKeys) {
				case HomeAndEndKeys.TopBottom:
					table.Attributes["homeend"] = "topbottom";
					break;
				case HomeAndEndKeys.LeftRight:
					table.Attributes["homeend"] = "leftright";
					break;
			}

			switch (this.CloseCellMode) {
				case CloseCellMode.KeepCursor:
					table.Attributes["closemode"] = "keep";
					break;
				case CloseCellMode.MoveNext:
					table.Attributes["closemode"] = "move";
					break;
			}

			// MouseOpen is overwritten with OpenCellMode just before it is read, so mouseopen
			// always matches openmode for the three listed values.
			this.MouseOpen = this.OpenCellMode;

			// 2005/08/30 マウスクリック時
			switch (this.MouseOpen) {
				case OpenCellMode.CursorLeft:
					table.Attributes["mouseopen"] = "left";
					break;
				case OpenCellMode.CursorRight:
					table.Attributes["mouseopen"] = "right";
					break;
				case OpenCellMode.SelectText:
					table.Attributes["mouseopen"] = "select";
					break;
			}

			// focusFlag always starts as "0" in the rendered markup.
			table.Attributes["focusFlag"] = "0";

			//右クリックメニュー処理
			table.Attributes["contextmenu"] = this._enableContextMenu ? "true" : "false";

			#region ヘッダセルの背景色をソート状態に応じて変化させるよう様に
			table.Attributes["bgcolorswap"] = this._backColorSwapOnSort ? "true" : "false";
			#endregion ヘッダセルの背景色をソート状態に応じて変化させるよう様に

			return table;
		}



		/// <summary>
		/// 左上テーブルを作成する
		/// </summary>
		private BaseTable CreateTopLeftTable() 
		{
			// 左上テーブルの描画
			BaseTable topLeftTable = new BaseTable();

			// Unlike the other three quadrants, this ID has no div suffix, because the top-left
			// table is added to its cell without a wrapping div.
			topLeftTable.ID = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.TOP_LEFT_TABLE_ID;

			// A negative CellPadding uses the default padding; zero is kept.
			if (this.CellPadding >= 0) 
			{
				topLeftTable.CellPadding = this.CellPadding;
			}
			else 
			{
				topLeftTable.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
			}
			
			TableRow row;
			TableHeaderCell cell;

			StringBuilder colgprStr = new StringBuilder();
			colgprStr.Append("<colgroup>");

			// One col per header or fixed column, using the Unit string or the bare default width.
			// This is the same column range that CreateSpread sums for the outer first column.
			for (int col = 0; col < this._headerCol + this._fixCol; col++) 
			{
				if (this.Columns[col].Width.IsEmpty) 
				{
					colgprStr.Append(Environment.NewLine);
					colgprStr.Append("<col id='' width='" + ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH.Value.ToString() + "'>");
				}
				else 
				{
					colgprStr.Append(Environment.NewLine);
					colgprStr.Append("<col id='' width='" + this.Columns[col].Width.ToString() + "'>");
				}
			}
			
			colgprStr.Append(Environment.NewLine);
			colgprStr.Append("</colgroup>");

			topLeftTable.ColGroup = colgprStr.ToString();
			
			topLeftTable.Style.Add("table-layout", "fixed");
			topLeftTable.Style.Add("height", "100%");
			topLeftTable.Style.Add("border-collapse", "collapse");


			//ヘッダの処理  
			for (int row_cnt = 0; row_cnt < this.Header.Rows.Count; row_cnt++) 
			{

				//ヘッダ行の生成
				row = CreateHeaderRow(row_cnt);


				// Each header row comes from CreateHeaderRow and gets one cell per left-side
				// column. CreateHeaderCell also receives the row it belongs to.
				for (int col_cnt = 0; col_cnt < this._headerCol + this._fixCol; col_cnt++) 
				{

					//ヘッダセルの生成
					cell = CreateHeaderCell(row_cnt, col_cnt, row);

					//生成したヘッダセルをヘッダ行に追加
					row.Cells.Add(cell);
					cell.Dispose();
				}//ループ終端：ヘッダ列

				//生成したヘッダ行をスプレッドテーブルに追加
				topLeftTable.Rows.Add(row);
				row.Dispose();
			}//ループ終端：ヘッダ行

			return topLeftTable;
		}

		/// <summary>
		/// 右上テーブルを作成
		/// </summary>
		private BaseTable CreateTopRightTable() 
		{
			// 右上テーブルの描画
			BaseTable topRightTable = new BaseTable();

			// The ID nests TOP_RIGHT_TABLE_ID after the div ID that CreateSpread gives the
			// wrapping div.
			topRightTable.ID = this.ID + ConstUtility.HtmlOutPutDefaultValue.Table.TOP_RIGHT_DIV_ID + ConstUtility.HtmlOutPutDefaultValue.Table.TOP_RIGHT_TABLE_ID;

			if (this.CellPadding >= 0) 
			{
				topRightTable.CellPadding = this.CellPadding;
			}
			else 
			{
				topRightTable.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING;
			}


			TableRow row;
			TableHeaderCell cell;

			StringBuilder colgprStr = new StringBuilder();

			colgprStr.Append("<colgroup>");

			// Covers the columns from _fixCol + _headerCol up to the last column. When that index
			// is at or past Columns.Count, only the filler col below is written.
			for (int col = this._fixCol + this._headerCol; col <= this.Columns.Count - 1; col++) 
			{
				if (this.Columns[col].Width.IsEmpty) 
				{
					colgprStr.Append(Environment.NewLine);
					colgprStr.Append("<col id='' width='" + ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH.Value.ToString() + "'>");
				}
				else 
				{
					colgprStr.Append(Environment.NewLine);
					colgprStr.Append("<col id='' width='" + this.Columns[col].Width.ToString() + "'>");
				}
			}

			colgprStr.Append(Environment.NewLine);
			// A 2000-wide col follows the real columns and has no matching header cell. For
			// example, with 5 columns and a split at 2, the colgroup holds cols for columns 2, 3
			// and 4 and then this filler.
			colgprStr.Append("<col id='' width='2000'>");
			colgprStr.Append(Environment.NewLine);
			colgprStr.Append("</colgroup>");

			topRightTable.ColGroup = colgprStr.ToString();

			topRightTable.Style.Add("table-layout", "fixed");
			topRightTable.Style.Add("height", "100%");
			topRightTable.Style.Add("border-collapse", "collapse");


			//ヘッダの処理  
			for (int row_cnt = 0; row_cnt < this.Header.Rows.Count; row_cnt++) {
				//ヘッダ行の生成
				row = CreateHeaderRow(row_cnt);


				// Uses the same split as CreateTopLeftTable, so the two header tables together
				// cover each column exactly once.
				for (int col_cnt = this._headerCol + this._fixCol; col_cnt <= this.Columns.Count - 1; col_cnt++) 
				{
					//ヘッダセルの生成
					cell = CreateHeaderCell(row_cnt, col_cnt, row);

					//生成したヘッダセルをヘッダ行に追加
					row.Cells.Add(cell);
					cell.Dispose();
				}//ループ終端：ヘッダ列

				//生成したヘッダ行をスプレッドテーブルに追加
				topRightTable.Rows.Add(row);
				row.Dispose();

			}//ループ終端：ヘッダ行
			return topRightTable;
		}
	}
}

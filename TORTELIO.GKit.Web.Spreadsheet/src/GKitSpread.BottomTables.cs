/*
 * Builds the two lower HTML tables of the grid. The left table holds the header and fixed columns
 * (indexes below _fixCol + _headerCol), and the right table holds the rest. Both emit one table
 * row per Record row for each of the _recordCnt records, tag each row with a running row number
 * and its record index, and fill cells by cell type with check box, radio, select or text-box
 * markup, or with the control from CreateRecordControl. Hidden inputs after each control carry
 * cell text, value, link URL or button state; their names combine the control ID with the row and
 * column, and their ids add the record index so each record's copy is distinct.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TORTELIO.GKit.Web.Spreadsheet.Design;

namespace TORTELIO.GKit.Web.Spreadsheet {
	public sealed partial class GKitSpread : WebControl , System.Web.UI.IPostBackEventHandler {

		#region private method
        /// <summary>
        /// Covers columns 0 through _fixCol + _headerCol - 1; for example, with one header column
        /// and two fixed columns it renders columns 0, 1 and 2.
        /// </summary>
        private BaseTable CreateBottomLeftTable() 
		{ 

			BaseTable table = new BaseTable(); 
			table.ID 
				= this.ID 
				+ ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_DIV_ID
				+ ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_LEFT_TABLE_ID; 
			
			// A negative CellPadding falls back to the default of 1; zero is used as given.
			if ( this.CellPadding >= 0 ){ 
				table.CellPadding = this.CellPadding; 
			} 
			else{ 
				table.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING; 
			} 
			StringBuilder colGroup = new StringBuilder(); 
			colGroup.Append ( "<colgroup>" ); 
			colGroup.Append ( System.Environment.NewLine ); 
			// At run time this leading zero-width column pairs with the extra header cell added at
			// the front of every row, so the remaining col widths stay aligned with their cells.
			if ( !this.IsDesign ){
				//ONLY Runtime.Attention!!
				//On the design window,It does not set to 'display:none'.
				//Otherwise, each setting of width in Column will be damaged.
				colGroup.Append ( "<col id='' width='0' style='display:none'>" ); 
			}

			for ( int i = 0; i < this._fixCol + this._headerCol; i++ ){ 
				Unit colWidth = this.Columns[i].Width;
				// An empty width falls back to the default of 100.
				if ( colWidth.IsEmpty ) { 
					colGroup.Append ( System.Environment.NewLine ); 
					colGroup.Append ( "<col id='' width='" +  ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH.Value.ToString() + "'>" ); 
				} 
				else { 
					colGroup.Append ( System.Environment.NewLine ); 
					colGroup.Append ( "<col id='' width='" + this.Columns[i].Width.ToString() + "'>" ); 
				} 
			} 
			colGroup.Append ( System.Environment.NewLine ); 
			colGroup.Append ( "</colgroup>" ); 

			table.ColGroup = colGroup.ToString(); 
			// Fixed layout makes the browser size columns from the colgroup widths instead of from
			// cell contents.
			table.Style.Add ("table-layout", "fixed");
			table.Style.Add ("border-collapse", "collapse");
			// Records cell set up 
			int TRCount = 0; 

			// Records form the outer loop and template rows the inner one. With 3 records and 2
			// Record rows the table gets 6 rows numbered 0 to 5, and record 1's rows are numbered
			// 2 and 3.
			for ( int r = 0; r < this._recordCnt; r++ ) { 
				for ( int p = 0; p < this.Record.Rows.Count; p++ ) { 
					this._oddRowColor = Color.White;
					this._evenRowColor = Color.White;
					TableRow row = this.CreateRecordRow ( p, r ); 
					row.Attributes["row"] = TRCount++.ToString(); 
					row.Attributes["record"] = r.ToString(); 
					TableHeaderCell recordHiddenHeaderCell = this.CreateRecordHiddenCell ( r ); 
					
					// Each runtime row gets one leading header cell for the hidden column: the
					// first template row of a record takes the cell from CreateRecordHiddenCell,
					// and later rows take one holding only a line break.
					if ( !this.IsDesign ) { 
						//hidden col for height set
						if ( p == 0 ) { 
							row.Cells.Add ( recordHiddenHeaderCell ); 
							recordHiddenHeaderCell.Dispose();
						} 
						else{
							TableHeaderCell fixHeaderCell = new TableHeaderCell(); 
							fixHeaderCell.Controls.Add ( new LiteralControl ( "<br>" ) ); 
							row.Cells.Add ( fixHeaderCell ); 
							fixHeaderCell.Dispose();
						} 
					} 

					if ( this._fixCol == 0 && this._headerCol == 0 ) { 
						table.Rows.Add ( row ); 
						row.Dispose();
					} 

					// Columns below _headerCol become header cells from CreateRecordFixCell; the
					// remaining fixed columns become ordinary record cells with controls.
					for ( int q = 0; q < this._fixCol + this._headerCol; q++ ) {
						//fixed header
						if ( q < this._headerCol) { 
							TableHeaderCell fixHeaderCell = CreateRecordFixCell(r, q, row, p);
							// For ID "grid", Record row 0 and column 2, the name is "grid_0_2",
							// the same for every record.
							fixHeaderCell.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME] = this.ID+"_"+p.ToString()+"_"+q.ToString();

							//hidden text
							if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() && this.Record.Rows[p].Cells[q].Type!= CellType.Custom){
								// Virtual and Custom cells get no hidden text.
								LiteralControl hiddenText = CreateTextHidden(p,q,r); 
								fixHeaderCell.Text += RenderControlToString(hiddenText); 
							} 
							row.Cells.Add ( fixHeaderCell ); 
							fixHeaderCell.Dispose();
						} 
						else{
							//normal cell
							TableCell recCell = CreateRecordCell ( r, q, row, p ); 
							recCell.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME] = this.ID+"_"+p.ToString()+"_"+q.ToString();
							string name = recCell.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME]; 
							string cellText = ""; 
							bool firstCheck = true; 

							//create control.
							CellType celltype = this.Record.Rows[p].Cells[q].Type; 
							
							// Check box and radio cells share the _Check_ name prefix, while
							// drop-down cells use _Select_.
							switch ( celltype ) { 
								case CellType.CheckBox: 
									name = this.ID+"_Check_"+p.ToString()+"_"+q.ToString(); 
									LiteralControl check = CreateCheckBox ( r, q, p, name ); 
									recCell.Controls.Add(check); 
									check.Dispose();
									break; 
								case CellType.RadioButton: 
									name = this.ID+"_Check_"+p.ToString()+"_"+q.ToString(); 
									// firstCheck is always true at this point.
									LiteralControl radio = CreateRadioButton ( r, q, p, name, firstCheck ); 
									recCell.Controls.Add ( radio ); 
									radio.Dispose();
									break; 
								case CellType.DropDownList: 
									name = this.ID+"_Select_"+p.ToString()+"_"+q.ToString(); 
									LiteralControl sele = CreateSelect ( r, q, p, name ); 
									recCell.Controls.Add ( sele ); 
									sele.Dispose();
									break; 
								default: 

									// The control's ID carries the cell text out of
									// CreateRecordControl; it is copied into cellText and then
									// cleared, so the text is not written as an ID.
									Control ctrl = this.CreateRecordControl ( celltype, r, q, p);  
									cellText = ctrl.ID; 
									ctrl.ID = ""; 

									//Normal Text: When SelectMode is noSelectMode,convert Text to TextBox 
									if ( celltype == CellType.Text && this.SelectMode == SelectMode.NoSelectMode ){

										name = this.ID+"_Text_"+p.ToString()+"_"+q.ToString(); 
										LiteralControl text = this.CreateTextBox ( p, q, r, name, cellText ); 
										recCell.Controls.Add ( text ); 
										ctrl.Dispose();
									} 
									else{
										recCell.Controls.Add ( ctrl ); 
										ctrl.Dispose();
									} 
									break; 
							} 

							// A zero-sized spare input follows every cell in NoSelectMode; here it
							// has tabindex 0, while the right table's copy uses -1.
							if ( this.SelectMode == SelectMode.NoSelectMode ){ 
								recCell.Controls.Add ( new LiteralControl ( "<input tabindex=\"0\" type=\"check\" spare=\"spare\" style=\"width:0px;height:0px;border-width:0px 0px 0px 0px\"/>" ) ); 
							} 
							row.Cells.Add ( recCell ); 
							recCell.Dispose();

							// Text cells in NoSelectMode skip the hidden text because they were
							// already rendered through CreateTextBox with the cell text.
							if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
								if ( this.Record.Rows[p].Cells[q].Type != CellType.Text || this.SelectMode != SelectMode.NoSelectMode ){ 
									if ( this.Record.Rows[p].Cells[q].Type != CellType.Custom){

										LiteralControl text = this.CreateTextHidden ( p, q, r ); 
										recCell.Controls.Add ( text ); 
										text.Dispose();
									} 
								} 
							} 

							// These are exactly the four cases CreateValueHidden converts; for any
							// other type it returns null.
							if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
								if ( ( this.Record.Rows[p].Cells[q].Type == CellType.Text 
									&& this.SelectMode == SelectMode.NoSelectMode ) 
									|| this.Record.Rows[p].Cells[q].Type == CellType.CheckBox 
									|| this.Record.Rows[p].Cells[q].Type == CellType.RadioButton 
									|| this.Record.Rows[p].Cells[q].Type == CellType.DropDownList ) { 

									LiteralControl hiddenValue = this.CreateValueHidden ( p, q, r ); 
									recCell.Controls.Add ( hiddenValue ); 
									hiddenValue.Dispose();
								} 
							} 

							// CreateNavigateUrlHidden returns null when the link URL is empty, in
							// which case nothing is added.
							if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
								if ( this.Record.Rows[p].Cells[q].Type == CellType.HyperLink ) { 
									LiteralControl hiddenNavigateUrl = this.CreateNavigateUrlHidden ( p, q, r ); 
									if ( hiddenNavigateUrl != null ) { 
										recCell.Controls.Add ( hiddenNavigateUrl ); 
										hiddenNavigateUrl.Dispose();
									} 
								} 
							} 
							if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
								if ( this.Record.Rows[p].Cells[q].Type == CellType.Button ) { 
									LiteralControl hiddenNavigateUrl = this.CreateButtonEnabledHidden ( p, q, r ); 
									if ( hiddenNavigateUrl != null ) { 
										recCell.Controls.Add ( hiddenNavigateUrl ); 
										hiddenNavigateUrl.Dispose();
									} 
								} 
							} 
						} 
 
						table.Rows.Add ( row ); 
						row.Dispose();
					} 
				} 
			} 
			
			//set last hidden value for restore height of header row.
			TableCell cellHiddenTable = new TableCell(); 
			TableRow rowHiddenTable = new TableRow(); 
			
			// A 5000px-high, 5000px-wide closing row. Its single cell spans every left-table
			// column, for example 3 columns with one header column and two fixed columns.
			rowHiddenTable.Style.Add  ( ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME, "5000px" );
			rowHiddenTable.Style.Add  ( ConstUtility.HtmlOutPutDefaultValue.TagName.WIDTH_NAME, "5000px" );
			cellHiddenTable.ColumnSpan  = ( this._headerCol + this._fixCol ); 
			rowHiddenTable.Cells.Add ( cellHiddenTable ); 
			table.Rows.Add ( rowHiddenTable ); 
			rowHiddenTable.Dispose(); 
			
			return table; 
		} 

        /// <summary>
        /// Covers columns _fixCol + _headerCol through the last column; it has no leading hidden
        /// column and no hidden header cells.
        /// </summary>
        private BaseTable CreateBottomRightTable() 
		{ 

			BaseTable table = new BaseTable(); 
			table.ID 
				= this.ID
				+ ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_RIGHT_DIV_ID
				+ ConstUtility.HtmlOutPutDefaultValue.Table.BOTTOM_RIGHT_TABLE_ID; 
			if ( this.CellPadding >= 0 ){
				 
				table.CellPadding = this.CellPadding; 
			} 
			else{
				 
				table.CellPadding = ConstUtility.HtmlOutPutDefaultValue.Table.CELL_PADDING; 
			} 

			// The border allowance is CellBorderWidth minus 2, raised to at least 1. For example,
			// a width of 5 gives 3, and widths of 1, 2 or 3 give 1.
			int borderSize = int.Parse  (this.CellBorderWidth.Value.ToString()) - 2; 
			if ( borderSize <= 0 ){ 
				borderSize = 1; 
			} 

			StringBuilder colGroup = new StringBuilder(); 
			colGroup.Append ( "<colgroup>" ); 
			for ( int i = (this._fixCol + this._headerCol); i <= this.Columns.Count - 1; i++ ) { 

				Unit colWidth = this.Columns[i].Width;
				if ( colWidth.IsEmpty ){ 
					// The last column gets the allowance added: a default 100 with an allowance of
					// 2 is written as 102.
					if ( i == this.Columns.Count - 1 ){ 
						colGroup.Append ( System.Environment.NewLine ); 
						colGroup.Append ( "<col id='' width='" 
							+ (ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH.Value + borderSize).ToString() 
							+ "'>" ); 
					} 
					else{ 
						colGroup.Append ( System.Environment.NewLine ); 
						colGroup.Append ( "<col id='' width='" + ConstUtility.HtmlOutPutDefaultValue.Column.WIDTH.Value.ToString() + "'>" ); 
					} 
				} 
				else if ( i == this.Columns.Count - 1 ){ 
					colGroup.Append ( System.Environment.NewLine ); 
					colGroup.Append ( "<col id='' width='" + (Columns[i].Width.Value + borderSize).ToString() + "'>" ); 
				} 
				else{ 
					colGroup.Append ( System.Environment.NewLine ); 
					colGroup.Append ( "<col id='' width='" + this.Columns[i].Width.Value.ToString() + "'>" ); 
				} 
			} 
			colGroup.Append ( "</colgroup>" ); 
			table.ColGroup = colGroup.ToString(); 
			table.Style.Add ("table-layout", "fixed");
			table.Style.Add ("border-collapse", "collapse");
			// Records cell set up 
			int TRCount = 0; 

			for ( int r = 0; r < this._recordCnt; r++ ) { 
				for ( int p = 0; p < this.Record.Rows.Count; p++ ) { 
					this._oddRowColor = Color.White;
					this._evenRowColor = Color.White;
					TableRow row = this.CreateRecordRow ( p, r ); 
					// On the last row of the last record, the height attribute gains the
					// allowance, so "25px" with an allowance of 2 becomes "27" without the unit. A
					// non-numeric height throws FormatException, which is caught, leaving the
					// height unchanged.
					if ( r == this._recordCnt - 1 && p == this.Record.Rows.Count - 1 ) { 
						try { 
							row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = (int.Parse(row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME].Replace ( "px", "" )) + borderSize).ToString() ; 
						} 
						catch ( FormatException ) { 
							//do nothing 
						} 
					} 

					row.Attributes["record"] = r.ToString(); 
					row.Attributes["row"] = TRCount++.ToString();
					for ( int q = ( this._fixCol + this._headerCol ); q <= this.Columns.Count - 1; q++ ) { 
						TableCell recCell = this.CreateRecordCell ( r, q, row, p ); 
						// create control.
						CellType celltype = this.Record.Rows[p].Cells[q].Type; 
						string name = ""; 

						switch ( celltype ) { 
							case CellType.CheckBox: 
								name = this.ID+"_Check_"+p.ToString()+"_"+q.ToString(); 
								LiteralControl check = this.CreateCheckBox ( r, q, p, name ); 
								recCell.Controls.Add ( check ); 
								check.Dispose();
								break; 
							case CellType.RadioButton: 
								name = this.ID+"_Check_"+p.ToString()+"_"+q.ToString(); 
								bool firstCheck = true; 
								LiteralControl radio = this.CreateRadioButton ( r, q, p, name, firstCheck ); 
								recCell.Controls.Add ( radio ); 
								radio.Dispose();
								break; 
							case CellType.DropDownList: 
								name = this.ID+"_Select_"+p.ToString()+"_"+q.ToString(); 
								LiteralControl sele = this.CreateSelect ( r, q, p, name ); 
								recCell.Controls.Add ( sele ); 
								sele.Dispose();
								break; 

							default: 
								Control ctrl  = this.CreateRecordControl ( celltype, r, q, p ); 
								string cellText = ctrl.ID;
								ctrl.ID = ""; 
								//Normal Text: When SelectMode is noSelectMode,convert Text to TextBox 
								if ( celltype == CellType.Text && this.SelectMode == SelectMode.NoSelectMode ){ 
									name = this.ID+"_Text_"+p.ToString()+"_"+q.ToString(); 
									LiteralControl text = this.CreateTextBox ( p, q, r, name, cellText ); 
									recCell.Controls.Add ( text ); 
									ctrl.Dispose();
								} 
								else{ 
									// Custom cells are marked with cellType="Custom" on the td.
									if ( celltype == CellType.Custom ){
										recCell.Attributes["cellType"]="Custom";
									} 
									recCell.Controls.Add ( ctrl ); 
									ctrl.Dispose();
								} 
								break; 
						} 
						if ( this.SelectMode == SelectMode.NoSelectMode ){ 
							recCell.Controls.Add ( new LiteralControl ( "<input tabindex=\"-1\" type=\"check\" spare=\"spare\" style=\"width:0px;height:0px;border-width:0px 0px 0px 0px\"/>" ) ); 
						} 
						row.Cells.Add ( recCell ); 
						recCell.Dispose();

						if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
							if ( this.Record.Rows[p].Cells[q].Type != CellType.Text || this.SelectMode != SelectMode.NoSelectMode ){ 
								//set hidden in TD,not Cell.Because of Hash,Hash.contain p and q for r
								if ( this.Record.Rows[p].Cells[q].Type != CellType.Custom ){
									LiteralControl text = this.CreateTextHidden ( p, q, r ); 
									recCell.Controls.Add ( text ); 
									text.Dispose();
								} 
							} 
						} 
						// As in the left table, only Text in NoSelectMode, CheckBox, RadioButton
						// and DropDownList cells get a hidden value.
						if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
							if ( ( this.Record.Rows[p].Cells[q].Type == CellType.Text && this.SelectMode == SelectMode.NoSelectMode ) || this.Record.Rows[p].Cells[q].Type == CellType.CheckBox || this.Record.Rows[p].Cells[q].Type == CellType.RadioButton || this.Record.Rows[p].Cells[q].Type == CellType.DropDownList ) { 
								LiteralControl hiddenValue = this.CreateValueHidden ( p, q, r ); 
								recCell.Controls.Add ( hiddenValue ); 
								hiddenValue.Dispose();
							} 
						} 

						if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
							if ( this.Record.Rows[p].Cells[q].Type == CellType.HyperLink ) { 
								LiteralControl hiddenNavigateUrl = this.CreateNavigateUrlHidden ( p, q, r ); 
								if ( hiddenNavigateUrl != null ) { 
									recCell.Controls.Add ( hiddenNavigateUrl ); 
									hiddenNavigateUrl.Dispose();
								} 
							} 
						} 

						if ( !this.Record.Rows[p].Cells[q].IsVirtualCell() ) { 
							if ( this.Record.Rows[p].Cells[q].Type == CellType.Button ) { 
								LiteralControl hiddenButtonEnabled = this.CreateButtonEnabledHidden ( p, q, r ); 
								if ( hiddenButtonEnabled != null ) { 
									recCell.Controls.Add ( hiddenButtonEnabled ); 
									hiddenButtonEnabled.Dispose();
								} 
							} 
						} 
					} 

					// adding row for scroll but only 1 row is fixed 
					if ( (this._headerCol < this.Columns.Count) ) { 
						// Reached only while _headerCol is below Columns.Count; otherwise each row
						// is built but never added to the table.
						table.Rows.Add ( row ); 
						row.Dispose();
					} 
				} 
			} 
			return table; 
		} 

		/// <summary>
		/// Custom tag : Creating Hidden control for TextBox
		/// </summary>
		private LiteralControl CreateTextHidden(int row,int col,int rec){ 
			
			// Chooses the markup from AutoEdit, DataSend and the cell type, fills in the name and
			// the HTML-encoded cell text, and returns it as one literal.
			LiteralControl hidden=new LiteralControl(); 
			
			// In design mode the literal stays empty, so callers still add a control but it
			// renders nothing.
			if ( this.IsDesign ){ 
				return hidden;
			} 

			// With AutoEdit on a Text cell, a zero-sized edit input, of password type when
			// Restriction is Password, precedes the hidden checked check box; its id adds the
			// record, for example "grid_Edit_0_2_3".
			if ( this.AutoEdit && this.Record.Rows[row].Cells[col].Type == CellType.Text ){ 
				//Custom tag.Use <input type='text'  tabindex='-1'...> For DataSet 
				if ( this.Record.Rows[row].Cells[col].Restriction == Restriction.Password ){
					hidden.Text = "<input type='password'  tabindex='-1' value='' style=\"width:0px;height:0px;position:absolute;ime-mode:#imemode#\" id='#id#'>";
				}else{
					hidden.Text = "<input type='text' tabindex='-1' value='' style=\"width:0px;height:0px;position:absolute;ime-mode:#imemode#\" id='#id#'>";
				} 
				hidden.Text += "<input type='checkbox' checked='checked' style='display:none' name='#name#' value=\"#text#\" isHiddenText=\"true\" >";
				hidden.Text = hidden.Text.Replace("#imemode#",this.Record.Rows[row].Cells[col].ImeMode.ToString());
				hidden.Text = hidden.Text.Replace("#id#",this.ID+"_Edit_"+row.ToString()+"_"+col.ToString()+"_"+rec.ToString());

			}else if ( this.DataSend || this.Record.Rows[row].Cells[col].Type == CellType.Text ) { 
				// When DataSend is set or the cell is Text, the text goes in a hidden, checked
				// check box.
				hidden.Text = "<input type='checkbox' checked='checked' style='display:none' name='#name#' value=\"#text#\" isHiddenText=\"true\">"; 
			} else { 
				hidden.Text = "<input__ type='hidden' name='#name#' value=\"#text#\" isHiddenText=\"true\">"; 
			} 
			// The name holds only row and column, for example "grid_Text_0_2", so every record's
			// hidden text for that cell shares one name.
			hidden.Text = hidden.Text.Replace ( "#name#", this.ID+"_Text_"+row.ToString()+"_"+col.ToString() ); 
			string text = this.GetRecordCellText ( this.Record.Rows[row].Cells[col],rec); 

			if ( this.Record.Rows[row].Cells[col].Type == CellType.DropDownList && text == String.Empty ) { 
				// An empty drop-down text is replaced by its list items joined with commas; items
				// A, B and C become "A,B,C", and a null or empty list leaves it empty.
				string[] list = this.GetRecordCellListItems (this.Record.Rows[row].Cells[col], rec);
				if(list!=null && list.Length>0){
					for(int i=0;i<list.Length;i++){
						text+=list[i];
						if(i!=list.Length-1){ 
							text+=",";
						}
					}
				}
			} 
			// HTML encoding keeps quotes and markup characters in the text from ending the value
			// attribute early.
			hidden.Text = hidden.Text.Replace ( "#text#", HttpUtility.HtmlEncode ( text ) ); 
			return hidden; 
		} 

		/// <summary>
		/// Writes the cell's state into a hidden input: a Text cell gives its text, a check box or
		/// radio gives "1" or "0", and a drop-down gives its selection number as a string. Any
		/// other type returns null. For ID "grid", row 0, column 2 and record 3, the name is
		/// "grid_Value_0_2" and the id is "grid_Value_0_2_3".
		/// </summary>
		private LiteralControl CreateValueHidden ( int row ,int col  , int rec) { 
			RecordCell       cell  = this.Record.Rows[row].Cells[col]; 
			LiteralControl hidden = new LiteralControl(); 
			hidden.Text += "<input type='hidden' name='#name#' id='#id#' value=\"#text#\" isHiddenValue=\"true\" >";
			hidden.Text = hidden.Text.Replace ( "#name#", this.ID+"_Value_"+row.ToString()+"_"+col.ToString() ); 
			hidden.Text = hidden.Text.Replace ( "#id#", this.ID+"_Value_"+row.ToString()+"_"+col.ToString()+"_"+rec.ToString() ); 
			string value = String.Empty; 

			if ( cell.Type == CellType.Text ) { 
				value = this.GetRecordCellText ( cell,rec ); 
			} 
			else if ( cell.Type == CellType.CheckBox || cell.Type == CellType.RadioButton ) { 
				bool check = this.GetRecordCellCheck ( cell,rec ); 
				value = ( check ? "1" : "0" ); 
			} 
			else if ( cell.Type == CellType.DropDownList ) { 
				int select = this.GetRecordCellSelect ( cell,rec ); 
				value = select.ToString(); 
			} 
			else 
				return null; 

			hidden.Text = hidden.Text.Replace ( "#text#", HttpUtility.HtmlEncode ( value ) ); 
			return hidden; 
		}

		/// <summary>
		/// Returns a hidden input holding the encoded link URL of a HyperLink cell, or null when
		/// the cell is not a HyperLink or its URL is null or empty.
		/// </summary>
		private LiteralControl CreateNavigateUrlHidden ( int row ,int col  , int rec) { 
			RecordCell       cell  = this.Record.Rows[row].Cells[col]; 
			LiteralControl hidden = new LiteralControl(); 
			hidden.Text += "<input type='hidden' name='#name#' id='#id#' value=\"#text#\" isHiddenValue=\"true\" >";
			hidden.Text = hidden.Text.Replace ( "#name#", this.ID + "_NavigateUrl_" + row.ToString() + "_" + col.ToString() ); 
			hidden.Text = hidden.Text.Replace ( "#id#", this.ID + "_NavigateUrl_" + row.ToString() + "_" + col.ToString() + "_" + rec.ToString() ); 

			string strURL = String.Empty; 

			if ( cell.Type == CellType.HyperLink ) { 
				strURL = this.GetRecordCellNavigateUrl ( cell,rec ); 
			} 
			if ( string.IsNullOrEmpty(strURL) ) { 
				return null; 
			} 

			hidden.Text = hidden.Text.Replace ( "#text#", HttpUtility.HtmlEncode ( strURL ) ); 
			return hidden; 
		}

		/// <summary>
		/// Returns a hidden input holding "1" or "0" for a Button cell's enabled state; any other
		/// cell type leaves the value empty and the method returns null.
		/// </summary>
		private LiteralControl CreateButtonEnabledHidden ( int row ,int col  , int rec) { 
			RecordCell       cell  = this.Record.Rows[row].Cells[col]; 
			LiteralControl hidden = new LiteralControl(); 
			hidden.Text += "<input type='hidden' name='#name#' id='#id#' value=\"#text#\" isHiddenValue=\"true\" >";
			hidden.Text = hidden.Text.Replace ( "#name#", this.ID+"_Enabled_"+row.ToString()+"_"+col.ToString() ); 
			hidden.Text = hidden.Text.Replace ( "#id#", this.ID+"_Enabled_"+row.ToString()+"_"+col.ToString()+"_"+rec.ToString() ); 
			string value = String.Empty; 

			if ( cell.Type == CellType.Button ) { 
				bool enabled = this.GetRecordCellButtonEnabled ( cell,rec ); 
				value = ( enabled ? "1" : "0" ); 
			} 
			if ( value == null || value == string.Empty ) { 
				return null; 
			} 

			hidden.Text = hidden.Text.Replace ( "#text#", HttpUtility.HtmlEncode ( value ) ); 
			return hidden; 
		}
		#endregion
	}
}

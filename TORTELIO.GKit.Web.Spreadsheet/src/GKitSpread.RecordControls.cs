/*
 * Renders the record area of the spreadsheet control: the table row for a record row definition,
 * and the display or input markup for each of its cells. Every builder looks up a row definition
 * in Record.Rows and a RecordCell in its Cells. Each setting is resolved by precedence: the cell's
 * entry for this data record, then the cell, then the row's entry for the record, then the row,
 * then the control itself. Input elements come from HTML templates whose #placeholder# tokens are
 * replaced one by one. Client events call handlers under document.all.<ID>.face. Submit buttons
 * post back to this control. CreateRecordRow also overwrites the shared _oddRowColor and
 * _evenRowColor fields.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using TORTELIO.GKit.Web.Spreadsheet.Design;
using System.Text;
using System.IO;
using System.Security.Permissions;
using System.Web;
using System.Drawing;



namespace TORTELIO.GKit.Web.Spreadsheet
{
	public sealed partial class GKitSpread : WebControl, IPostBackEventHandler
	{

		#region CreateRecordRow

		/// <summary>
		/// Builds the &lt;tr&gt; for row definition `count`; `rec` is the data record index, used
		/// only to pick a per-record entry from rr.Items so that one record can override the row
		/// height.
		/// </summary>
		private TableRow CreateRecordRow(int count, int rec)
		{
			TableRow row = new TableRow();
			string st1 = string.Empty;
			string st2 = string.Empty;
			RecordRow rr = Record.Rows[count];

			row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.NAME] = rr.Name;

			#region Height
			// Height precedence: a set height on the record's item applies only when Items reaches
			// index rec; otherwise the row height is used, else an empty attribute. Example:
			// Items.Count 2 and rec 5 falls through to rr.Height.
			if (rr.Items.Count > rec && !rr.Items[rec].Height.IsEmpty)
			{
				row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = rr.Items[rec].Height.ToString();
			}
			else if (!rr.Height.IsEmpty)
			{
				row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = rr.Height.ToString();
			}
			else
			{
				row.Attributes[ConstUtility.HtmlOutPutDefaultValue.TagName.HEIGHT_NAME] = "";
			}
			#endregion

			// The odd and even colors go into control fields, not onto this row, and each call
			// replaces them. An unset odd or even color falls back to the row's own BackColor.
			row.BackColor = rr.BackColor;

			if (rr.OddBackColor.IsEmpty)
			{
				this._oddRowColor = row.BackColor;
			}
			else
			{
				this._oddRowColor = rr.OddBackColor;
			}

			if (rr.EvenBackColor.IsEmpty)
			{
				this._evenRowColor = row.BackColor;
			}
			else
			{
				this._evenRowColor = rr.EvenBackColor;
			}
			row.HorizontalAlign = rr.HorizontalAlign;
			row.VerticalAlign = rr.VerticalAlign;
			if (rr.ForeColor.IsEmpty)
			{
				row.ForeColor = ForeColor;
			}
			else
			{
				row.ForeColor = rr.ForeColor;
			}

			CompareFont(Font, Record.Rows[count].Font, rr.Font, row.Font);

			// Turns a "name:value;name:value" string into separate style entries. Trailing
			// semicolons are stripped first so Split does not yield an empty last entry.
			if (rr.Style != null && string.Empty.Equals(rr.Style.Trim()) == false)
			{
				String sStyle = rr.Style.Trim();

				while (sStyle.EndsWith(";"))
				{
					sStyle = sStyle.Substring(0, sStyle.Length - 1);
				}

				string[] styles = sStyle.Split(';');

				try
				{
					for (int i = 0; i < styles.Length; i++)
					{
						st1 = styles[i].Split(':')[0];
						// Splitting with a limit of 2 keeps colons inside the value. Example:
						// "background:url(a:b)" gives name "background" and value "url(a:b)". An
						// entry with no colon has no [1] element and throws, which leads to the
						// catch.
						st2 = styles[i].Split(new char[] { ':' }, 2)[1];
						row.Style.Add(st1, st2);
					}
				}
				catch (Exception)//パースに失敗した場合は、スタイル文字列をそのまま追加する。
				{
					// Pairs added before the failing entry stay in row.Style, and the whole raw
					// string is then added on top as a key. Example: "color:red;bold" keeps
					// color:red and also adds "color:red;bold".
					row.Style.Add(rr.Style, "");
				}
			}

			//css
			if (rr.CssClass != null && rr.CssClass != string.Empty)
			{
				// The class attribute is written only for a non-empty CssClass.
				row.Attributes["class"] = rr.CssClass;
			}

			return row;
		}



		#endregion

		#region CreateRecordControl

		/// <summary>
		/// Builds the display control for cell `col` of row definition `count`; `row` is the data
		/// record index, used for the cell text and for per-record Items. Cell types not handled
		/// here return null.
		/// </summary>
		private Control CreateRecordControl(CellType type, int row, int col, int count)
		{
			RecordCell cell = Record.Rows[count].Cells[col];

			switch (type)
			{

				case CellType.Button:
					//ボタンを作成する。

					#region Button

					ActionButton button = new ActionButton();
					button.Text = GetRecordCellText(cell, row);

					// A blank caption is replaced by a single space, so the button never gets
					// empty text.
					if (button.Text == string.Empty)
					{
						button.Text = " ";
					}

					if (cell.ButtonType == ButtonType.Submit)
					{
						ClientScriptManager p = Page.ClientScript;
						// The postback argument encodes the position as count + "R" + col + "C" +
						// row. Example: definition 0, column 3, record 12 gives "0R3C12".
						button.Attributes["onclick"] = @"javascript:" + p.GetPostBackEventReference
							(this, count.ToString() + "R" + col.ToString() + "C" + row.ToString());
					}
					else if (cell.ButtonType == ButtonType.Button)
					{
						// Plain buttons only run the client-side handler and never post back.
						button.Attributes["onclick"] = "document.all." + this.ID +
							".face.__onButtonClickE()";
					}
					else if (cell.ButtonType == ButtonType.Both)
					{
						ClientScriptManager p = Page.ClientScript;
						// The client handler runs first, and the postback is skipped only when the
						// handler returns exactly false.
						button.Attributes["onclick"] = "javascript:var ret=document.all." + ID + ".face.__onButtonClickE();if(ret != false) {" +
							p.GetPostBackEventReference(this, count.ToString() + "R" + col.ToString() + "C" + row.ToString()) + ";}";

					}

					button.Style["height"] = "100%";
					button.Style["width"] = "100%";

					CompareFont(Font, Record.Rows[count].Font, cell.Font, button.Font);

					// Text color precedence: this record's cell item, the cell, this record's row
					// item, the row, then the control's ForeColor.
					if (cell.Items.Count > row && !cell.Items[row].ForeColor.IsEmpty)
					{
						button.ForeColor = cell.Items[row].ForeColor;
					}
					else if (!cell.ForeColor.IsEmpty)
					{
						button.ForeColor = cell.ForeColor;

					}
					else if (Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].ForeColor.IsEmpty)
					{
						button.ForeColor = Record.Rows[count].Items[row].ForeColor;
					}
					else if (!Record.Rows[count].ForeColor.IsEmpty)
					{
						button.ForeColor = Record.Rows[count].ForeColor;
					}
					else
					{
						button.ForeColor = ForeColor;

					}

					// Tab order applies only in NoSelectMode, and a TabIndex of 0 leaves the
					// button's default. Any other select mode sets -1, which takes the button out
					// of keyboard tab order.
					if (SelectMode == SelectMode.NoSelectMode)
					{
						if (TabIndex != 0)
						{
							button.TabIndex = TabIndex;
						}
					}
					else
					{
						button.TabIndex = -1;
					}

					if (Record.Rows[count].Cells[col].InputCssClass != null && Record.Rows[count].Cells[col].InputCssClass != string.Empty)
					{
						button.CssClass = Record.Rows[count].Cells[col].InputCssClass;
					}

					button.Attributes["isText"] = "true";

					// Because && binds tighter than ||, the control is disabled if any level
					// disables it. Those levels are the cell item for this record, the cell, the
					// row item for this record, and the row.
					if (cell.Items.Count > row && !cell.Items[row].Enabled || (!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false))
					{
						button.Enabled = false;
					}

					return button;

					#endregion

				case CellType.Text:
					//テキストブロックを作成する。

					#region Text


					LiteralControl text = new LiteralControl();

					// Encoding the text makes characters such as < and & display literally instead
					// of being parsed as part of the hand-built span.
					text.Text = System.Web.HttpUtility.HtmlEncode(GetRecordCellText(cell, row));
					text.ID = text.Text;

					if (cell.Restriction == Restriction.Password)
					{
						// The mask length is taken from the encoded text. Example: "a&b" encodes
						// to "a&amp;b" and becomes 7 asterisks.
						text.Text = string.Empty.PadLeft(text.Text.Length, '*');
					}


					if (cell.NoBreak)
					{
						// #enabled# is a placeholder filled in by the disabled check below.
						text.Text = "<span childIsNobr=\"true\" thisDisabled=\"true\" #enabled#><nobr isText=\"true\">" + text.Text + "</nobr></span>";
					}
					else
					{
						text.Text = "<span isText=\"true\" thisDisabled=\"true\" #enabled#>" + text.Text + "</span>";
					}

					if (cell.Items.Count > row && !cell.Items[row].Enabled || (!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false))
					{
						text.Text = text.Text.Replace("#enabled#", "disabled=\"disabled\"");
					}
					else
					{
						text.Text = text.Text.Replace("#enabled#", string.Empty);

					}

					return text;
					#endregion

				case CellType.Label:
					//ラベルを作成する。

					#region Label

					Literal label = new Literal();
					if (cell.NoBreak)
					{
						// The encoded text goes in last, after #enabled# has been replaced. A cell
						// value that contains the literal #enabled# is therefore left as is.
						label.Text = "<nobr isText=\"true\" #enabled# thisDisabled=\"true\">#text#</nobr>";
					}
					else
					{
						label.Text = "<span isText=\"true\" #enabled# thisDisabled=\"true\">#text#</span>";
					}

					if (cell.Items.Count > row && !cell.Items[row].Enabled || (!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false))
					{
						label.Text = label.Text.Replace("#enabled#", "disabled=\"disabled\"");
					}
					else
					{
						label.Text = label.Text.Replace("#enabled#", string.Empty);
					}


					label.Text = label.Text.Replace("#text#", System.Web.HttpUtility.HtmlEncode(GetRecordCellText(cell, row)));


					return label;

					#endregion

				case CellType.HyperLink:
					//ハイパーリンクを作成する。

					#region HyperLink
					String navUrl = string.Empty;
					// URL precedence, lowest first: the cell URL, then a non-empty URL on this
					// record's cell item, then a string stored in NavigateUrlItems for the record.
					navUrl = cell.NavigateUrl;

					if (cell.Items.Count > row && cell.Items[row].NavigateUrl != null && cell.Items[row].NavigateUrl != string.Empty)
					{
						navUrl = cell.Items[row].NavigateUrl;
					}

					//NavigateUrlをソースで書き換えられた時
					object o = cell.NavigateUrlItems[row];
					if (o is System.String) { navUrl = (System.String)o; }
					HyperLink hyperLink = new HyperLink();
					hyperLink.Text = System.Web.HttpUtility.HtmlEncode(GetRecordCellText(cell, row));
					hyperLink.NavigateUrl = navUrl;

					if (cell.Items.Count > row && !cell.Items[row].Enabled || (!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false))
					{
						hyperLink.Attributes["disabled"] = "disabled";
					}

					hyperLink.Target = cell.TargetFrame;

					//ハイパーリンクのTABインデックス設定

					if (SelectMode == SelectMode.NoSelectMode)
					{
						// Unlike buttons, a link with TabIndex 0 gets an explicit tabindex="0" so
						// it stays in the tab order.
						if (TabIndex != 0)
						{
							hyperLink.TabIndex = TabIndex;
						}
						else
						{
							hyperLink.Attributes["tabindex"] = "0";
						}
					}
					else
					{
						hyperLink.TabIndex = -1;
					}

					hyperLink.Attributes["isText"] = "true";


					if (cell.InputCssClass != null && cell.InputCssClass != string.Empty)
					{
						hyperLink.CssClass = cell.InputCssClass;
					}

					// The link is rendered to a string here, so the returned LiteralControl holds
					// its final markup. That markup is wrapped in nobr or span depending on
					// NoBreak.
					StringBuilder hpLink = new StringBuilder();

					StringWriter sw = new StringWriter(hpLink);
					HtmlTextWriter hText = new HtmlTextWriter(sw);

					hyperLink.RenderControl(hText);

					LiteralControl bl = new LiteralControl();
					bl.Text = hpLink.ToString();

					if (cell.NoBreak)
					{
						bl.Text = "<nobr>" + bl.Text + "</nobr>";
					}
					else
					{
						bl.Text = "<span>" + bl.Text + "</span>";
					}

					return bl;
					#endregion

				case CellType.Custom:

					#region CellType.Custom

					LiteralControl custom = new LiteralControl();
					// Custom cell text is not HTML-encoded, so it is emitted as markup.
					custom.Text = GetRecordCellText(cell, row);
					return custom;

				#endregion

				default:
					return null;
			}
		}

		#endregion

		#region CreateSelect CreateRadioButton CreateCheckBox CreateTextBox

		/// <summary>
		/// Builds a &lt;select&gt; for cell `col` of row definition `count` and record `row`, named
		/// `id`. The LITERAL_SELECT template is filled first and the options are appended after it.
		/// </summary>
		private LiteralControl CreateSelect(int row, int col, int count, string id)
		{
			LiteralControl select = new LiteralControl();
			RecordCell cell = Record.Rows[count].Cells[col];
			int index = 0;

			select.Text += ConstUtility.HtmlOutPutDefaultValue.LiteralControl.LITERAL_SELECT;
			select.Text = select.Text.Replace("#name#", id);

			if (SelectMode == SelectMode.NoSelectMode)
			{
				if (TabIndex != 0)
				{
					select.Text = select.Text.Replace("#tabindex#", TabIndex.ToString());
				}
			}
			else
			{
				select.Text = select.Text.Replace("#tabindex#", "-1");

			}

			//CSS
			if (Record.Rows[count].Cells[col].InputCssClass != null && Record.Rows[count].Cells[col].InputCssClass != string.Empty)
			{
				select.Text = select.Text.Replace("#class#", "class=\"" + Record.Rows[count].Cells[col].InputCssClass + "\"");
			}
			else
			{
				select.Text = select.Text.Replace("#class#", "");
			}

			//フォント
			Style style = new Style();
			// The control, row and cell fonts are combined into style.Font, and FontTranslator
			// turns that into the text for #font#.
			CompareFont(Font, Record.Rows[count].Font, cell.Font, style.Font);

			string font = FontTranslator(style.Font);
			if (font != null || font != string.Empty)
			{
				select.Text = select.Text.Replace("#font#", font);
			}

			//フォントカラー
			if (cell.Items.Count > row && !cell.Items[row].ForeColor.IsEmpty)
			{
				select.Text = select.Text.Replace("#foreColor#", GetColor(cell.Items[row].ForeColor));
			}
			else if (!cell.ForeColor.IsEmpty)
			{
				select.Text = select.Text.Replace("#foreColor#", GetColor(cell.ForeColor));

			}
			else if (Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].ForeColor.IsEmpty)
			{
				select.Text = select.Text.Replace("#foreColor#", GetColor(Record.Rows[count].Items[row].ForeColor));
			}
			else if (!Record.Rows[count].ForeColor.IsEmpty)
			{
				select.Text = select.Text.Replace("#foreColor#", GetColor(Record.Rows[count].ForeColor));
			}
			else
			{
				select.Text = select.Text.Replace("#foreColor#", GetColor(ForeColor));

			}



			//イベント発生スクリプト
			string script = "document.all." + this.ID + ".face.__onDropDownListChangeE()";
			select.Text = select.Text.Replace("#onchange#", script);

			//有効かどうかの設定


			if (cell.Items.Count > row && !cell.Items[row].Enabled || ((!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false)))
			{
				select.Text = select.Text.Replace("#enabled#", "disabled=\"disabled\"");
			}
			else
			{
				select.Text = select.Text.Replace("#enabled#", string.Empty);
			}

			//テキスト

			string[] text = GetRecordCellListItems(cell, row);

			// A null or empty item list produces a select with no options.
			if (text != null && text.Length != 0)
			{
				for (int i = 0; i < text.Length; i++)
				{
					// Option values count up from 0, matching i. #selected# is replaced right
					// after each option is appended, and earlier options no longer hold the token.
					// Only the new option can be marked. Example: items A, B, C with selection 1
					// mark only B.
					select.Text += ConstUtility.HtmlOutPutDefaultValue.LiteralControl.LITERAL_SELECT_OPTION.Replace("#text#", System.Web.HttpUtility.HtmlEncode(text[i])).Replace("#index#", index++.ToString());

					if (GetRecordCellSelect(cell, row) == i)
					{
						select.Text = select.Text.Replace("#selected#", "selected");
					}
					else
					{
						select.Text = select.Text.Replace("#selected#", string.Empty);
					}
				}
			}

			return select;
		}

		/// <summary>
		/// Builds one radio input for cell `col` of definition `count` and record `row`. It is
		/// marked checked only when the record's data says checked and firstCheck is true.
		/// </summary>
		private LiteralControl CreateRadioButton(int row, int col, int count, string ID, bool firstCheck)
		{
			LiteralControl radio = new LiteralControl();
			string st = string.Empty;
			string text = string.Empty;
			RecordCell cell = Record.Rows[count].Cells[col];
			text = System.Web.HttpUtility.HtmlEncode(GetRecordCellText(cell, row));
			if (GetRecordCellCheck(cell, row))
			{
				if (firstCheck)
				{
					st = "checked";
					firstCheck = false;
				}
			}
			// The single-line template has no font step. Only the multi-line template gets #font#
			// filled.
			if (cell.NoBreak)
			{
				radio.Text = ConstUtility.HtmlOutPutDefaultValue.LiteralControl.LITERAL_RADIO;
			}
			else
			{
				radio.Text = ConstUtility.HtmlOutPutDefaultValue.LiteralControl.LITERAL_RADIO_MULTI_LINE;

				Style st1 = new Style();
				CompareFont(Font, Record.Rows[count].Font, cell.Font, st1.Font);
				string font = FontTranslator(st1.Font);
				if (font != null || font != string.Empty)
				{
					radio.Text = radio.Text.Replace("#font#", font);
				}
			}
			string gn = ID;
			// By default the group name is the passed ID. A group name on the record's item, or
			// else on the cell, becomes this.ID + "_" + name. Example: control "sp1" and group "g"
			// give "sp1_g", so radios across records share one group.
			if (cell.Items.Count > row && cell.Items[row].RadioButtonGroupName != string.Empty)
			{
				gn = this.ID + "_" + cell.Items[row].RadioButtonGroupName;
			}
			else if (cell.RadioButtonGroupName != string.Empty)
			{
				gn = this.ID + "_" + cell.RadioButtonGroupName;
			}

			radio.Text = radio.Text.Replace("#name#", gn);
			radio.Text = radio.Text.Replace("#value#", text);
			radio.Text = radio.Text.Replace("#checked#", st);
			// #index# carries the data record index.
			radio.Text = radio.Text.Replace("#index#", row.ToString());

			if (SelectMode == SelectMode.NoSelectMode)
			{
				if (TabIndex != 0)
				{
					radio.Text = radio.Text.Replace("#tabindex#", TabIndex.ToString());
				}
			}
			else
			{
				radio.Text = radio.Text.Replace("#tabindex#", "-1");

			}

			//CSS

			if (Record.Rows[count].Cells[col].InputCssClass != null && Record.Rows[count].Cells[col].InputCssClass != string.Empty)
			{
				radio.Text = radio.Text.Replace("#class#", "class=\"" + Record.Rows[count].Cells[col].InputCssClass + "\"");
			}
			else
			{
				radio.Text = radio.Text.Replace("#class#", "");
			}

			// A click only calls the client handler.
			string script = "document.all." + this.ID + ".face.__onRadioButtonChangeE()";
			radio.Text = radio.Text.Replace("#onclick#", script);

			if (cell.Items.Count > row && !cell.Items[row].Enabled || ((!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false)))
			{
				radio.Text = radio.Text.Replace("#enabled#", "disabled=\"disabled\"");
			}
			else
			{
				radio.Text = radio.Text.Replace("#enabled#", string.Empty);
			}

			return radio;
		}

		/// <summary>
		/// Builds one checkbox input. The checked state comes from GetRecordCellCheck, and the
		/// value is the encoded cell text. It follows the same tab, class, font and disabled rules
		/// as CreateRadioButton but has no grouping.
		/// </summary>
		private LiteralControl CreateCheckBox(int row, int col, int count, string ID)
		{
			LiteralControl check = new LiteralControl();
			RecordCell cell = Record.Rows[count].Cells[col];

			string st = string.Empty;
			string text = string.Empty;
			text = System.Web.HttpUtility.HtmlEncode(GetRecordCellText(cell, row));
			bool b = GetRecordCellCheck(cell, row);
			if (b)
			{
				st = "checked";
			}

			if (cell.NoBreak)
			{
				check.Text = ConstUtility.HtmlOutPutDefaultValue.LiteralControl.LITERAL_CHECKBOX;
				check.Text = check.Text.Replace("#value#", text);
				check.Text = check.Text.Replace("#name#", ID);
				check.Text = check.Text.Replace("#checked#", st);
				check.Text = check.Text.Replace("#index#", row.ToString());
			}
			else
			{
				check.Text = ConstUtility.HtmlOutPutDefaultValue.LiteralControl.LITERAL_CHECKBOX_MULTI_LINE;
				Style st1 = new Style();
				CompareFont(Font, Record.Rows[count].Font, cell.Font, st1.Font);
				string font = FontTranslator(st1.Font);
				// Font is applied only in the multi-line layout, as for radio buttons.
				if (font != null || font != string.Empty)
				{
					check.Text = check.Text.Replace("#font#", font);
				}
				check.Text = check.Text.Replace("#value#", text);
				check.Text = check.Text.Replace("#name#", ID);
				check.Text = check.Text.Replace("#checked#", st);
				check.Text = check.Text.Replace("#index#", row.ToString());

			}

			if (SelectMode == SelectMode.NoSelectMode)
			{
				if (TabIndex != 0)
				{
					check.Text = check.Text.Replace("#tabindex#", TabIndex.ToString());
				}
			}
			else
			{
				check.Text = check.Text.Replace("#tabindex#", "-1");

			}

			//CSS


			if (Record.Rows[count].Cells[col].InputCssClass != null && Record.Rows[count].Cells[col].InputCssClass != string.Empty)
			{
				check.Text = check.Text.Replace("#class#", "class=\"" + Record.Rows[count].Cells[col].InputCssClass + "\"");
			}
			else
			{
				check.Text = check.Text.Replace("#class#", "");
			}

			string script = "document.all." + this.ID + ".face.__onCheckBoxChangeE()";
			check.Text = check.Text.Replace("#onclick#", script);

			if (cell.Items.Count > row && !cell.Items[row].Enabled || ((!cell.Enabled || Record.Rows[count].Items.Count > row && !Record.Rows[count].Items[row].Enabled || Record.Rows[count].Enabled == false)))
			{
				check.Text = check.Text.Replace("#enabled#", "disabled=\"disabled\"");
			}
			else
			{
				check.Text = check.Text.Replace("#enabled#", string.Empty);
			}

			return check;
		}

		/// <summary>
		/// Builds a text or password &lt;input&gt; holding the passed `text`. In this method,
		/// Record.Rows is indexed by `row` and the per-record Items lists by `count`.
		/// </summary>
		private LiteralControl CreateTextBox(int row, int col, int count, string ID, string text)
		{
			RecordCell cell = Record.Rows[row].Cells[col];

			LiteralControl textBox = new LiteralControl(@"<input name=""#name#"" value=""#value#"" type=""#type#"" style=""width:#width#;color:#foreColor#;#font#;ime-mode:#imemode#""" +
				" tabindex=\"#tabindex#\" #class# isText=\"true\" #enabled# onpropertychange=\"#onpropertychange#\" isTextBox=\"true\">");
			textBox.Text = textBox.Text.Replace("#name#", ID);
			// The ImeMode enum name is written as the CSS ime-mode value.
			textBox.Text = textBox.Text.Replace("#imemode#", Record.Rows[row].Cells[col].ImeMode.ToString());
			textBox.Text = textBox.Text.Replace("#width#", "100%");


			// Non-password cells get type="", which browsers treat as a plain text input.
			textBox.Text = textBox.Text.Replace("#type#", Record.Rows[row].Cells[col].Restriction == Restriction.Password ?
				"password" : string.Empty);

			// Text boxes ignore SelectMode. TabIndex 0 writes an empty tabindex; any other value
			// is written as is.
			if (TabIndex == 0)
			{
				textBox.Text = textBox.Text.Replace("#tabindex#", string.Empty);
			}
			else
			{
				textBox.Text = textBox.Text.Replace("#tabindex#", TabIndex.ToString());
			}
			Style style = new Style();
			CompareFont(Font, Record.Rows[row].Font, Record.Rows[row].Cells[col].Font, style.Font);
			string font = FontTranslator(style.Font);
			if (font != null || font != string.Empty)
			{
				textBox.Text = textBox.Text.Replace("#font#", font);
			}

			Color foreColor = Color.Empty;

			// Same color precedence as the other builders, but the item lookups use `count` as the
			// record index.
			if (cell.Items.Count > count && !cell.Items[count].ForeColor.IsEmpty)
			{
				foreColor = cell.Items[count].ForeColor;
			}
			else if (!cell.ForeColor.IsEmpty)
			{
				foreColor = cell.ForeColor;
			}
			else if (Record.Rows[row].Items.Count > count && !Record.Rows[row].Items[count].ForeColor.IsEmpty)
			{
				foreColor = Record.Rows[row].Items[count].ForeColor;
			}
			else if (!Record.Rows[row].ForeColor.IsEmpty)
			{
				foreColor = Record.Rows[row].ForeColor;
			}
			else
			{
				foreColor = ForeColor;
			}
			textBox.Text = textBox.Text.Replace("#foreColor#", GetColor(foreColor));


			if (Record.Rows[row].Cells[col].InputCssClass != null && Record.Rows[row].Cells[col].InputCssClass != string.Empty)
			{
				textBox.Text = textBox.Text.Replace("#class#", "class=\"" + Record.Rows[row].Cells[col].InputCssClass + "\"");
			}
			else
			{
				textBox.Text = textBox.Text.Replace("#class#", "");
			}

			// Disabled when any level disables it, checked against the same row and count indexes
			// as the color lookup.
			if (cell.Items.Count > count && !cell.Items[count].Enabled || ((!cell.Enabled || Record.Rows[row].Items.Count > count && !Record.Rows[row].Items[count].Enabled || Record.Rows[row].Enabled == false)))
			{

				textBox.Text = textBox.Text.Replace("#enabled#", "disabled=\"disabled\"");
			}
			else
			{
				textBox.Text = textBox.Text.Replace("#enabled#", string.Empty);

			}


			// Property changes call the client text handler. No postback reference is added here.
			string script = "document.all." + this.ID + ".face.__onTextChangeE()";
			textBox.Text = textBox.Text.Replace("#onpropertychange#", script);
			// The value is encoded and substituted last, so text containing tokens such as #class#
			// is not replaced by the earlier steps.
			textBox.Text = textBox.Text.Replace("#value#", System.Web.HttpUtility.HtmlEncode(text));
			return textBox;

		}

		#endregion

	}
}

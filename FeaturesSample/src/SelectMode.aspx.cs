/*
 * On a postback the page sets the spreadsheet's selection mode from the first selected item among
 * the radio list's first four, then clears the text of row 0, cell 2. The request goes to
 * CopyRequestToListItemCollection both before and after the mode is set. The first load changes
 * nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace FeaturesSample
{
	/// <summary>
	/// SelectMode の概要の説明です。
	/// </summary>
	public class SelectMode : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Remarks;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected TORTELIO.GKit.Web.Spreadsheet.GKitSpread GKitSpread1;
		protected System.Web.UI.WebControls.Button PostBackButton;
		protected System.Web.UI.WebControls.Label Head1;
		protected System.Web.UI.WebControls.Label Head2;
		protected System.Web.UI.WebControls.Label Body1;
		protected System.Web.UI.WebControls.Label Body2;
		protected System.Web.UI.WebControls.Label Title;
	
		#region Webform デザイナで生成されたコード
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: この呼び出しは、ASP.NET Windows フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack) {
				GKitSpread1.CopyRequestToListItemCollection(Request);
				// Items 0 to 3 map to cell, multiple-record, single-record and no-select modes in
				// that order; if none of them is selected, SelectMode is not assigned.
				if(RadioButtonList1.Items[0].Selected)GKitSpread1.SelectMode=TORTELIO.GKit.Web.Spreadsheet.SelectMode.CellMode;
				else if(RadioButtonList1.Items[1].Selected)GKitSpread1.SelectMode=TORTELIO.GKit.Web.Spreadsheet.SelectMode.MultipleRecordMode;
				else if(RadioButtonList1.Items[2].Selected)GKitSpread1.SelectMode=TORTELIO.GKit.Web.Spreadsheet.SelectMode.SingleRecordMode;
				else if(RadioButtonList1.Items[3].Selected)GKitSpread1.SelectMode=TORTELIO.GKit.Web.Spreadsheet.SelectMode.NoSelectMode;
				// Second call, made once SelectMode has its new value.
				GKitSpread1.CopyRequestToListItemCollection(Request);
				GKitSpread1.Record.Rows[0].Cells[2].Text="";
			}
		}
	}
}

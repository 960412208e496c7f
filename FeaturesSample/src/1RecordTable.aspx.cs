/*
 * On first load the page fills the first spreadsheet's record cells with sample values; on a
 * postback it reads the first spreadsheet's submitted cells and writes a summary into column 1 of
 * rows 0 through 6 of the second spreadsheet. The first spreadsheet is read only after
 * CopyRequestToRecordCell has been given the request. All row and cell indexes are fixed, so both
 * spreadsheets must keep at least the rows and cells used here.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace FeaturesSample
{
	/// <summary>
	/// _1RecordTable の概要の説明です。
	/// </summary>
	public class _1RecordTable : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Body2;
		protected System.Web.UI.WebControls.Label Head2;
		protected System.Web.UI.WebControls.Label Body1;
		protected System.Web.UI.WebControls.Label Head1;
		protected System.Web.UI.WebControls.Label Remarks;
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Button PostBackButton;
		protected TORTELIO.GKit.Web.Spreadsheet.GKitSpread GKitSpread2;
		protected TORTELIO.GKit.Web.Spreadsheet.GKitSpread GKitSpread1;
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
				GKitSpread1.CopyRequestToRecordCell(Request);

				// Joins row 0's cells 1 and 2 with one space, so "a" and "b" give "a b".
				GKitSpread2.Record.Rows[0].Cells[1].Text=GKitSpread1.Record.Rows[0].Cells[1].Text+" "+GKitSpread1.Record.Rows[0].Cells[2].Text;
				GKitSpread2.Record.Rows[1].Cells[1].Text=GKitSpread1.Record.Rows[1].Cells[1].Text;
				// Takes the list item at the index held in Select; the first load sets Select to
				// 2, which is the third item.
				GKitSpread2.Record.Rows[2].Cells[1].Text=GKitSpread1.Record.Rows[1].Cells[2].ListItems[GKitSpread1.Record.Rows[1].Cells[2].Select];
				GKitSpread2.Record.Rows[3].Cells[1].Text=GKitSpread1.Record.Rows[2].Cells[1].Text;
				GKitSpread2.Record.Rows[4].Cells[1].Text=GKitSpread1.Record.Rows[3].Cells[1].Text;
				try{
					// Adds the two cells as long values, so 1000000 and 500000 give 1500000;
					// non-numeric text throws FormatException, which is caught and leaves row 5
					// unchanged.
					long val=long.Parse(GKitSpread1.Record.Rows[4].Cells[1].Text)+long.Parse(GKitSpread1.Record.Rows[4].Cells[2].Text);
					GKitSpread2.Record.Rows[5].Cells[1].Text=val.ToString();
				}catch(System.FormatException){}
				// The Check flag picks one of two fixed labels.
				GKitSpread2.Record.Rows[6].Cells[1].Text=GKitSpread1.Record.Rows[5].Cells[1].Check?"会員":"非会員";
			}else {
				// Runs only on the first request; the postback branch later reads these cells back
				// after the user submits them.
				GKitSpread1.Record.Rows[0].Cells[1].Text="山田";
				GKitSpread1.Record.Rows[0].Cells[2].Text="太郎";
				GKitSpread1.Record.Rows[1].Cells[1].Text="S50/6/15";
				GKitSpread1.Record.Rows[1].Cells[2].Select=2;
				GKitSpread1.Record.Rows[2].Cells[1].Text="東京都新宿区";
				GKitSpread1.Record.Rows[3].Cells[1].Text="プログラミング";
				GKitSpread1.Record.Rows[4].Cells[1].Text="1000000";
				GKitSpread1.Record.Rows[4].Cells[2].Text="500000";
				GKitSpread1.Record.Rows[5].Cells[1].Check=true;
			}
		}
	}
}

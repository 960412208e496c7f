/*
 * On every request, first load and postback alike, the page sets the two navigation URLs of cell 0
 * in row 0. On a postback it then passes the request to CopyRequestToListItemCollection.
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
	/// HyperLink の概要の説明です。
	/// </summary>
	public class HyperLink : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Button PostBackButton;
		protected System.Web.UI.WebControls.Label Remarks;
		protected System.Web.UI.WebControls.Label Body2;
		protected System.Web.UI.WebControls.Label Head2;
		protected System.Web.UI.WebControls.Label Body1;
		protected System.Web.UI.WebControls.Label Head1;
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

		private void Page_Load(object sender, System.EventArgs e){
			// Set on each load, not only the first, so both entries are assigned again before the
			// postback copy; indexes 0 and 1 must exist in NavigateUrlItems.
			GKitSpread1.Record.Rows[0].Cells[0].NavigateUrlItems[0]="http://www.vendor.example/products/gkitnet/index.html";
			GKitSpread1.Record.Rows[0].Cells[0].NavigateUrlItems[1]="http://www.vendor.example/products/printbarrier/index.html";
			if(IsPostBack)GKitSpread1.CopyRequestToListItemCollection(Request);
		}
	}
}

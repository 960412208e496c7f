using System.Reflection;
using System.Windows.Forms;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	/// <summary>
	/// 製品情報を表示するダイアログです。
	/// </summary>
	internal class Info : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label copyrightLabel;
		/// <summary>
		/// Enter and Esc both close the dialog through this button with DialogResult.OK.
		/// </summary>
		private System.Windows.Forms.Button okButton;

		public Info()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.Location = new System.Drawing.Point(16, 16);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(368, 20);
			this.productLabel.Text = "GKit.NET Spreadsheet for WebForm";
			// 
			// versionLabel
			// 
			this.versionLabel.Location = new System.Drawing.Point(16, 40);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(368, 20);
			this.versionLabel.Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.Location = new System.Drawing.Point(16, 64);
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.Size = new System.Drawing.Size(368, 32);
			this.copyrightLabel.Text = GKitSpread.Copyright;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(312, 104);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(72, 24);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			// 
			// Info
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(400, 140);
			this.Controls.Add(this.productLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.copyrightLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Info";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "情報";
			this.ResumeLayout(false);
		}
	}
}

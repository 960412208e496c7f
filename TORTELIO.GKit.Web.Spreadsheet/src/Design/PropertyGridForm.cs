/*
 * Hosts a PropertyGrid that edits whatever object is assigned to Obj. The grid stretches with the
 * window, and the close button answers both Enter and Escape with OK.
 */
using System.Windows.Forms;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	/// <summary>
	/// デザイナフォームで選択した列、行、セルのプロパティを編集するダイアログです。
	/// </summary>
	internal class PropertyGridForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Button closeButton;

		public PropertyGridForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 編集するオブジェクトを設定します。
		/// </summary>
		internal object Obj
		{
			set { this.propertyGrid1.SelectedObject = value; }
		}

		private void InitializeComponent()
		{
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.closeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.propertyGrid1.Location = new System.Drawing.Point(8, 8);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(304, 368);
			this.propertyGrid1.TabIndex = 0;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Location = new System.Drawing.Point(240, 384);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(72, 24);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "閉じる";
			// 
			// PropertyGridForm
			// 
			this.AcceptButton = this.closeButton;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(320, 416);
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.closeButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertyGridForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "プロパティ";
			this.ResumeLayout(false);
		}
	}
}

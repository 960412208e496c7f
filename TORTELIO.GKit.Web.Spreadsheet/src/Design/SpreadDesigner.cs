/*
 * Design-time support for the spreadsheet control. Initialize stores the control, and every other
 * member reads that stored control. A single verb opens a modal designer form bound to the
 * control. GetDesignTimeHtml picks one of three outputs: an empty page when there are no columns
 * or no rows, an error page when any header or record row's cell count differs from the column
 * count, and otherwise the control's own rendered spread. The form field is non-null only while
 * that dialog is open, which lets GetDesignTimeHtml consult the form's refresh flag.
 */
using System;
using System.IO;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
	using System.ComponentModel;
	using System.Web.UI;

	/// <summary>
	/// GKitSpread に対するデザイナの実装です。
	/// </summary>
	internal class SpreadDesigner : ControlDesigner
	{
		/// <summary>
		/// Assigned in Initialize and cleared in Dispose, so the verb handler and HTML methods need
		/// Initialize to have run first.
		/// </summary>
		private GKitSpread _control;
		/// <summary>
		/// Holds the open form only for the length of ShowDesignerForm, and is null at all other
		/// times.
		/// </summary>
		private GKitDesigner _gkitDesigner;

		/// <summary>
		/// デザイン時のユーザインタフェースアクション項目を取得します。
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
                // A new collection is built on every read, holding just the one verb that calls
                // ShowDesignerForm.
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.Add(new DesignerVerb("GKitスプレッドデザイナ", new EventHandler(this.ShowDesignerForm)));
                return verbs;
            }
        }

        /// <summary>
        /// フォームデザインと関連付けられるデザイナを初期化します。
        /// </summary>
        public override void Initialize(IComponent component)
        {
            _control = (GKitSpread)component;
            base.Initialize(component);
        }

        /// <summary>
        /// 表示デザイナフォームを表示します。
        /// </summary>
        /// <param name="sender">GKitスプレッドデザイナの表示要求オブジェクト。</param>
        /// <param name="e">EventArgsを表現するために使用されます。</param>
        private void ShowDesignerForm(object sender, EventArgs e)
        {
            // Only controls flagged as trial run the remaining-days check before the form opens.
            if (_control.IsTrial)
            {
                //トライアル制御
                int Remainder = LicenseCheck.GetTrialRemainderDays();
                // A remainder of -1 is shown as 0 days, and the method returns before creating the
                // form, so the designer does not open.
                if(Remainder == -1){
                    System.Windows.Forms.MessageBox.Show("トライアル版の残り日数は、" + 0 + "日です。");
                    return;
                }else{
                    System.Windows.Forms.MessageBox.Show("トライアル版の残り日数は、" + Remainder.ToString() + "日です。");
                }
                
            }

            this._gkitDesigner = new GKitDesigner();
            this._gkitDesigner.SpreadSheet = this._control;
            this._gkitDesigner.ShowDialog();
            // The form is disposed and the field reset once the modal dialog closes, so later
            // GetDesignTimeHtml calls render without checking the form.
            this._gkitDesigner.Dispose();
            this._gkitDesigner = null;
        }

        /// <summary>
        /// デザイナのコンポーネントの HTML マークアップを取得します。
        /// </summary>
        public override string GetDesignTimeHtml()
        {
            // Renders when no form is open, or when the open form reports RefreshNeeded; otherwise
            // it returns null.
            if ((this._gkitDesigner != null && this._gkitDesigner.RefreshNeeded) || this._gkitDesigner == null)
            {
                // For example, 3 columns with 0 header rows and 0 record rows gives the empty
                // page.
                if (this._control.Columns.Count == 0 || (this._control.Header.Rows.Count == 0 && this._control.Record.Rows.Count == 0))
                {
                    return this.GetEmptyDesignTimeHtml();
                }
                if (!IsErrorDesignTimeHtml())
                {
                    StringWriter writer = new StringWriter();
                    HtmlTextWriter tw = new HtmlTextWriter(writer);
                    // IsDesign is turned on only for the duration of CreateSpread and
                    // RenderControl.
                    this._control.IsDesign = true;
                    this._control.CreateSpread().RenderControl(tw);
                    this._control.IsDesign = false;
                    return writer.ToString();
                }
                return GetErrorDesignTimeHtml();
            }
            return null;
        }

        /// <summary>
        /// Stops at the first header or record row whose cell count differs from the column count.
        /// For example, 4 columns and a header row with 3 cells returns true, which selects the
        /// error page.
        /// </summary>
        internal bool IsErrorDesignTimeHtml()
        {
            for (int i = 0; i < _control.Header.Rows.Count; ++i)
            {
                if (_control.Columns.Count != _control.Header.Rows[i].Cells.Count)
                {
                    return true;
                }
            }
            for (int i = 0; i < _control.Record.Rows.Count; ++i)
            {
                if (_control.Columns.Count != _control.Record.Rows[i].Cells.Count)
                {
                    return true;
                }
            }
            return false;
        }

        protected override string GetEmptyDesignTimeHtml()
        {
            return _control.CreateEmptyPage();
        }

        protected string GetErrorDesignTimeHtml()
        {
            return _control.CreateErrorPage();
        }

        /// <summary>
        /// このインスタンスを破棄するために、.NET Framework で使用します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            	this._control = null;
            }
            base.Dispose(disposing);
        }
    }
}

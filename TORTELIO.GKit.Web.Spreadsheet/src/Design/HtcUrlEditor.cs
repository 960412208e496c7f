/*
 * Gives the designer a URL picker whose file dialog shows the caption below and lists .htc script
 * files before all files.
 */
using System.Web.UI.Design;

namespace TORTELIO.GKit.Web.Spreadsheet.Design
{
    /// <summary>
    /// 外部スクリプトファイル(HTML Component)を選択するURLエディタ
    /// </summary>
    internal class HtcUrlEditor : UrlEditor
    {
        public HtcUrlEditor()
		{
		}

        protected override string Caption
        {
            get { return "外部スクリプトファイル(HTML Component)の選択"; }
        }
        protected override string Filter
        {
            // Entries alternate display label and wildcard pattern, separated by '|'.
            get { return "外部スクリプトファイル(*.htc)|*.htc|すべてのファイル(*.*)|*.*|"; }
        }
    }
}

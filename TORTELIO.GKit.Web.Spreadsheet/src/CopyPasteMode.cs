namespace TORTELIO.GKit.Web.Spreadsheet
{
    /// <summary>
    /// コピーモード(CopyPasteMode)を表す
    /// </summary>
    public enum CopyPasteMode
	{
        /// <summary> 表データを対象</summary>
		Text,
        /// <summary> ステータスを対象</summary>
        Status
	}
}

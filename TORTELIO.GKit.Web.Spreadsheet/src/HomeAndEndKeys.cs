namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
    /// HomeキーおよびEndキー押下時の動作 
	/// </summary>
	public enum HomeAndEndKeys
	{
        /// <summary> 表示行を先頭/最終行に移動する </summary>
		TopBottom,
        /// <summary> カーソルを行末セル/行先頭セルに移動する </summary>
		LeftRight
	}
}

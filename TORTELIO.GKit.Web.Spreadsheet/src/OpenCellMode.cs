namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
    /// セル編集開始時のカーソル位置 
    /// </summary>
	public enum OpenCellMode
	{
        /// <summary> カーソルが左端に位置する </summary>
		CursorLeft,
        /// <summary> カーソルが右端に位置する </summary>
		CursorRight,
        /// <summary> 初期化時に指定された文字列が選択される </summary>
        SelectText
	}
}

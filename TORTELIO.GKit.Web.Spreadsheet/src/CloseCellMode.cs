namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
    /// セルからの退去モード(CloseCellMode)を表す 
	/// </summary>
	public enum CloseCellMode
	{
        /// <summary> クリック位置にカーソルをおく </summary>
        KeepCursor,

        /// <summary> 次の入力対象セルにカーソルを移動する </summary>
        MoveNext

    }
}

namespace TORTELIO.GKit.Web.Spreadsheet
{
    /// <summary> 
    /// 行選択テーブルの表示モードを表す 
	/// </summary>
	public enum SelectMode
	{
        /// <summary> セルモード </summary>
        CellMode,

        /// <summary> 複数行選択モード </summary>
        MultipleRecordMode,

        /// <summary> 単数行選択モード </summary>
        SingleRecordMode,

        /// <summary> 行選択なし </summary>
        NoSelectMode,

        /// <summary> テーブルモード </summary>
        TableMode
	}
}

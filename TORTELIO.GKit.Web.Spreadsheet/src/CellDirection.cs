namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
    /// カレント入力位置の移動方向を表す 
	/// </summary>
	internal enum CellDirection
	{
        /// <summary> 左 </summary>
		Left,
        /// <summary> 右 </summary>
		Right,
        /// <summary> 上 </summary>
		Up,
        /// <summary> 下 </summary>
		Down
	}
}

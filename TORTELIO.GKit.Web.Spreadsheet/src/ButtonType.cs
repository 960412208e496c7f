namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary>
	/// ボタンセルのタイプを表す 
	/// </summary>
	public enum ButtonType
	{
        /// <summary>
        /// Submitボタン 
        /// </summary>
        Submit,

        /// <summary>
        /// 標準ボタン 
        /// </summary>
        Button,

        /// <summary>
        /// 両方 
        /// </summary>
        Both
	}
}

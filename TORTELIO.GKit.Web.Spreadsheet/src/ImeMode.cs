namespace TORTELIO.GKit.Web.Spreadsheet
{
	/// <summary> 
	/// 日本語入力モードを表す 
	/// </summary>
	public enum ImeMode
	{
        /// <summary> 指定なし </summary>
        Auto,

        /// <summary> 日本語入力可能 </summary>
        Active,

        /// <summary> 日本語使用不可(半角英数入力モード) </summary>
        Inactive,

        /// <summary> 日本語使用不可(常に半角英数入力モード) </summary>
        Disabled
	}
}

namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 入力制限 </summary>
	public enum Restriction
	{
        /// <summary> 指定なし </summary>
        NotSet,

        /// <summary> パスワード </summary>
        Password,
        
        /// <summary> 数値 </summary>
        Number,
        
        /// <summary> 金額 </summary>
        Money,
        
        /// <summary> 半角 </summary>
        Halfsize,
        
        /// <summary> 日付 </summary>
        Date,
        
        /// <summary> カスタム </summary>
        Custom
	}
}

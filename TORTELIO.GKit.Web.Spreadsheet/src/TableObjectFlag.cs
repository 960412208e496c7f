namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
	/// Object識別フラグ 
	/// </summary>
	internal enum TableObjectFlag
	{
		/// <summary> カラムヘッダ </summary>
		Header,

		/// <summary> レコード </summary>
		Record,

		/// <summary> 行 </summary>
		Row,

		/// <summary> カラム </summary>
		Column
	}
}

namespace TORTELIO.GKit.Web.Spreadsheet

{
   /// <summary> 
	/// YesNo型 
	/// </summary>
	internal enum YesNo
	{
        /// <summary> Yes </summary>
        Yes,

        /// <summary> No </summary>
        No,

        /// <summary> 指定なし </summary>
        NotSet
	}
}

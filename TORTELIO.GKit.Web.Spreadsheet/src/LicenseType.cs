namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
	/// ライセンスの種類 
	/// </summary>
	internal enum LicenseType
	{
        /// <summary> 開発用ライセンス </summary>
        Development,

        /// <summary> 製品用ライセンス </summary>
        Product ,

        /// <summary> 評価用ライセンス </summary>
        Trial,

        /// <summary> ライセンス違反 </summary>
        Failure
	}
}

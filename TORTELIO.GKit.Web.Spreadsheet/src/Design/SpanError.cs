namespace TORTELIO.GKit.Web.Spreadsheet.Design{
	/// <summary> スパンエラー(列数計算エラー) </summary>
	internal enum SpanError{
		/// <summary> エラー無し </summary>
		Success = 0,

		/// <summary> 除数エラー : 0 で除算しようとした </summary>
		DivideError = 1,

		/// <summary> 境界エラー : 列数の境界を跨いで結合しようとした </summary>
		BorderError = 2,

		/// <summary> 重複エラー : すでに別の列で使用されている列と重複した </summary>
		OverlapError = 3
	};
}

namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary> 
    /// セルのタイプ 
	/// </summary>
	public enum CellType
	{
        /// <summary> ラベルセル </summary>
        Label,

        /// <summary> テキストセル </summary>
        Text,

        /// <summary> ボタンセル </summary>
        Button,

        /// <summary> チェックボックスセル </summary>
        CheckBox,

        /// <summary> ラジオボタンセル </summary>
        RadioButton,
        
        /// <summary> ドロップダウンリストセル </summary>
        DropDownList,

        /// <summary> ハイパーリンクセル </summary>
        HyperLink,

        /// <summary>カスタムセル </summary>
        Custom
    }
}

namespace TORTELIO.GKit.Web.Spreadsheet

{
    /// <summary>
    /// ボタン起動イベントハンドラ
    /// </summary>
    public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);
}

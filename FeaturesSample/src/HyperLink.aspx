<%@ Page Language="c#" Inherits="FeaturesSample.HyperLink" AutoEventWireup="false" %>
<%@ Register TagPrefix="gkit" Namespace="TORTELIO.GKit.Web.Spreadsheet" Assembly="TORTELIO.GKit.Web.Spreadsheet" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8"><title>ハイパーリンク</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h1><asp:Label id="Title" runat="server" Text="ハイパーリンク" /></h1>
<h2><asp:Label id="Head1" runat="server" Text="概要" /></h2>
<p><asp:Label id="Body1" runat="server" Text="セルの種類をハイパーリンクにすると、レコードごとに文字とリンク先を持つリンクを表示します。リンク先はコードから NavigateUrlItems に設定しています。" /></p>
<h2><asp:Label id="Head2" runat="server" Text="試し方" /></h2>
<p><asp:Label id="Body2" runat="server" Text="リンクをクリックすると、そのレコードのリンク先を開きます。送信しても、各レコードのリンク先は変わりません。" /></p>
<gkit:GKitSpread id="GKitSpread1" runat="server" RecordCount="2" HeaderColumn="0" FixedColumn="0" Width="500px" Height="120px">
  <Columns><gkit:Column Width="200px" /><gkit:Column Width="250px" /></Columns>
  <Header>
    <gkit:HeaderRow><gkit:HeaderCell Text="リンク" /><gkit:HeaderCell Text="説明" /></gkit:HeaderRow>
  </Header>
  <Record>
    <gkit:RecordRow>
      <gkit:RecordCell Type="HyperLink" TargetFrame="_blank"><gkit:RecordItem Text="スプレッドシート" /><gkit:RecordItem Text="印刷コンポーネント" /></gkit:RecordCell>
      <gkit:RecordCell><gkit:RecordItem Text="この製品の紹介ページ" /><gkit:RecordItem Text="関連製品の紹介ページ" /></gkit:RecordCell>
    </gkit:RecordRow>
  </Record>
</gkit:GKitSpread>
<p><asp:Button id="PostBackButton" runat="server" Text="送信" /></p>
<p><asp:Label id="Remarks" runat="server" Text="リンクは新しいウィンドウで開きます。" /></p>
</form>
</body>
</html>

<%@ Page Language="c#" Inherits="FeaturesSample.SelectMode" AutoEventWireup="false" %>
<%@ Register TagPrefix="gkit" Namespace="TORTELIO.GKit.Web.Spreadsheet" Assembly="TORTELIO.GKit.Web.Spreadsheet" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8"><title>選択モード</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h1><asp:Label id="Title" runat="server" Text="選択モード" /></h1>
<h2><asp:Label id="Head1" runat="server" Text="概要" /></h2>
<p><asp:Label id="Body1" runat="server" Text="SelectMode プロパティで、セルと行の選び方を切り替えます。" /></p>
<h2><asp:Label id="Head2" runat="server" Text="試し方" /></h2>
<p><asp:Label id="Body2" runat="server" Text="選択モードを選んで送信すると、そのモードでスプレッドを表示し直します。" /></p>
<asp:RadioButtonList id="RadioButtonList1" runat="server">
  <asp:ListItem Selected="True">複数セル選択</asp:ListItem>
  <asp:ListItem>複数行選択</asp:ListItem>
  <asp:ListItem>1行選択</asp:ListItem>
  <asp:ListItem>1セル選択</asp:ListItem>
</asp:RadioButtonList>
<gkit:GKitSpread id="GKitSpread1" runat="server" RecordCount="3" HeaderColumn="1" FixedColumn="0" Width="500px" Height="150px">
  <Columns><gkit:Column Width="60px" /><gkit:Column Width="200px" /><gkit:Column Width="150px" /></Columns>
  <Header>
    <gkit:HeaderRow><gkit:HeaderCell Text="番号" /><gkit:HeaderCell Text="名前" /><gkit:HeaderCell Text="状態" /></gkit:HeaderRow>
  </Header>
  <Record>
    <gkit:RecordRow>
      <gkit:RecordCell><gkit:RecordItem Text="1" /><gkit:RecordItem Text="2" /><gkit:RecordItem Text="3" /></gkit:RecordCell>
      <gkit:RecordCell Type="Text"><gkit:RecordItem Text="佐藤" /><gkit:RecordItem Text="鈴木" /><gkit:RecordItem Text="高橋" /></gkit:RecordCell>
      <gkit:RecordCell Type="Custom" Text="未送信" />
    </gkit:RecordRow>
  </Record>
</gkit:GKitSpread>
<p><asp:Button id="PostBackButton" runat="server" Text="送信" /></p>
<p><asp:Label id="Remarks" runat="server" Text="送信すると、状態の欄は空になります。" /></p>
</form>
</body>
</html>

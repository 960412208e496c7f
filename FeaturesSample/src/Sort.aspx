<%@ Page Language="c#" Inherits="FeaturesSample.Sort" AutoEventWireup="false" %>
<%@ Register TagPrefix="gkit" Namespace="TORTELIO.GKit.Web.Spreadsheet" Assembly="TORTELIO.GKit.Web.Spreadsheet" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8"><title>ソート</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h1><asp:Label id="Title" runat="server" Text="ソート" /></h1>
<h2><asp:Label id="Head1" runat="server" Text="概要" /></h2>
<p><asp:Label id="Body1" runat="server" Text="ヘッダセルの Sort にレコードセルの Name を指定すると、その列の値でレコードを並べ替えられます。" /></p>
<h2><asp:Label id="Head2" runat="server" Text="試し方" /></h2>
<p><asp:Label id="Body2" runat="server" Text="ヘッダをクリックして並べ替え、値を変えて送信してください。並べ替えた順に送られた値は、元のレコードに戻して読み込まれます。" /></p>
<gkit:GKitSpread id="GKitSpread1" runat="server" RecordCount="4" HeaderColumn="1" FixedColumn="0" Width="500px" Height="170px">
  <Columns><gkit:Column Width="60px" /><gkit:Column Width="200px" /><gkit:Column Width="150px" /></Columns>
  <Header>
    <gkit:HeaderRow><gkit:HeaderCell Text="番号" Sort="number" /><gkit:HeaderCell Text="品名" Sort="name" /><gkit:HeaderCell Text="価格" Sort="price" /></gkit:HeaderRow>
  </Header>
  <Record>
    <gkit:RecordRow>
      <gkit:RecordCell Name="number"><gkit:RecordItem Text="1" /><gkit:RecordItem Text="2" /><gkit:RecordItem Text="3" /><gkit:RecordItem Text="4" /></gkit:RecordCell>
      <gkit:RecordCell Name="name" Type="Text"><gkit:RecordItem Text="みかん" /><gkit:RecordItem Text="りんご" /><gkit:RecordItem Text="ぶどう" /><gkit:RecordItem Text="いちご" /></gkit:RecordCell>
      <gkit:RecordCell Name="price" Type="Text"><gkit:RecordItem Text="120" /><gkit:RecordItem Text="200" /><gkit:RecordItem Text="450" /><gkit:RecordItem Text="380" /></gkit:RecordCell>
    </gkit:RecordRow>
  </Record>
</gkit:GKitSpread>
<p><asp:Button id="PostBackButton" runat="server" Text="送信" /></p>
<p><asp:Label id="Remarks" runat="server" Text="並べ替えはブラウザ側のスクリプトが行い、並べ替えた順番は左端の隠しフィールドで送られます。" /></p>
</form>
</body>
</html>

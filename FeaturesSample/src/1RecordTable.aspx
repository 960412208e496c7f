<%@ Page Language="c#" Inherits="FeaturesSample._1RecordTable" AutoEventWireup="false" %>
<%@ Register TagPrefix="gkit" Namespace="TORTELIO.GKit.Web.Spreadsheet" Assembly="TORTELIO.GKit.Web.Spreadsheet" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8"><title>1レコードの入力フォーム</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h1><asp:Label id="Title" runat="server" Text="1レコードの入力フォーム" /></h1>
<h2><asp:Label id="Head1" runat="server" Text="概要" /></h2>
<p><asp:Label id="Body1" runat="server" Text="レコード数を1にして、スプレッドを1件分の入力フォームとして使います。左の列に項目名、右の列に入力欄を並べています。" /></p>
<h2><asp:Label id="Head2" runat="server" Text="試し方" /></h2>
<p><asp:Label id="Body2" runat="server" Text="値を変えて送信すると、入力した内容が下の結果のスプレッドに表示されます。2つの数値は合計されます。" /></p>
<gkit:GKitSpread id="GKitSpread1" runat="server" RecordCount="1" HeaderColumn="1" FixedColumn="0" Width="500px" Height="200px">
  <Columns><gkit:Column Width="100px" /><gkit:Column Width="150px" /><gkit:Column Width="150px" /></Columns>
  <Record>
    <gkit:RecordRow><gkit:RecordCell Text="氏名" /><gkit:RecordCell Type="Text" /><gkit:RecordCell Type="Text" /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="生年月日" /><gkit:RecordCell Type="Text" /><gkit:RecordCell Type="DropDownList" ListItems="A型,B型,O型,AB型" /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="住所" /><gkit:RecordCell Type="Text" ColumnSpan="2" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="趣味" /><gkit:RecordCell Type="Text" ColumnSpan="2" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="数値" /><gkit:RecordCell Type="Text" /><gkit:RecordCell Type="Text" /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="会員" /><gkit:RecordCell Type="CheckBox" Text="会員です" /><gkit:RecordCell /></gkit:RecordRow>
  </Record>
</gkit:GKitSpread>
<p><asp:Button id="PostBackButton" runat="server" Text="送信" /></p>
<gkit:GKitSpread id="GKitSpread2" runat="server" RecordCount="1" HeaderColumn="1" FixedColumn="0" Width="500px" Height="220px">
  <Columns><gkit:Column Width="100px" /><gkit:Column Width="300px" /></Columns>
  <Record>
    <gkit:RecordRow><gkit:RecordCell Text="氏名" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="生年月日" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="血液型" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="住所" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="趣味" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="合計" /><gkit:RecordCell /></gkit:RecordRow>
    <gkit:RecordRow><gkit:RecordCell Text="会員" /><gkit:RecordCell /></gkit:RecordRow>
  </Record>
</gkit:GKitSpread>
<p><asp:Label id="Remarks" runat="server" Text="数値の欄に数字以外を入れると、合計は空欄になります。" /></p>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SoftEdit.aspx.cs" Inherits="AppUpgrade.Web.Admin.SoftEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>编辑软件</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="/Admin/SoftAdmin.aspx">软件列表</a></p>
        <asp:HiddenField ID="hSoftId" runat="server" />
        <p>软件名称: <asp:TextBox ID="txtSoftName" runat="server" /></p>
        <p>最新版本: <asp:Label ID="lblVersionName" runat="server" /></p>
        <p>备注: <asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnPost" runat="server" Text="保存" OnClick="btnPost_Click" />
        <asp:Label ID="lblTips" runat="server" />
    </form>
</body>
</html>

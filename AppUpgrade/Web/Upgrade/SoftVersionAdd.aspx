<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SoftVersionAdd.aspx.cs" Inherits="AppUpgrade.Web.Upgrade.SoftVersionAdd" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加版本</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href='SoftVersionAdmin.aspx?SoftId=<%= hSoftId.Value %>'>版本列表</a></p>
        <asp:HiddenField ID="hSoftId" runat="server" />
        <p>软件: <asp:Label ID="lblSoftId" runat="server" /> <asp:Label ID="lblSoftName" runat="server" /></p>
        <p>版本名称: <asp:TextBox ID="txtVersionName" runat="server" /></p>
        <p>校验扩展名: <asp:TextBox ID="txtVerifyExts" runat="server" /></p>
        <p>备注: <asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" />
        <p><asp:Label ID="lblTips" runat="server" /></p>
    </form>
</body>
</html>

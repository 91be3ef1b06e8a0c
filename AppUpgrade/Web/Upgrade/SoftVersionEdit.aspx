<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SoftVersionEdit.aspx.cs" Inherits="AppUpgrade.Web.Upgrade.SoftVersionEdit" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>编辑版本</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href='SoftVersionAdmin.aspx?SoftId=<%= SoftVersion.SoftId %>'>版本列表</a></p>
        <asp:HiddenField ID="hSoftId" runat="server" />
        <p>软件: <asp:Label ID="lblSoftId" runat="server" /> <asp:Label ID="lblSoftName" runat="server" /></p>
        <p>版本名称: <asp:TextBox ID="txtVersionName" runat="server" /></p>
        <p>版本代码: <asp:Label ID="lblVersionCode" runat="server" />
            <asp:CheckBox ID="ckbIncreaseVerCode" runat="server" Text="递增版本代码" /></p>
        <p>目录: <asp:TextBox ID="txtPath" runat="server" /></p>
        <p>清单文件: <asp:TextBox ID="txtBillFile" runat="server" /></p>
        <p>MD5文件: <asp:TextBox ID="txtMD5File" runat="server" /></p>
        <p>校验扩展名: <asp:TextBox ID="txtVerifyExts" runat="server" /></p>
        <p>备注: <asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnPost" runat="server" Text="保存" OnClick="btnPost_Click" />
    </form>
</body>
</html>

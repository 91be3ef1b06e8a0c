<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MD5.aspx.cs" Inherits="AppUpgrade.Web.Upgrade.MD5" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>版本文件</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href='SoftVersionAdmin.aspx?SoftId=<%= hSoftId.Value %>'>版本列表</a></p>
        <asp:HiddenField ID="hSoftId" runat="server" />
        <asp:HiddenField ID="hVersion" runat="server" />
        <p>软件: <asp:Label ID="lblSoftId" runat="server" /> <asp:Label ID="lblSoftName" runat="server" />
            版本: <asp:Label ID="lblVersionCode" runat="server" /> <asp:Label ID="lblVersionName" runat="server" /></p>
        <p>
            <asp:Button ID="btnCheck" runat="server" Text="对比MD5" OnClick="btnCheck_Click" />
            <asp:Button ID="btnGenerateMD5File" runat="server" Text="生成MD5文件" OnClick="btnGenerateMD5File_Click" />
            <asp:Button ID="btnGenerateBase64File" runat="server" Text="生成Base64文件" OnClick="btnGenerateBase64File_Click" />
            <asp:Button ID="btnGenerateBillfile" runat="server" Text="生成清单文件" OnClick="btnGenerateBillfile_Click" />
        </p>
        <p><asp:Label ID="lblTips" runat="server" /></p>
        <table border="1">
            <tr><th>文件</th><th>MD5</th><th>当前MD5</th><th>一致</th><th>计算时间</th><th>对比时间</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("FileName") %></td>
                        <td><%# Eval("MD5") %></td>
                        <td><%# Eval("CurMD5") %></td>
                        <td><%# Eval("IsEqual") %></td>
                        <td><%# Eval("ComputeTime") %></td>
                        <td><%# Eval("CompareTime") %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>

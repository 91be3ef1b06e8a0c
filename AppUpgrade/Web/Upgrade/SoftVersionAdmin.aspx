<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SoftVersionAdmin.aspx.cs" Inherits="AppUpgrade.Web.Upgrade.SoftVersionAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>版本管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="/Admin/SoftAdmin.aspx">软件列表</a> | <a href='SoftVersionAdd.aspx?SoftId=<%= Soft.SoftId %>'>添加版本</a> |
            <asp:LinkButton ID="btnRefresh" runat="server" Text="刷新" OnClick="btnRefresh_Click" /></p>
        <p>软件: <asp:Label ID="lblSoftId" runat="server" /> <asp:Label ID="lblSoftName" runat="server" /></p>
        <table border="1">
            <tr><th>编号</th><th>版本名称</th><th>版本代码</th><th>目录</th><th>启用</th><th>修改时间</th><th></th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("RecId") %></td>
                        <td><%# Eval("VersionName") %></td>
                        <td><%# Eval("VersionCode") %></td>
                        <td><%# Eval("Path") %></td>
                        <td><%# Eval("Enabled") %></td>
                        <td><%# Eval("EditTime") %></td>
                        <td><a href='SoftVersionEdit.aspx?RecId=<%# Eval("RecId") %>'>编辑</a>
                            <a href='MD5.aspx?SoftId=<%# Eval("SoftId") %>&amp;VerCode=<%# Eval("VersionCode") %>'>文件</a>
                            <a href='/DownloadSoft.aspx?RecId=<%# Eval("RecId") %>'>下载</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>

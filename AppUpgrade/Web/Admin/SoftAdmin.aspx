<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../Upgrade/SoftAdmin.aspx.cs" Inherits="AppUpgrade.Web.Upgrade.SoftAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>软件管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="/Default.aspx">首页</a> | <asp:LinkButton ID="btnLogout" runat="server" Text="退出" OnClick="btnLogout_Click" /></p>
        <table border="1">
            <tr><th>编号</th><th>软件名称</th><th>最新版本</th><th>版本代码</th><th>备注</th><th></th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("SoftId") %></td>
                        <td><%# Eval("SoftName") %></td>
                        <td><%# Eval("LastVersionName") %></td>
                        <td><%# Eval("LastVersionCode") %></td>
                        <td><%# Eval("Memo") %></td>
                        <td><a href='/Admin/SoftEdit.aspx?SoftId=<%# Eval("SoftId") %>'>编辑</a>
                            <a href='/Upgrade/SoftVersionAdmin.aspx?SoftId=<%# Eval("SoftId") %>'>版本</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </form>
</body>
</html>

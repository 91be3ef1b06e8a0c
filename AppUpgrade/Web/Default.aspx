<%@ Page Title="首页" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="AppUpgrade.Web._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>软件列表</h2>
    <asp:Repeater ID="repSoft" runat="server">
        <ItemTemplate>
            <h3><%# Eval("SoftName") %></h3>
            <ul>
                <asp:Repeater runat="server" DataSource='<%# GetVersions() %>'>
                    <ItemTemplate>
                        <li><a href='DownloadSoft.aspx?RecId=<%# Eval("RecId") %>'><%# Eval("VersionName") %></a> (<%# Eval("VersionCode") %>)</li>
                    </ItemTemplate>
                </asp:Repeater>
            </ul>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>

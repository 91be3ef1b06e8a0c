<%@ Page Title="关于" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="AppUpgrade.Web.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>关于</h2>
    <p>软件升级服务:客户端通过 Upgrade/UpgradeService.asmx 检查新版本并下载文件。</p>
</asp:Content>

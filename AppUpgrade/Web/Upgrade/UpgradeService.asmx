<%@ WebService Language="C#" CodeBehind="UpgradeService.asmx.cs" Class="AppUpgrade.Web.Upgrade.UpgradeService" %>

namespace AppUpgrade.Web
{
    public partial class DownloadSoft
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}

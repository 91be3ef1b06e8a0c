namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftVersionAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblSoftId;

        protected global::System.Web.UI.WebControls.Label lblSoftName;

        protected global::System.Web.UI.WebControls.LinkButton btnRefresh;

        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}

namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftAdmin
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.LinkButton btnLogout;

        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}

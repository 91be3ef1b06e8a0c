namespace AppUpgrade.Web.Admin
{
    public partial class SoftEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblTips;

        protected global::System.Web.UI.WebControls.TextBox txtSoftName;

        protected global::System.Web.UI.WebControls.Label lblVersionName;

        protected global::System.Web.UI.WebControls.TextBox txtMemo;

        protected global::System.Web.UI.WebControls.Button btnPost;

        protected global::System.Web.UI.WebControls.HiddenField hSoftId;
    }
}

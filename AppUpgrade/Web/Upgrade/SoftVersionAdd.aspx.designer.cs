namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftVersionAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblSoftId;

        protected global::System.Web.UI.WebControls.Label lblSoftName;

        protected global::System.Web.UI.WebControls.TextBox txtVersionName;

        protected global::System.Web.UI.WebControls.TextBox txtVerifyExts;

        protected global::System.Web.UI.WebControls.TextBox txtMemo;

        protected global::System.Web.UI.WebControls.Button btnPost;

        protected global::System.Web.UI.WebControls.Label lblTips;

        protected global::System.Web.UI.WebControls.HiddenField hSoftId;
    }
}

namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftVersionEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblSoftId;

        protected global::System.Web.UI.WebControls.Label lblSoftName;

        protected global::System.Web.UI.WebControls.TextBox txtVersionName;

        protected global::System.Web.UI.WebControls.Label lblVersionCode;

        protected global::System.Web.UI.WebControls.TextBox txtPath;

        protected global::System.Web.UI.WebControls.TextBox txtBillFile;

        protected global::System.Web.UI.WebControls.TextBox txtMD5File;

        protected global::System.Web.UI.WebControls.TextBox txtVerifyExts;

        protected global::System.Web.UI.WebControls.TextBox txtMemo;

        protected global::System.Web.UI.WebControls.CheckBox ckbIncreaseVerCode;

        protected global::System.Web.UI.WebControls.Button btnPost;

        protected global::System.Web.UI.WebControls.HiddenField hSoftId;
    }
}

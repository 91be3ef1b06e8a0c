namespace AppUpgrade.Web.Upgrade
{
    public partial class MD5
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblSoftId;

        protected global::System.Web.UI.WebControls.Label lblSoftName;

        protected global::System.Web.UI.WebControls.Label lblVersionCode;

        protected global::System.Web.UI.WebControls.Label lblVersionName;

        protected global::System.Web.UI.WebControls.Button btnCheck;

        protected global::System.Web.UI.WebControls.Button btnGenerateMD5File;

        protected global::System.Web.UI.WebControls.Button btnGenerateBase64File;

        protected global::System.Web.UI.WebControls.Button btnGenerateBillfile;

        protected global::System.Web.UI.WebControls.Label lblTips;

        protected global::System.Web.UI.WebControls.Repeater Repeater1;

        protected global::System.Web.UI.WebControls.HiddenField hSoftId;

        protected global::System.Web.UI.WebControls.HiddenField hVersion;
    }
}

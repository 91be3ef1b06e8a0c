/*
 * Admin page for one software version's files: it shows the software and version, then lets the
 * user compare MD5 values or generate MD5, Base64 and bill files through AppSyncMgr. On the first
 * request the ids come from the query string and are stored in hidden fields; on postbacks they
 * are read back from those fields. A new AppSyncMgr is built on every request before any button
 * handler runs, and each handler shows either success or the exception's message in lblTips.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AppUpgrade.Web.EFModel;
using EvnoVan.Upgrade;

namespace AppUpgrade.Web.Upgrade
{
    public partial class MD5 : PageBase
    {
        AppSyncMgr Mgr
        {
            get;
            set;
        }
        int SoftId
        {
            get;
            set;
        }
        int VersionCode
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Absent or non-numeric query values become 0, which then fails the database
                // lookup below and ends in a 404.
                hSoftId.Value = TryParser(Request["SoftId"], 0).ToString();
                hVersion.Value = TryParser(Request["VerCode"], 0).ToString();
            }
            // Read from the hidden fields on every request, so postbacks keep the same ids without
            // the query string.
            this.SoftId = TryParser(hSoftId.Value, 0);
            this.VersionCode = TryParser(hVersion.Value, 0);
            // Built in Page_Load because the click handlers run later in the page cycle and rely
            // on Mgr being set.
            Mgr = new AppSyncMgr(SoftId, VersionCode);
            if (!IsPostBack)
            {
                using (var ctx = EFModel.DBCtx.GetCtx())
                {
                    var soft = ctx.Base_Soft.FirstOrDefault(ent => ent.SoftId == SoftId);
                    // Either lookup returns null for bad ids, which then stop the page with a not-found error.
                    var softVer = ctx.Base_SoftVersion.FirstOrDefault(ent => ent.SoftId == SoftId && ent.VersionCode == VersionCode);
                    if (soft == null || softVer == null) throw new HttpException(404, "错误的参数!");
                    this.lblSoftId.Text = soft.SoftId.ToString();
                    this.lblSoftName.Text = soft.SoftName;
                    this.lblVersionCode.Text = softVer.VersionCode.ToString();
                    this.lblVersionName.Text = softVer.VersionName;
                }
            }
        }



        protected void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // Binds whatever CompareMD5 returns; if it throws, only the error message is
                // shown.
                this.Repeater1.DataSource = Mgr.CompareMD5();
                this.Repeater1.DataBind();
                this.lblTips.Text = "成功!";
            }
            catch (Exception ex)
            {
                this.lblTips.Text = ex.Message;
            }
        }
        protected void btnGenerateMD5File_Click(object sender, EventArgs e)
        {
            try
            {
                this.Mgr.GenerateMD5File();
                this.lblTips.Text = "成功!";
            }
            catch (Exception ex)
            {
                this.lblTips.Text = ex.Message;
            }
        }
        protected void btnGenerateBase64File_Click(object sender, EventArgs e)
        {
            try
            {
                this.Mgr.GenerateBase64File();
                this.lblTips.Text = "成功!";
            }
            catch (Exception ex)
            {
                this.lblTips.Text = ex.Message;
            }
        }
        protected void btnGenerateBillfile_Click(object sender, EventArgs e)
        {
            try
            {
                this.Mgr.GenerateBillFile();
                this.lblTips.Text = "成功!";
            }
            catch (Exception ex)
            {
                this.lblTips.Text = ex.Message;
            }
        }
    }
}

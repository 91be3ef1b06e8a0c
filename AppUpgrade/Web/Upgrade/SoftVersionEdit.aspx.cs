/*
 * Edit form for one version row. The RecId from the first request is kept in ViewState, so every
 * postback reloads the same row and its software record through a context that lives for the page
 * instance. Posting validates the required fields, copies them back and keeps the software's
 * latest-version name in step. It can also raise the version code, then saves.
 */
using AppUpgrade.Web.EFModel;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftVersionEdit : PageBase
    {
        /// <summary>
        /// Created as a field initializer, so each page instance has its own context, which
        /// Page_Unload disposes.
        /// </summary>
        SoftUpgradeDBEntities Ctx = DBCtx.GetCtx();
        Base_Soft Soft
        {
            get;
            set;
        }
        protected Base_SoftVersion SoftVersion
        {
            get;
            set;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Must run before the lookup below, because RecId reads the value this call stores.
            HoldRecId();
            //加载数据
            SoftVersion = Ctx.Base_SoftVersion.Where(ent => ent.RecId == this.RecId).FirstOrDefault();
            if (SoftVersion == null) throw new HttpException(404, "错误的参数!");
            Soft = Ctx.Base_Soft.Where(ent => ent.SoftId == SoftVersion.SoftId).FirstOrDefault();

            PrepareEdit();
        }
        private void PrepareEdit()
        {
            // Skipped on postback, so the values the user posted are not overwritten before
            // btnPost_Click reads them.
            if (!IsPostBack)
            {
                txtMemo.Text = SoftVersion.Memo;
                txtVerifyExts.Text = SoftVersion.VerifyExts;
                txtVersionName.Text = SoftVersion.VersionName;
                txtPath.Text = SoftVersion.Path;
                txtBillFile.Text = SoftVersion.BillPath;
                txtMD5File.Text = SoftVersion.MD5File;

                lblSoftId.Text = Soft.SoftId.ToString();
                lblSoftName.Text = Soft.SoftName.ToString();
                lblVersionCode.Text = SoftVersion.VersionCode.ToString();
            }
        }

        private void HoldRecId()
        {
            if (!IsPostBack)
            {
                // Kept in ViewState so the id travels with the form across postbacks instead of
                // being re-read from the request.
                this.ViewState["VSKey_RecId"] = this.Request["RecId"];
            }
        }

        int RecId
        {
            get
            {
                return TryParser<int>(this.ViewState["VSKey_RecId"], 0);
            }
        }

        protected void btnPost_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(txtVersionName.Text))
                    throw new Exception("必需指定版本名称!");
                if (String.IsNullOrWhiteSpace(txtPath.Text))
                    throw new Exception("必须指定目录!");
                if (String.IsNullOrWhiteSpace(txtBillFile.Text))
                    throw new Exception("必须指定清单文件!");
                if (String.IsNullOrWhiteSpace(txtMD5File.Text))
                    throw new Exception("必须指定MD5文件!");

                SoftVersion.VersionName = txtVersionName.Text;
                SoftVersion.VerifyExts = txtVerifyExts.Text;
                SoftVersion.Memo = txtMemo.Text;
                SoftVersion.Path = txtPath.Text;
                SoftVersion.BillPath = txtBillFile.Text;
                SoftVersion.MD5File = txtMD5File.Text;

                //如果是当前的VersionCode，则同步到Soft
                var topVersion = Ctx.Base_SoftVersion.Where(ent => ent.SoftId == SoftVersion.SoftId).OrderByDescending(ent => ent.VersionCode).ThenByDescending(ent => ent.RecId).Take(1).FirstOrDefault();
                // Only the top version's name is copied to the software, so editing an older
                // version leaves LastVersionName unchanged.
                if (topVersion.RecId == SoftVersion.RecId)
                {
                    Soft.LastVersionName = SoftVersion.VersionName;
                }

                if (ckbIncreaseVerCode.Checked)//递加版本号
                {

                    // One above the current top, even when this row already is the top. Editing a
                    // top row with code 3 gives 4, and editing an older row while the top is 5
                    // gives 6.
                    SoftVersion.VersionCode = topVersion.VersionCode + 1;

                    Soft.LastVersionName = SoftVersion.VersionName;
                    Soft.LastVersionCode = SoftVersion.VersionCode;
                }

                // The version and software changes are tracked by the same context, so one
                // SaveChanges call writes both.
                SoftVersion.EditTime = DateTime.Now;
                Ctx.SaveChanges();
                // Refreshed here because the label is filled only on the first load, and the code
                // may have just changed.
                lblVersionCode.Text = SoftVersion.VersionCode.ToString();
                Alert("记录修改成功!");
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Ctx.Dispose();
        }
    }
}

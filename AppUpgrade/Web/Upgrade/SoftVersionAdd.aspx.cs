/*
 * Admin page that creates the next version record for one software and its upload folder. The
 * software id comes from the query string on the first request and is kept in a hidden field for
 * the post. One context, Ctx, is created with the page and disposed in Page_Unload, so every query
 * and the save in btnPost_Click share it. On post it works out the next version code, builds the
 * paths under /SyncDir from it, updates the software's latest version fields, refuses if the
 * folder already exists, saves, and then creates the folder.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Objects.SqlClient;
using System.Data.EntityClient;
using AppUpgrade.Web.EFModel;
using System.IO;

namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftVersionAdd : PageBase
    {
        Base_Soft Soft
        {
            get;
            set;
        }
        /// <summary>
        /// Lives for one request only; Page_Unload disposes it.
        /// </summary>
        SoftUpgradeDBEntities Ctx = EFModel.DBCtx.GetCtx();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                var softId = TryParser(Request["SoftId"], 0);
                // Missing, non-numeric, zero and negative ids all end up here.
                if (softId <= 0) throw new Exception("错误的参数!");
                hSoftId.Value = softId.ToString();
                InitView();
            }
        }

        private void InitView()
        {
            var softId = TryParser(hSoftId.Value, 0);
            this.Soft = Ctx.Base_Soft.Where(ent => ent.SoftId == softId).FirstOrDefault();
            lblSoftId.Text = softId.ToString();
            // FirstOrDefault returns null for an unknown id, which stops the page with a not-found error.
            if (Soft == null) throw new HttpException(404, "错误的参数!");
            lblSoftName.Text = Soft.SoftName;
            txtVerifyExts.Text = ".exe,.dll";
        }

        protected void btnPost_Click(object sender, EventArgs e)
        {
            try
            {
                //local valid
                if (string.IsNullOrEmpty(txtVersionName.Text))
                    throw new Exception("必需提供版本名称!");
                lblTips.Text = "";
                var softId = TryParser(hSoftId.Value, 0);
                var soft = Ctx.Base_Soft.Where(ent => ent.SoftId == softId).FirstOrDefault();
                // Max over no rows gives null, so a software's first version gets code 1; with
                // codes 1 to 3 already stored, the new one gets 4.
                var max = Ctx.Base_SoftVersion.Where(ent => ent.SoftId == softId).Max(ent => ent.VersionCode);
                max = max.HasValue ? max + 1 : 1;
                var ver = new Base_SoftVersion();

                ver.AddTime = DateTime.Now;
                // All three paths share /SyncDir/{softId}/{code}/, e.g. software 5 version 4 gives
                // /SyncDir/5/4/Files/.
                ver.Path = string.Format("/SyncDir/{0}/{1}/Files/", soft.SoftId, max);
                ver.BillPath = string.Format("/SyncDir/{0}/{1}/Bill.xml", soft.SoftId, max);
                ver.EditTime = DateTime.Now;
                ver.Enabled = true;
                ver.MD5File = string.Format("/SyncDir/{0}/{1}/Md5.xml", soft.SoftId, max);
                ver.Memo = txtMemo.Text;
                ver.Model = 1;
                ver.SoftId = soft.SoftId;
                ver.VerifyExts = txtVerifyExts.Text;
                ver.VersionCode = max;
                ver.VersionName = txtVersionName.Text;
                Ctx.Base_SoftVersion.AddObject(ver);
                soft.LastVersionName = ver.VersionName;
                soft.LastVersionCode = ver.VersionCode;

                //Check If exists Directory
                if (Directory.Exists(Server.MapPath(ver.Path)))
                {
                    throw new Exception(string.Format("创建冲突,目录{0}已经存在", ver.Path));
                }

                Ctx.SaveChanges();

                // The folder is created only after the save has succeeded.
                Directory.CreateDirectory(Server.MapPath(ver.Path));
                lblTips.Text = string.Format("版本编号:{1},请将软件相关的文件(.exe,.dll等）直接上传到{0}目录下!", ver.Path, ver.VersionCode);
                Alert("版本创建成功!");
                txtVersionName.Text = "";
                txtMemo.Text = "";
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

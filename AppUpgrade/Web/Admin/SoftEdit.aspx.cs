/*
 * Admin page for editing one software record's name and memo. Page_Load fetches the Base_Soft row
 * by id, and fills the form only on the first request. btnPost_Click copies the edited text back
 * onto that same tracked entity and saves it through the shared context. The context is disposed
 * in Page_Unload.
 */
using AppUpgrade.Web.EFModel;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AppUpgrade.Web.Admin
{
    public partial class SoftEdit : PageBase
    {
        private Base_Soft Soft { get; set; }

        SoftUpgradeDBEntities Ctx = DBCtx.GetCtx();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The query-string id is copied into the hidden field only on first load, so postbacks
            // reload the same record from the form.
            if (!IsPostBack)
            {
                hSoftId.Value = this.TryParser<int>(Request["SoftId"], 0).ToString();
            }
            int softId = this.TryParser<int>(hSoftId.Value, 0);

            // The record is reloaded on every request because Page_Load runs before btnPost_Click,
            // which needs the tracked entity.
            Soft = Ctx.Base_Soft.FirstOrDefault(ent => ent.SoftId == softId);
            // An unknown id, including the fallback 0, ends the request with a 404.
            if (Soft == null) throw new HttpException(404, "错误的参数!");
            if (!IsPostBack)
            {
                this.lblVersionName.Text = Soft.LastVersionName;
                this.txtMemo.Text = Soft.Memo;
                this.txtSoftName.Text = Soft.SoftName;
            }
        }

        protected void btnPost_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txtSoftName.Text))
                    throw new Exception("必需指定软件名称!");
                this.Soft.SoftName = this.txtSoftName.Text;
                this.Soft.Memo = this.txtMemo.Text;

                Ctx.SaveChanges();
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

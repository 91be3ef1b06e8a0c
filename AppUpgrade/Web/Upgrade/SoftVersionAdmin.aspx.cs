/*
 * Lists every version row of one software record. The SoftId request value is read on the first
 * load and kept in a label across postbacks. Each request opens a context, loads the record (404
 * when absent), shows its name, binds the repeater to its versions and disposes the context on
 * unload.
 */
using AppUpgrade.Web.EFModel;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftVersionAdmin : PageBase
    {

        protected Base_Soft Soft
        {
            get;
            set;
        }
        private SoftUpgradeDBEntities Ctx
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblSoftId.Text = TryParser(Request["SoftId"], 0).ToString();
            }

            Ctx = DBCtx.GetCtx();
            var softId = this.TryParser<int>(lblSoftId.Text, 0);
            //加载数据
            Soft = Ctx.Base_Soft.Where(ent => ent.SoftId == softId).FirstOrDefault();
            if (Soft == null) throw new HttpException(404, "错误的参数!");
            lblSoftName.Text = Soft.SoftName;

            // Runs on every request, postbacks included, so the list always shows the rows
            // currently stored in the database.
            BindData();
        }

        private void BindData()
        {
            Repeater1.DataSource = Ctx.Base_SoftVersion.Where(ent => ent.SoftId == Soft.SoftId).ToList();
            Repeater1.DataBind();
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            if (Ctx != null) Ctx.Dispose();
        }
    }
}

/*
 * Admin page that lists every software record in a repeater, rebinding on every request including
 * postbacks, and signs the user out through forms authentication.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Objects.SqlClient;
using System.Data.EntityClient;
using AppUpgrade.Web.EFModel;

namespace AppUpgrade.Web.Upgrade
{
    public partial class SoftAdmin : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            BindData();
        }

        private void BindData()
        {
            using (var ctx = EFModel.DBCtx.GetCtx()) //创建新上下文，确保关闭后，离线导航属性置空
            {
                // ToList runs the query inside the using block, so the repeater binds loaded
                // objects after the context is gone.
                this.Repeater1.DataSource = ctx.Base_Soft.ToList();
                this.Repeater1.DataBind();
            }
        }
        protected void btnLogout_Click(object sender, EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SignOut();
            Response.Redirect("/Admin/Login.aspx");
        }
    }
}

/*
 * Lists every Base_Soft row in the repSoft repeater on each load, and lets the markup call
 * GetVersions for each bound row to fetch that software's versions, all through one context
 * created with the page and disposed on unload.
 */
using AppUpgrade.Web.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AppUpgrade.Web
{
    public partial class _Default : System.Web.UI.Page
    {
        SoftUpgradeDBEntities Ctx = DBCtx.GetCtx();

        protected void Page_Load(object sender, EventArgs e)
        {
            BindData();
        }

        private void BindData()
        {
            repSoft.DataSource = Ctx.Base_Soft.ToList();
            repSoft.DataBind();
        }

        protected List<Base_SoftVersion> GetVersions()
        {
            // Eval reads SoftId from the repeater item currently being bound, so this works only
            // when called from inside a data-binding expression.
            var softId = (int)this.Eval("SoftId");
            return Ctx.Base_SoftVersion.Where(ent => ent.SoftId == softId).ToList();
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Ctx.Dispose();
        }
    }
}

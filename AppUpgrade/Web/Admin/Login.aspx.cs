/*
 * Admin sign-in form. It compares the entered user name with GetUsername() ignoring case, and the
 * password with GetPassword() as an exact ordinal match. On a match it sets a session-only forms
 * cookie and redirects to the admin page; on a mismatch or any other error it shows the message
 * through Alert.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AppUpgrade.Web.Admin
{
    public partial class Login : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                var username = txtUsername.Text;
                var password = txtPassword.Text;

                if (String.Compare(username, GetUsername(), true) == 0 && String.Compare(password, GetPassword(), StringComparison.Ordinal) == 0)
                {
                    FormsAuthentication.SetAuthCookie(username, false);
                    this.Response.Redirect("/Admin/SoftAdmin.aspx");
                }
                else
                {
                    // Thrown so that the catch below reports the failure through Alert, the same
                    // path used for any other exception.
                    throw new Exception("错误的用户名或密码!");
                }
            }
            catch (Exception ex)
            {
                Alert(ex.Message);
            }
        }
    }
}

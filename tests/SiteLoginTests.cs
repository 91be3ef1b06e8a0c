/*
 * Exercises sign-in through Browser. Admin pages send the user to Login.aspx until the right
 * credentials are posted, and again after logout. The register wizard creates an account and signs
 * it in, and the account is removed in a finally block straight from the site's SQLite accounts
 * file, so a failed assert still cleans up.
 */
using System.Data.Common;
using System.IO;
using Xunit;

namespace AppUpgrade.Tests
{
    /// <summary>Admin login and logout, and registering an account.</summary>
    public class SiteLoginTests
    {
        [Fact]
        public void AdminLoginGuardsTheAdminPagesUntilLogout()
        {
            var browser = new Browser();
            // An admin page asked for before login lands on the login page.
            browser.Get("/Upgrade/SoftVersionAdmin.aspx?SoftId=1");
            Assert.EndsWith("/Admin/Login.aspx", browser.Url.AbsolutePath);

            // A wrong password and one differing only in letter case are both refused, and neither
            // signs in.
            foreach (var password in new[] { "wrong", "ADMIN" })
            {
                browser.Post("btnLogin", "txtUsername", "admin", "txtPassword", password);
                Assert.Contains("alert(\"错误的用户名或密码!\")", browser.Html);
                Assert.False(browser.SignedIn);
            }

            browser.Post("btnLogin", "txtUsername", "admin", "txtPassword", "admin");
            Assert.Equal("/Admin/SoftAdmin.aspx", browser.Url.AbsolutePath);
            Assert.True(browser.SignedIn);

            // Logout is a plain postback of the button, with no extra fields.
            browser.PostBack("btnLogout");
            Assert.Equal("/Admin/Login.aspx", browser.Url.AbsolutePath);
            // After logout the admin page again redirects to login.
            browser.Get("/Admin/SoftAdmin.aspx");
            Assert.Equal("/Admin/Login.aspx", browser.Url.AbsolutePath);
        }

        [Fact]
        public void RegisterCreatesAnAccountAndSignsItIn()
        {
            var browser = new Browser();
            browser.Get("/Account/Register.aspx");
            // An eight-character random suffix keeps the name apart from accounts of other runs.
            var name = "user" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                browser.Post("StepNextButtonButton", "UserName", name, "Password", "secret1", "ConfirmPassword", "secret1", "Email", name + "@example.com");
                // On failure the page HTML becomes the assert message.
                Assert.True(browser.SignedIn, browser.Html);
                Assert.Equal("/", browser.Url.AbsolutePath);
                Assert.Contains(name, browser.Html);
            }
            finally
            {
                RemoveAccount(name);
            }
        }

        /// <summary>Removes the account from the site's accounts database (Mono's SQLite provider, as Web.config names it).</summary>
        static void RemoveAccount(string name)
        {
            // The provider is found by its invariant name, and the row is deleted through a bound
            // parameter.
            using (var conn = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection())
            using (var cmd = conn.CreateCommand())
            {
                conn.ConnectionString = "Data Source=" + Path.Combine(Site.WebRoot, "App_Data", "aspnetdb.sqlite");
                cmd.CommandText = "DELETE FROM Users WHERE Username = @name";
                var param = cmd.CreateParameter();
                param.ParameterName = "@name";
                param.Value = name;
                cmd.Parameters.Add(param);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}

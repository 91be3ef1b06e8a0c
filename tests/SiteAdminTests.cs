/*
 * Drives the site's admin pages through a Browser signed in as the admin. The tests cover the list
 * links, the program and version forms, the version file tools and the zip download, all on rows
 * and folders made with Site. A page is fetched with Get, then its form is posted with
 * Post(button, field, value, ...). Results are read from browser.Html and from the database.
 * Dispose calls Site.RemoveMade, so every program a test makes is dropped afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace AppUpgrade.Tests
{
    /// <summary>The site's lists, edits, version files and zip download, signed in as the admin.</summary>
    public class SiteAdminTests : IDisposable
    {
        public void Dispose()
        {
            Site.RemoveMade();
        }

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0, so a missing version gives RecId 0 rather
        /// than an error.
        /// </summary>
        static int RecId(int soft, int code)
        {
            return System.Convert.ToInt32(Site.Sql("SELECT RecId FROM Base_SoftVersion WHERE SoftId = @p0 AND VersionCode = @p1", soft, code));
        }

        [Fact]
        public void ListsShowTheProgramsAndTheirVersions()
        {
            var soft = Site.NewSoft("列表软件");
            Site.AddVersion(soft, 1);
            var rec = RecId(soft, 1);
            var browser = Browser.SignedInAdmin();

            // The home page links each version's download by RecId, with the version name (v1 from
            // AddVersion) as the link text.
            Assert.Contains("DownloadSoft.aspx?RecId=" + rec + "'>v1</a>", browser.Get("/Default.aspx"));
            Assert.Contains("SoftEdit.aspx?SoftId=" + soft + "'", browser.Get("/Admin/SoftAdmin.aspx"));
            var versions = browser.Get("/Upgrade/SoftVersionAdmin.aspx?SoftId=" + soft);
            Assert.Contains("SoftVersionEdit.aspx?RecId=" + rec + "'", versions);
            // In the HTML, the & between query parameters appears encoded as &amp;.
            Assert.Contains("MD5.aspx?SoftId=" + soft + "&amp;VerCode=1'", versions);
            Assert.Contains("SoftVersionAdd.aspx?SoftId=" + soft + "'", versions);
        }

        [Fact]
        public void EditProgramSavesTheNameAndRejectsAnEmptyOne()
        {
            var soft = Site.NewSoft("old");
            var browser = Browser.SignedInAdmin();
            browser.Get("/Admin/SoftEdit.aspx?SoftId=" + soft);
            // An empty name must be refused with an alert.
            browser.Post("btnPost", "txtSoftName", "");
            Assert.Contains("alert(\"必需指定软件名称!\")", browser.Html);

            browser.Post("btnPost", "txtSoftName", "新名称", "txtMemo", "memo");
            Assert.Contains("alert(\"记录修改成功!\")", browser.Html);
            // The saved name is read back straight from Base_Soft.
            Assert.Equal("新名称", Site.Sql("SELECT SoftName FROM Base_Soft WHERE SoftId = @p0", soft));
        }

        [Fact]
        public void AddVersionTakesTheNextCodeAndMakesItsFolder()
        {
            var soft = Site.NewSoft("add");
            var browser = Browser.SignedInAdmin();
            browser.Get("/Upgrade/SoftVersionAdd.aspx?SoftId=" + soft);
            browser.Post("btnPost", "txtVersionName", "");
            Assert.Contains("alert(\"必需提供版本名称!\")", browser.Html);

            // Two versions are added in turn and the page gives them codes 1 and 2, so the second
            // path ends in /2/Files/ and LastVersionCode becomes 2.
            browser.Post("btnPost", "txtVersionName", "1.0");
            browser.Post("btnPost", "txtVersionName", "2.0");
            Assert.Contains("alert(\"版本创建成功!\")", browser.Html);
            Assert.Equal("/SyncDir/" + soft + "/2/Files/", Site.Sql("SELECT Path FROM Base_SoftVersion WHERE SoftId = @p0 AND VersionName = '2.0'", soft));
            Assert.True(Directory.Exists(Site.VersionFolder(soft, 2)));
            // Assert.Equal compares a boxed int with the scalar here, so this passes only if MySQL
            // returns the column as Int32; a long 2 would not be equal.
            Assert.Equal(2, Site.Sql("SELECT LastVersionCode FROM Base_Soft WHERE SoftId = @p0", soft));
        }

        [Fact]
        public void EditVersionChecksItsFieldsAndCanIncreaseTheCode()
        {
            var soft = Site.NewSoft("edit");
            Site.AddVersion(soft, 1);
            Site.AddVersion(soft, 4);
            var browser = Browser.SignedInAdmin();
            var page = "/Upgrade/SoftVersionEdit.aspx?RecId=" + RecId(soft, 1);
            browser.Get(page);
            // A path of only a space must count as missing.
            browser.Post("btnPost", "txtPath", " ");
            Assert.Contains("alert(\"必须指定目录!\")", browser.Html);

            // The page is loaded again, so the next post starts from the saved values instead of
            // the blank path.
            browser.Get(page);
            // With the box on, the code goes one above the program's highest: versions 1 and 4
            // exist, so version 1 becomes 5, and the program's last code and name follow it.
            browser.Post("btnPost", "txtVersionName", "v1b", "ckbIncreaseVerCode", "on");
            Assert.Contains("alert(\"记录修改成功!\")", browser.Html);
            Assert.Equal(5, Site.Sql("SELECT VersionCode FROM Base_SoftVersion WHERE SoftId = @p0 AND VersionName = 'v1b'", soft));
            Assert.Equal(5, Site.Sql("SELECT LastVersionCode FROM Base_Soft WHERE SoftId = @p0", soft));
            Assert.Equal("v1b", Site.Sql("SELECT LastVersionName FROM Base_Soft WHERE SoftId = @p0", soft));
        }

        [Fact]
        public void VersionFileToolsWriteTheFilesAndCompareMD5()
        {
            var soft = Site.NewSoft("md5");
            // c.txt is outside the .exe and .dll list that AddVersion sets, and that list decides
            // what enters Md5.xml and what gets a .base64string file.
            var dir = Site.AddVersion(soft, 1, "a.dll", "bin/b.exe", "c.txt");
            var browser = Browser.SignedInAdmin();
            browser.Get("/Upgrade/MD5.aspx?SoftId=" + soft + "&VerCode=1");
            // The buttons write Bill.xml and Md5.xml beside the Files folder, and a .base64string
            // next to each checked file.
            foreach (var button in new[] { "btnGenerateBillfile", "btnGenerateMD5File", "btnGenerateBase64File" })
            {
                browser.Post(button);
                Assert.Contains("成功!", browser.Html);
            }
            var bill = File.ReadAllText(Path.Combine(dir, "..", "Bill.xml"));
            Assert.Contains("FileName=\"c.txt\"", bill);
            // The bill writes nested names with backslashes.
            Assert.Contains("FileName=\"bin\\b.exe\"", bill);
            Assert.DoesNotContain("c.txt", File.ReadAllText(Path.Combine(dir, "..", "Md5.xml")));
            // The expected text is the Base64 of the file's content, which AddVersion makes equal
            // to its name.
            Assert.Equal("YS5kbGw=", File.ReadAllText(Path.Combine(dir, "a.dll.base64string")));
            Assert.False(File.Exists(Path.Combine(dir, "c.txt.base64string")));

            // Changing a.dll after Md5.xml was made must make the check flag that file alone.
            File.WriteAllText(Path.Combine(dir, "a.dll"), "changed");
            browser.Post("btnCheck");
            // Each table row gives its first cell as the file name and its fourth cell as the
            // match flag; a row whose cells hold tags is not matched.
            var rows = Regex.Matches(browser.Html, "<tr>\\s*<td>([^<]*)</td>(?:\\s*<td>[^<]*</td>){2}\\s*<td>([^<]*)</td>")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            Assert.Equal("False", rows["a.dll"]);
            Assert.Equal("True", rows["bin\\b.exe"]);
            // Only the two checked files are listed, since c.txt is not in Md5.xml.
            Assert.Equal(2, rows.Count);
        }

        [Fact]
        public void DownloadSoftSendsTheVersionAsAZip()
        {
            var soft = Site.NewSoft("zip");
            Site.AddVersion(soft, 1, "a.dll", "sub/b.dll");
            // The download builds its zip in the web root's temp folder, and files new since this
            // listing are deleted so the folder is left as found.
            var temp = Path.Combine(Site.WebRoot, "temp");
            var kept = Directory.GetFiles(temp);
            // A new Browser that never signed in fetches the zip, so the page must work without
            // login.
            var bytes = new Browser().GetBytes("/DownloadSoft.aspx?RecId=" + RecId(soft, 1));
            foreach (var made in Directory.GetFiles(temp).Except(kept)) File.Delete(made);
            using (var zip = new ZipFile(new MemoryStream(bytes)))
            {
                // Folder entries are left out, and names use forward slashes, so the nested file
                // is matched as sub/b.dll.
                Assert.Equal(new[] { "a.dll", "sub/b.dll" }, zip.Cast<ZipEntry>().Where(e => e.IsFile).Select(e => e.Name).OrderBy(n => n).ToArray());
            }
        }
    }
}

/*
 * Calls the site's SOAP UpgradeService through the client's proxy, and GetFile.ashx through
 * WebClient, on programs made with Site and removed in Dispose. Each service result carries a
 * Code, a Msg and a Model. The tests check Code 0 or -1 and the Model's values.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace AppUpgrade.Tests
{
    /// <summary>The SOAP service through the client's own proxy, and GetFile.ashx.</summary>
    public class UpgradeServiceTests : IDisposable
    {
        public void Dispose()
        {
            Site.RemoveMade();
        }

        [Fact]
        public void GetLastVersionCodeGivesTheNewestCodeOrMinusOne()
        {
            var soft = Site.NewSoft("last");
            var svc = Site.Service();
            // For a program with no versions the call still succeeds with Code 0 and gives -1 as
            // the code.
            var none = svc.GetLastVersionCode(soft);
            Assert.Equal(0, none.Code);
            Assert.Equal(-1, none.Model);

            // Codes are added out of order, so the newest must be found by value, 5, not by
            // insertion order.
            Site.AddVersion(soft, 2);
            Site.AddVersion(soft, 5);
            Site.AddVersion(soft, 3);
            Assert.Equal(5, svc.GetLastVersionCode(soft).Model);
        }

        [Fact]
        public void GetSoftFilesListsTheVersionFolderLessTheBillsExclusions()
        {
            var soft = Site.NewSoft("files");
            var dir = Site.AddVersion(soft, 1, "a.dll", "lib/b.dll", "logs/x.log", "skip.txt");
            // The bill excludes the logs folder and skip.txt, so only the rest of Files is listed.
            File.WriteAllText(Path.Combine(dir, "..", "Bill.xml"),
                "<ArrayOfAppSyncItem><AppSyncItem FileName=\"logs\" IsExclude=\"true\" IsDir=\"true\" />"
                + "<AppSyncItem FileName=\"skip.txt\" IsExclude=\"true\" IsDir=\"false\" /></ArrayOfAppSyncItem>");

            var ret = Site.Service().GetSoftFiles(soft, 0);
            Assert.Equal(0, ret.Code);
            // Backslashes become / and folders get a trailing /, which gives a.dll, lib/ and
            // lib/b.dll.
            var names = ret.Model.Select(f => f.FileName.Replace('\\', '/') + (f.IsDir ? "/" : "")).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "a.dll", "lib/", "lib/b.dll" }, names);
            // AddVersion wrote a.dll with its name as the content, which is 5 bytes.
            Assert.Equal(5, ret.Model.Single(f => f.FileName == "a.dll").FileSize);
            // The stored path loses its trailing slash, and the listing must still find the files.
            Site.Sql("UPDATE Base_SoftVersion SET Path = @p1 WHERE SoftId = @p0", soft, "/SyncDir/" + soft + "/1/Files");
            Assert.Contains(Site.Service().GetSoftFiles(soft, 0).Model, f => f.FileName == "a.dll");

            // A program with no version gives Code -1 and a non-empty message.
            var unknown = Site.Service().GetSoftFiles(Site.NewSoft("empty"), 0);
            Assert.Equal(-1, unknown.Code);
            Assert.False(string.IsNullOrEmpty(unknown.Msg));
        }

        [Fact]
        public void GetSoftGivesTheAskedOrNewestVersion()
        {
            var soft = Site.NewSoft("soft");
            Site.AddVersion(soft, 1);
            Site.AddVersion(soft, 2);
            var svc = Site.Service();
            // Asking for code 0 gives the newest, here 2; an unknown code gives Code -1 and no
            // model.
            Assert.Equal(2, svc.GetSoft(soft, 0).Model.VersionCode);
            Assert.Equal("v1", svc.GetSoft(soft, 1).Model.VersionName);
            var missing = svc.GetSoft(soft, 9);
            Assert.Equal(-1, missing.Code);
            Assert.Null(missing.Model);
        }

        [Fact]
        public void GetSoftListAndGetSoftVersListTheRows()
        {
            var soft = Site.NewSoft("软件列表");
            Site.AddVersion(soft, 1);
            Site.AddVersion(soft, 2);
            var svc = Site.Service();
            Assert.Equal("软件列表", svc.GetSoftList().Model.Single(s => s.SoftId == soft).SoftName);
            // The proxy's VersionCode is nullable, so the codes are compared as int?.
            Assert.Equal(new int?[] { 1, 2 }, svc.GetSoftVers(soft).Model.Select(v => v.VersionCode).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void GetFileSendsAFileOfTheVersionAndNothingOutsideIt()
        {
            var soft = Site.NewSoft("getfile");
            Site.AddVersion(soft, 1, "sub/c.dll");
            using (var web = new WebClient())
            {
                var url = Site.Url + "/Service/GetFile.ashx?softId=" + soft + "&verCode=1&f=";
                Assert.Equal("sub/c.dll", web.DownloadString(url + "sub/c.dll"));
                // A path climbing out of the version folder toward Web.config must get an empty
                // body instead of the file.
                Assert.Equal("", web.DownloadString(url + "../../../../Web.config"));
            }
        }
    }
}

/*
 * Checks the EvnoVan.Upgrade sync library and DBCtx inside a real ASP.NET application domain. A
 * throwaway copy of the web root gets the test binaries, Web.config, AppSyncCfg.txt and one
 * version's files. Host.Run runs inside that domain and returns its results as strings, which the
 * test compares as one array. Dispose writes back the Sys_Identity value read when the class was
 * built and removes the program rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using AppUpgrade.Web.EFModel;
using EvnoVan.Upgrade;
using Xunit;

namespace AppUpgrade.Tests
{
    /// <summary>The sync library inside an ASP.NET host of a copy of the web root, as the site's code calls it.</summary>
    public class SyncLibraryTests : IDisposable
    {
        /// <summary>
        /// Read before any GetSoftId call, so Dispose can put the value back after the test
        /// advances it.
        /// </summary>
        readonly object identity = Site.Sql("SELECT value FROM Sys_Identity WHERE Id = 1");

        public void Dispose()
        {
            Site.Sql("UPDATE Sys_Identity SET value = @p0 WHERE Id = 1", identity);
            Site.RemoveMade();
        }

        /// <summary>
        /// Deriving from MarshalByRefObject lets the test call Run across the domain boundary and
        /// get the string array back.
        /// </summary>
        public class Host : MarshalByRefObject
        {
            public string[] Run(int soft)
            {
                // A simple worker request gives the library an HttpContext within the hosted root.
                HttpContext.Current = new HttpContext(new SimpleWorkerRequest("Default.aspx", "", new StringWriter()));
                var mgr = new AppSyncMgr(soft, 1);
                var fromFile = new AppSyncConfig(new FileConfigStore());
                var fromWeb = new AppSyncConfig(new WebConfigStore());
                var id = DBCtx.GetSoftId();
                // In order, the results are: the version, the content of sub/a.dll asked for with
                // a leading slash, the code for a path leaving the Files folder, and the
                // ready-made Base64 of b.dll. They go on with the Base64 made from content, the
                // file and Web.config settings, the id step, and the count of distinct ids from 20
                // parallel calls.
                return new[]
                {
                    mgr.GetVersion(), System.Text.Encoding.UTF8.GetString(mgr.GetFile("/sub/a.dll").Data),
                    mgr.GetFile("../Bill.xml").Code.ToString(), mgr.GetFileBase64("b.dll").Data, mgr.GetFileBase64("sub/a.dll").Data,
                    fromFile.Version + " " + fromFile.Enabled + " " + string.Join(",", fromFile.VerifyExts), fromWeb.Version + " " + fromWeb.Enabled,
                    (DBCtx.GetSoftId() - id).ToString(),
                    Enumerable.Range(0, 20).AsParallel().WithDegreeOfParallelism(4).Select(i => DBCtx.GetSoftId()).Distinct().Count().ToString(),
                };
            }
        }

        [Fact]
        public void SyncLibraryServesFilesVersionsAndSettings()
        {
            var soft = Site.NewSoft("library");
            Site.AddVersion(soft, 1);
            var root = Path.Combine(Path.GetTempPath(), "web" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            // The hosted domain loads assemblies from root/bin, so every test binary is copied
            // there, this one included for the Host type.
            foreach (var f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")) File.Copy(f, Path.Combine(root, "bin", Path.GetFileName(f)));
            foreach (var f in new[] { "Web.config", "AppSyncCfg.txt" }) File.Copy(Path.Combine(Site.WebRoot, f), Path.Combine(root, f));
            var files = Path.Combine(root, "SyncDir", soft.ToString(), "1", "Files");
            Directory.CreateDirectory(Path.Combine(files, "sub"));
            File.WriteAllText(Path.Combine(files, "sub", "a.dll"), "a");
            File.WriteAllText(Path.Combine(files, "b.dll"), "b");
            // This ready-made .base64string is expected to be served as is instead of encoding
            // b.dll.
            File.WriteAllText(Path.Combine(files, "b.dll.base64string"), "pre-made");

            // Creates the ASP.NET domain rooted at the copy, with a Host inside it.
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
            // Here YQ== is the Base64 of the content written to sub/a.dll, and 20 means each of
            // the 20 parallel GetSoftId calls got its own id.
            Assert.Equal(new[] { "1", "a", "1", "pre-made", "YQ==", "1.0.0 True .exe,.dll", "1.0.0 True", "1", "20" }, host.Run(soft));
            Directory.Delete(root, true);
        }
    }
}

/*
 * Runs the client's AppSyncTask against the site for a version made with Site, in a fresh working
 * folder set up through ConfigMgrTests.UseFolder. It checks the files written there and the
 * settings saved afterwards. SoftId and DownUrl are saved before the run so the task can read them
 * from the config.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AppUpgrade.Client;
using Xunit;

namespace AppUpgrade.Tests
{
    /// <summary>The client's AppSyncTask against the running site.</summary>
    public class UpgradeJobTests : IDisposable
    {
        public void Dispose()
        {
            Site.RemoveMade();
        }

        [Fact]
        public void AppSyncTaskDownloadsTheVersionAndSavesIt()
        {
            var soft = Site.NewSoft("job");
            var exe = Path.GetFileName(Application.ExecutablePath);
            // The version also holds a file named like the running executable, and the test
            // expects that file not to be written.
            Site.AddVersion(soft, 3, "app.dll", "plugins/p.dll", exe, "AppSynCfg.xml");

            var work = ConfigMgrTests.UseFolder(Path.Combine(Path.GetTempPath(), "job" + Guid.NewGuid().ToString("N")));
            ConfigMgr.SetSetting("SoftId", soft.ToString());
            ConfigMgr.SetSetting("DownUrl", Site.Url + "/Service/GetFile.ashx");
            ConfigMgr.SaveConfig();

            new AppSyncTask(null, Site.Service(), 3).Do();

            Assert.Equal("app.dll", File.ReadAllText(Path.Combine(work, "app.dll")));
            Assert.Equal("plugins/p.dll", File.ReadAllText(Path.Combine(work, "plugins", "p.dll")));
            Assert.False(File.Exists(Path.Combine(work, exe)));
            // Reloads from disk, so Version 3 and the kept SoftId come from the saved file.
            ConfigMgrTests.UseFolder(work);
            Assert.Equal("3", ConfigMgr.GetSetting("Version", "0"));
            Assert.Equal(soft.ToString(), ConfigMgr.GetSetting("SoftId", "0"));
        }
    }
}

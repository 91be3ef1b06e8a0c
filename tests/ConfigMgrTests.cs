/*
 * Checks ConfigMgr's settings against a fresh temporary working folder for each test. The tests
 * cover defaults when AppSynCfg.xml is absent, keys matched in any case, and saved values read
 * back after a reload. The assembly attribute below turns off parallel tests everywhere, because
 * ConfigMgr's static state, the working folder and the shared site data would clash between tests.
 */
using System;
using System.IO;
using System.Reflection;
using AppUpgrade.Client;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppUpgrade.Tests
{
    public class ConfigMgrTests
    {
        /// <summary>
        /// ConfigMgr keeps its folder and items in static fields read once; point it at a new
        /// working folder as a fresh start of the program would.
        /// </summary>
        internal static string UseFolder(string dir)
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            // Setting _Path to the folder and clearing _Items to null makes the next read load the
            // file again from that folder.
            typeof(ConfigMgr).GetField("_Path", flags).SetValue(null, dir);
            typeof(ConfigMgr).GetField("_Items", flags).SetValue(null, null);
            return dir;
        }

        static string NewFolder()
        {
            return UseFolder(Path.Combine(Path.GetTempPath(), "cfg" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void WithoutFileDefaultsComeBack()
        {
            NewFolder();
            Assert.Equal("dflt", ConfigMgr.GetSetting("SyncUrl", "dflt"));
        }

        [Fact]
        public void SettingsAreSavedToTheWorkingFolderAndReadBackWhateverTheKeyCase()
        {
            var dir = NewFolder();
            // Keys are written here in their own case, and the reads below use other cases.
            File.WriteAllText(Path.Combine(dir, "AppSynCfg.xml"),
                "<ArrayOfItem><Item Key=\"SoftId\" Value=\"7\" /><Item Key=\"Version\" Value=\"1\" /></ArrayOfItem>");

            Assert.Equal("7", ConfigMgr.GetSetting("softid", "0"));
            ConfigMgr.SetSetting("VERSION", "2");
            ConfigMgr.SetSetting("DownUrl", "http://127.0.0.1/x");
            ConfigMgr.SaveConfig();

            // Reloads from disk, so the asserts check the saved file and not the items held in
            // memory.
            UseFolder(dir);
            Assert.Equal("2", ConfigMgr.GetSetting("Version", "0"));
            Assert.Equal("http://127.0.0.1/x", ConfigMgr.GetSetting("downurl", ""));
            Assert.Equal("7", ConfigMgr.GetSetting("SoftId", "0"));
            // Saving must rewrite the single config file and leave no other file in the folder.
            Assert.Single(Directory.GetFiles(dir));
        }
    }
}

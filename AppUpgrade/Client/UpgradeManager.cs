/*
 * Compares the server's latest version code for SoftId with the local Version setting. If the
 * server's code is higher, it kills running processes of the main program and shows frmUpgrade to
 * download the files. When the dialog returns OK, it restarts the main program with the argument
 * Upgrade:Skip, and then exits this process either way. Any error in the version check is
 * swallowed, so Update simply returns and the caller goes on.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace AppUpgrade.Client
{
    /// <summary>
    /// 监测服务端是否有新版本，有自动升级
    /// 配置文件:AppSynCfg.xml
    /// 配置项:SyncUrl,DownUrl,SoftId,Version
    /// 例子:
    /// var upmgr = new UpgradeManager("SFCUploaderMain");
    /// upmgr.Update();
    /// </summary>
    public class UpgradeManager
    {
        private UpgradeServer.UpgradeService Server { get; set; }

        /// <summary>
        /// 本地版本号
        /// </summary>
        private int LocalVersionCode { get; set; }
        /// <summary>
        /// 程序集合Id
        /// </summary>
        private int SoftId { get; set; }
        /// <summary>
        /// 服务端的代码版本
        /// </summary>
        private int ServerVersionCode { get; set; }

        private string MainProcName = "";

        /// <summary>
        /// new UpgradeManager("SFCUploaderMain");
        /// </summary>
        /// <param name="mainProc"></param>
        public UpgradeManager(string mainProc)
        {
            // SyncUrl replaces the default service URL that the generated constructor set.
            Server = new UpgradeServer.UpgradeService();
            Server.Url = ConfigMgr.GetSetting("SyncUrl", "");
            // int.Parse throws here if SoftId or Version in the config is not a number.
            SoftId = int.Parse(ConfigMgr.GetSetting("SoftId", "0"));
            LocalVersionCode = int.Parse(ConfigMgr.GetSetting("Version", "0"));

            MainProcName = mainProc;
        }

        /// <summary>
        /// 开启服务
        /// </summary>
        public void Update()
        {
            bool needRun = false;

            try
            {
                #region 取回最新程序集Id
                var ret = Server.GetLastVersionCode(SoftId);
                // A non-zero code means no upgrade, and the method returns at once.
                if (ret.Code != 0) return;
                // Only a strictly higher server code starts an upgrade; an equal or lower one is
                // ignored.
                if (ret.Model > LocalVersionCode)
                {
                    ServerVersionCode = ret.Model;
                    needRun = true;
                }
                #endregion
            }
            catch { }

            if (needRun)
            {
                // Matches by process name without the .exe extension.
                var procList = Process.GetProcessesByName(MainProcName);
                Console.WriteLine(MainProcName);
                foreach (var proc in procList)
                {
                    Console.WriteLine(proc.StartInfo.FileName);
                    proc.Kill();
                    // Waits for each process to end before downloading starts.
                    proc.WaitForExit();
                }

                var frm = new frmUpgrade(ServerVersionCode);
                // A result other than OK, such as Abort, skips the restart but still exits below.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Process.Start(
                        new ProcessStartInfo(Application.StartupPath + @"\" + MainProcName + ".exe", "Upgrade:Skip")
                        {
                            WindowStyle = ProcessWindowStyle.Normal,
                            UseShellExecute = false
                        });
                }
                Thread.Sleep(100);
                // Ends this process whether or not the upgrade succeeded.
                Environment.Exit(0);
            }
        }
    }
}

/*
 * A borderless, topmost dialog that runs AppSyncTask on a BackgroundWorker when it loads and shows
 * its progress and messages. On success it tells the user and sets DialogResult to OK. After an
 * error the user chooses between OK, to continue, and Abort. Setting DialogResult closes the modal
 * dialog and hands that result back to UpgradeManager.
 */
using System;
using System.Windows.Forms;
using AppUpgrade.Client.UpgradeServer;
using System.ComponentModel;
using System.Threading;

namespace AppUpgrade.Client
{
    /// <summary>
    /// 升级窗体
    /// </summary>
    public partial class frmUpgrade : Form
    {
        private DateTime BTime { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        private int VersionCode { get; set; }
        /// <summary>
        /// 程序更新服务
        /// </summary>
        private UpgradeService UpgradeSrv = new UpgradeService();

        /// <summary>
        /// 升级窗口
        /// </summary>
        /// <param name="versionCode">服务器版本号</param>
        public frmUpgrade(int versionCode)
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.None;
            VersionCode = versionCode;
            // Uses the same SyncUrl as UpgradeManager in place of the default URL.
            UpgradeSrv.Url = ConfigMgr.GetSetting("SyncUrl", "");
        }

        private void frmUpgrade_Load(object sender, EventArgs e)
        {
            lblTip.Text = "";

            // Created on the UI thread during Load, so ProgressChanged and RunWorkerCompleted run
            // on the UI thread and may touch controls.
            var worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;

            var taskMgr = new AppSyncTask(worker, UpgradeSrv, VersionCode);
            worker.DoWork += (s, e1) =>
            {
                taskMgr.Do();
                // A non-null Result selects the success branch in RunWorkerCompleted.
                e1.Result = "OK";
            };

            worker.ProgressChanged += (s, e1) =>
            {
                ReportInfo r = e1.UserState as ReportInfo;
                if (r != null)
                {
                    // The bar uses the default 0–100 range, and AppSyncTask reports values within
                    // it.
                    progressBar.Value = e1.ProgressPercentage;
                    lblTip.Text = r.Msg;
                }
            };

            worker.RunWorkerCompleted += (s, e1) =>
            {
                if (e1.Cancelled)
                {
                    lblTip.Text = "任务被取消!";
                }
                else if (e1.Error != null)
                {
                    lblTip.Text = "错误:" + e1.Error.Message;
                    // Yes returns OK, so the main program restarts even though some files may not
                    // have been updated.
                    if (MessageBox.Show("升级中发生错误,是否继续?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        DialogResult = DialogResult.Abort;
                    }
                }
                else if (e1.Result != null)
                {
                    progressBar.Value = 100;
                    // Adds the elapsed time to the last message, e.g. 12.4 seconds since BTime
                    // shows as 12.
                    lblTip.Text += ",用时:" + Math.Round((DateTime.Now - BTime).TotalSeconds) + "秒";
                    MessageBox.Show("升级完毕,点确定启动程序", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                }
            };
            worker.RunWorkerAsync();
            // Set just after the worker starts, so the reported time leaves out setup.
            BTime = DateTime.Now;
            Thread.Sleep(10);
        }
    }
}

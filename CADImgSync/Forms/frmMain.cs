/*
 * Runs one CAD image download or upload job at a time on a BackgroundWorker and shows its progress
 * and messages in the form. Each start button hands Run a job that wraps the worker in a sync
 * manager. Run clears the list and the bar, hooks the progress and completion handlers, disables
 * both start buttons until completion, then starts the worker. Cancel only raises the worker's
 * cancellation request, and the job must check that request to stop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CADImgSync.Forms
{
    /// <summary>
    /// 主窗体:下载/上传CAD图片
    /// </summary>
    public partial class frmMain : Form
    {
        private BackgroundWorker Worker;

        public frmMain()
        {
            InitializeComponent();
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            Run(worker => new CADImgSyncMgr(worker).Do());
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            Run(worker => new CADSupplierSyncMgr(worker).Do());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Worker != null) Worker.CancelAsync();
        }

        private void Run(Func<BackgroundWorker, string> job)
        {
            // A click while a job runs is ignored, so Worker keeps pointing at the job that Cancel
            // should reach.
            if (Worker != null && Worker.IsBusy) return;
            lstMsg.Items.Clear();
            progressBar.Value = 0;
            Worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            Worker.DoWork += (s, e1) => e1.Result = job((BackgroundWorker)s);
            Worker.ProgressChanged += (s, e1) =>
            {
                // ProgressBar throws outside 0–100, so a report of 120 shows as 100 and a report
                // of -5 shows as 0.
                progressBar.Value = Math.Max(0, Math.Min(100, e1.ProgressPercentage));
                var down = e1.UserState as CADImgSyncMgr.ReportInfo;
                var up = e1.UserState as CADSupplierSyncMgr.ReportInfo;
                var msg = down != null ? down.Msg : up != null ? up.Msg : null;
                if (msg != null) Show(msg);
            };
            Worker.RunWorkerCompleted += (s, e1) =>
            {
                Show(e1.Error != null ? "错误:" + e1.Error.Message : e1.Result as string);
                btnDownload.Enabled = btnUpload.Enabled = true;
            };
            btnDownload.Enabled = btnUpload.Enabled = false;
            Worker.RunWorkerAsync();
        }

        private void Show(string msg)
        {
            lstMsg.Items.Add(msg);
            lstMsg.TopIndex = lstMsg.Items.Count - 1;
        }
    }
}

/*
 * Pulls the files that a SOAP sync service lists for this client into a local directory, reporting
 * progress to a BackgroundWorker. Do first gets a client id and asks GetSyncList which entries to
 * fetch. It then downloads each entry through the download handler to a path that ResolveInside
 * keeps under the local root. Progress follows bytes done, and fetched files are confirmed with
 * SyncAck in batches. A failed file is counted and the loop goes on, but a failing list or ack
 * call throws out of Do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CADImgSync.Forms.CADImgSyncServer;
using System.IO;
using System.Web;
using System.ComponentModel;

namespace CADImgSync.Forms
{
    class CADImgSyncMgr
    {
        private CADImgSyncService SyncServer = new CADImgSyncService();
        public CADImgSyncMgr(BackgroundWorker worker)
        {
            this.Worker = worker;
        }

        BackgroundWorker worker;
        private BackgroundWorker Worker
        {
            get { return worker; }
            set { worker = value; }
        }


        /// <summary>
        /// Does nothing when no worker was given; otherwise the worker must allow progress reports,
        /// since ReportProgress throws if it does not.
        /// </summary>
        void Report(int progress, ReportInfo data)
        {
            if (this.Worker == null)
            {
                return;
            }

            this.Worker.ReportProgress(progress, data);
        }

        /// <summary>
        /// Payload for the worker's ProgressChanged handler; Do fills in only Msg.
        /// </summary>
        public class ReportInfo
        {
            public string Msg { get; set; }
            public int MsgType { get; set; }
            public object Data { get; set; }
        }

        DateTime BTime;
        DateTime ETime;
        public string Do()
        {
            string clientId = GetClientId();

            this.BTime = DateTime.Now;
            this.Report(0, new ReportInfo() { Msg = string.Format("任务启动了:{0}", this.BTime) });

            this.Report(1, new ReportInfo() { Msg = "对比目录文件决定需要更新的文件!" });
            var query_list_res = this.SyncServer.GetSyncList(clientId);
            if (query_list_res.Code != 0)
                throw new Exception(query_list_res.Msg);

            var modelFiles = query_list_res.Model;

            this.Report(5, new ReportInfo() { Msg = string.Format("发现{0}个需要下载的文件!", modelFiles.Count()) });

            // Summing nullable sizes skips nulls, so an empty list gives 0, the percentage update
            // below never runs, and progress stays at 5 until the final report.
            var mTotalSize = modelFiles.Sum(ent => ent.FileSize);
            long mDoSize = 0;
            int successCount = 0;
            int errCount = 0;
            const string CAD_Img_Files_Path = @"D:\CADImgs\";
            var download_url = Path.Combine(CADImgSync.Forms.Properties.Settings.Default.CADImgSyncUrl, @"service/download.ashx?fn={0}");
            List<SyncFileInfo> succFiles = new List<SyncFileInfo>();
            var progress = 5;
            foreach (var model in modelFiles)
            {
                if (this.Worker.CancellationPending)
                {
                    return "取消";
                }

                try
                {
                    using (var client = new WebClient())
                    {
                        this.Report(progress, new ReportInfo() { Msg = string.Format("下载文件{0}", model.FullName) });

                        // Leading slashes are stripped so Path.Combine treats the name as
                        // relative; a rooted name would otherwise replace the base directory.
                        var fn = model.FullName.TrimStart("/\\".ToCharArray());
                        var loc_path = ResolveInside(CAD_Img_Files_Path, fn);

                        if (!Directory.Exists(Path.GetDirectoryName(loc_path)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(loc_path));
                        }
                        var file_url = string.Format(download_url, HttpUtility.UrlEncode(fn));


                        client.DownloadFile(file_url, loc_path);

                        mDoSize += model.FileSize.Value;
                        // Maps bytes done onto 5..100: with 2000 bytes in all and 1000 done, 0.95
                        // * 100000 / 2000 = 47.5, which rounds to 48, so progress is 53; with all
                        // bytes done it is 100.
                        if (mTotalSize.Value > 0)
                            progress = 5 + (int)Math.Round(0.95 * (mDoSize * 100) / mTotalSize.Value);

                        successCount++;
                        succFiles.Add(model);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(model.FullName);
                    Console.WriteLine(ex.Message);
                    this.Report(progress, new ReportInfo() { Msg = ex.Message });
                    errCount++;
                }
                // Batches of 100 bound how much work an abort leaves unconfirmed; a failing ack
                // throws out of Do, as the last one does.
                if (succFiles.Count >= 100)
                {
                    AckSync(succFiles, clientId);
                    succFiles.Clear();
                }
            }
            // Confirms the remainder, which is an empty list when nothing succeeded or the batch
            // was just flushed.
            AckSync(succFiles, clientId);

            this.ETime = DateTime.Now;
            // The placeholders are out of argument order: {1} is elapsed minutes, {2} successes,
            // {3} failures.
            this.Report(100, new ReportInfo() { Msg = string.Format("任务完成,{0},成功{2}个,失败{3}个,耗时:{1:0.00}分钟", this.ETime, (this.ETime - this.BTime).TotalMinutes, successCount, errCount) });

            return "完成";
        }

        private void AckSync(List<SyncFileInfo> list, string clientId)
        {
            var ack_res = this.SyncServer.SyncAck(list.ToArray(), clientId);
            if (ack_res.Code != 0)
                throw new Exception(ack_res.Msg);
        }

        /// <summary>
        /// A path is rejected unless it resolves under the base: "a\b.dwg" gives
        /// D:\CADImgs\a\b.dwg, but "..\x" gives D:\x and throws, which Do counts as a failed file.
        /// The separator is appended first so that a sibling such as D:\CADImgs2 fails the prefix
        /// test.
        /// </summary>
        private static string ResolveInside(string baseDir, string relative)
        {
            var root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(Path.Combine(root, relative));
            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException(string.Format("文件路径不在同步目录内:{0}", relative));
            return full;
        }

        /// <summary>
        /// Keeps one id in a fixed file; when that file is missing or empty, a new GUID is written
        /// to it and returned.
        /// </summary>
        public static string GetClientId()
        {
            var clientId = string.Empty;
            const string CADImgSyncClients = @"C:\WINDOWS\CADImgSyncClients.dat";
            if (File.Exists(CADImgSyncClients))
            {
                clientId = File.ReadAllText(CADImgSyncClients);
            }
            if (string.IsNullOrEmpty(clientId))
            {
                clientId = Guid.NewGuid().ToString("N");
                File.WriteAllText(CADImgSyncClients, clientId);
            }
            return clientId;
        }
    }
}

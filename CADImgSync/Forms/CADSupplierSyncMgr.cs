/*
 * Pushes local files up to a SOAP sync service, reporting progress to a BackgroundWorker. Do gets
 * the client id, lists every file under the save directory with DirScaner, and sends that listing
 * to GetSyncList, which returns the entries to upload. Each entry is resolved inside the save
 * directory and posted to the upload handler, and the handler's reply is shown as a message. Bytes
 * done drive progress. Uploaded entries are confirmed with SyncAck every 100 files and once at the
 * end; a failed upload is counted and skipped.
 */
using CADImgSync.Forms.CADSupplierSyncServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Web;
using System.Runtime.InteropServices;

namespace CADImgSync.Forms
{
    class CADSupplierSyncMgr
    {
        private CADSupplierSyncService SyncServer = new CADSupplierSyncService();
        
        public CADSupplierSyncMgr(BackgroundWorker worker)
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
        /// Silently skips reporting when no worker was given; ReportProgress throws unless the
        /// worker allows progress reports.
        /// </summary>
        void Report(int progress, ReportInfo data)
        {
            if (this.Worker == null)
            {
                return;
            }

            this.Worker.ReportProgress(progress, data);
        }

        public class ReportInfo
        {
            public string Msg { get; set; }
            public int MsgType { get; set; }
            public object Data { get; set; }
        }

        /// <summary>
        /// Root for both the scan and the upload paths; it has no trailing separator, so scanned
        /// names keep a leading one.
        /// </summary>
        static readonly string SaveDir = @"D:\CADImgs";

        #region Utils
        /// <summary>
        /// Builds a sorted listing of a whole directory tree in the shape the server expects.
        /// </summary>
        public class DirScaner
        {
            public string SyncDirPath
            {
                get;
                private set;
            }

            public DirScaner(string dirPath)
            {
                // Lower-cased so that it matches the lower-cased full names it is cut out of in
                // LoadDirFiles.
                this.SyncDirPath = dirPath.ToLower();
            }

            public List<SyncFileInfo> LoadDirFiles()
            {
                DirectoryInfo dir = new DirectoryInfo(this.SyncDirPath);
                var files = dir.GetFiles("*.*", SearchOption.AllDirectories);
                List<SyncFileInfo> resFiles = new List<SyncFileInfo>();
                foreach (var f in files)
                {
                    SyncFileInfo file = new SyncFileInfo();
                    file.CreationTime = f.CreationTime;
                    file.FileSize = f.Length;
                    file.ActType = 0;
                    // Example: D:\CADImgs\Sub\A.DWG becomes "\sub\a.dwg"; Do strips the leading
                    // backslash again before building the upload path.
                    file.FullName = f.FullName.Trim().ToLower().Replace(this.SyncDirPath, "");
                    file.UpdateTime = f.LastWriteTime;
                    resFiles.Add(file);
                }
                // string.Compare without options is culture-sensitive, so the order follows the
                // current culture's rules rather than ordinal order.
                resFiles.Sort((x, y) => string.Compare(x.FullName, y.FullName));
                return resFiles;
            }
        }

        #endregion


        DateTime BTime;
        DateTime ETime;
        public string Do()
        {
            string clientId = GetClientId();

            this.BTime = DateTime.Now;
            this.Report(0, new ReportInfo() { Msg = string.Format("任务启动了:{0}", this.BTime) });

            this.Report(0, new ReportInfo() { Msg = "获取当前目录信息..." });
            var scanner = new DirScaner(SaveDir);
            var clientFiles = scanner.LoadDirFiles();

            this.Report(1, new ReportInfo() { Msg = "对比目录文件决定需要更新的文件!" });
            // The whole local listing goes in one request; the server's reply, not the client,
            // decides which entries are uploaded.
            var query_list_res = this.SyncServer.GetSyncList(clientId, clientFiles.ToArray());
            if (query_list_res.Code != 0)
                throw new Exception(query_list_res.Msg);

            var modelFiles = query_list_res.Model;

            this.Report(5, new ReportInfo() { Msg = string.Format("发现{0}个需要更新的文件!", modelFiles.Count()) });

            // Null sizes are skipped by Sum, so a list with no sizes gives 0 and progress stays at
            // 5 until the final report.
            var mTotalSize = modelFiles.Sum(ent => ent.FileSize);
            long mDoSize = 0;
            int successCount = 0;
            int errCount = 0;
            var upload_url = Path.Combine(CADImgSync.Forms.Properties.Settings.Default.CADImgSyncUrl, @"service/fileupload.ashx?fn={0}");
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
                        this.Report(progress, new ReportInfo() { Msg = string.Format("上传文件{0}", model.FullName) });

                        var fn = model.FullName.TrimStart("/\\".ToCharArray());
                        // Names that resolve outside D:\CADImgs throw here; the catch below counts
                        // them as failures and nothing is uploaded.
                        var loc_path = ResolveInside(SaveDir, fn);
                        var file_url = string.Format(upload_url, HttpUtility.UrlEncode(fn));


                        // WebClient.UploadFile sends the file as a multipart form POST and returns
                        // the response body as bytes.
                        var resBytes = client.UploadFile(file_url, loc_path);
                        string retStr = Encoding.UTF8.GetString(resBytes);
                        this.Report(progress, new ReportInfo() { Msg = retStr });

                        mDoSize += model.FileSize.Value;
                        // Same mapping onto 5..100: for files of 100, 100 and 200 bytes, progress
                        // becomes 29 (23.75 rounded to 24), then 53 (47.5 rounded to 48), then
                        // 100.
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
                // Acknowledges every 100 files so a crash or cancel loses at most the
                // current batch; a failing ack throws out of Do, as the last one does.
                if (succFiles.Count >= 100)
                {
                    AckSync(succFiles, clientId);
                    succFiles.Clear();
                }
            }
            AckSync(succFiles, clientId);

            this.ETime = DateTime.Now;
            // The placeholders are out of argument order: {1} is elapsed minutes, {2} successes,
            // {3} failures.
            this.Report(100, new ReportInfo() { Msg = string.Format("任务完成,{0},成功{2}个,失败{3}个,耗时:{1:0.00}分钟", this.ETime, (this.ETime - this.BTime).TotalMinutes,successCount,errCount) });

            return "完成";
        }

        /// <summary>
        /// On a nonzero Code it throws with the server's Msg; Do does not catch this, so the run
        /// ends without the final report.
        /// </summary>
        private void AckSync(List<SyncFileInfo> list, string clientId)
        {
            var ack_res = this.SyncServer.SyncAck(list.ToArray(), clientId);
            if (ack_res.Code != 0)
                throw new Exception(ack_res.Msg);
        }

        /// <summary>
        /// The result must start with the root plus a separator, compared case-insensitively:
        /// "..\x" resolves outside the root and throws.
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
        /// The id is stored under C:\WINDOWS, so writing it may need rights there; an unreadable
        /// file stops the job with its error and keeps the stored id.
        /// </summary>
        public static string GetClientId()
        {
            // The stored text is returned exactly as read, so any whitespace in the file becomes
            // part of the id; new ids are 32 hex digits without hyphens.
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

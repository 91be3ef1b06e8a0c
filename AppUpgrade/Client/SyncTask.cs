/*
 * Brings the program directory up to one server version and reports progress through an optional
 * BackgroundWorker. Do asks the service for that version's file list and creates every directory
 * entry first. It then downloads each file entry from DownUrl, skipping the running executable and
 * the config file. File progress is mapped onto 0–90, and 100 marks the end. A WebException ends
 * the run, while other per-file errors are counted and the loop goes on. The new version is saved
 * to the config only when no file failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Windows.Forms;
using AppUpgrade.Client.UpgradeServer;
using System.ComponentModel;

namespace AppUpgrade.Client
{
    /// <summary>
    /// Passed as user state with each progress report; the form shows Msg.
    /// </summary>
    public class ReportInfo
    {
        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg { get; set; }
    }

    public class AppSyncTask
    {
        /// <summary>
        /// May be null, in which case Report drops every update and Do still runs.
        /// </summary>
        private BackgroundWorker Worker { get; set; }
        private UpgradeService Service { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// 应用程序Id
        /// </summary>
        public int SoftId { get; set; }

        /// <summary>
        /// 升级任务
        /// </summary>
        /// <param name="worker">线程对象</param>
        /// <param name="service">服务</param>
        /// <param name="version">新版本号</param>
        public AppSyncTask(BackgroundWorker worker, UpgradeService service, int version)
        {
            Worker = worker;
            Service = service;
            Version = version;

            // A missing key gives 0; text that is not a number makes int.Parse throw
            // FormatException.
            SoftId = int.Parse(ConfigMgr.GetSetting("SoftId", "0"));
        }

        /// <summary>
        /// 线程报告
        /// </summary>
        /// <param name="progress">进度</param>
        /// <param name="data">自定义数据</param>
        private void Report(int progress, ReportInfo data)
        {
            if (Worker == null) return;
            Worker.ReportProgress(progress, data);
        }

        /// <summary>
        /// 取得程序目录下的完整路径
        /// </summary>
        /// <param name="root">程序目录</param>
        /// <param name="relative">相对路径</param>
        private static string ResolveLocalPath(string root, string relative)
        {
            // Adds a trailing separator to root and then rejects any result outside it. Example:
            // root C:\App with sub\a.dll gives C:\App\sub\a.dll, while ..\x.dll gives C:\x.dll,
            // fails the prefix check and throws. The trailing separators keep C:\AppOther from
            // passing as C:\App and let "." resolve to the root itself.
            string sep = Path.DirectorySeparatorChar.ToString();
            string baseFull = Path.GetFullPath(root);
            if (!baseFull.EndsWith(sep)) baseFull += sep;
            string full = Path.GetFullPath(Path.Combine(baseFull, relative));
            string check = full.EndsWith(sep) ? full : full + sep;
            if (!check.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException(string.Format("路径超出程序目录:{0}", relative));
            return full;
        }
        /// <summary>
        /// 执行任务
        /// </summary>
        public void Do()
        {
            //服务器取回更新文件列表
            Report(5, new ReportInfo() { Msg = "获取更新列表" });
            // Service exceptions propagate. A non-zero Code throws the server message before
            // anything on disk changes.
            var soft = Service.GetSoftFiles(SoftId, Version);
            if (soft.Code != 0) throw new Exception(soft.Msg);

            // A null Model makes the List constructor throw ArgumentNullException.
            var svrFiles = new List<AppSyncItem>(soft.Model);

            string msg = string.Format("有{0}个文件需要更新", svrFiles.Count());
            Report(10, new ReportInfo() { Msg = msg });
            string root = Environment.CurrentDirectory;
            //优先在更新文件夹
            svrFiles.Where(ent => ent.IsDir).OrderBy(ent => ent.FileName.Length)
                .ToList()
                .ForEach(dir =>
                {
                    // Runs before any download so files placed in new subfolders have a target,
                    // taking shorter paths first.
                    string path = ResolveLocalPath(root, dir.FileName);
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                });

            int success = 0;
            int errors = 0;

            var downList = svrFiles.Where(ent => !ent.IsDir).ToList();
            Func<int, int, int> progress = (succeeded, failed) =>
              {
                  // Example: with 4 files, 1 done and 1 failed gives 2*90/4 = 45. It is called
                  // only inside the loop, so an empty list never divides by zero.
                  return (int)((decimal)(succeeded + failed) * 90 / downList.Count);
              };

            string hostUrl = ConfigMgr.GetSetting("DownUrl", "");
            string MainExeName = Path.GetFileName(Application.ExecutablePath);
            string CfgName = "AppSynCfg.xml";
            // Skipped entries are counted neither as successes nor as errors.
            foreach (var item in downList)
            {
                //自己的EXE不更新
                if (string.Compare(Path.GetFileName(item.FileName), MainExeName, true) == 0) continue;
                //配置文件不更新
                if (string.Compare(Path.GetFileName(item.FileName), CfgName, true) == 0) continue;

                try
                {
                    msg = string.Format("下载:{0}", item.FileName.Trim());
                    Report(progress(success, errors), new ReportInfo() { Msg = msg });
                    var localFile = ResolveLocalPath(root, item.FileName);
                    using (WebClient client = new WebClient())
                    {
                        // The path is escaped, so sub/a b.dll is sent as sub%2Fa%20b.dll.
                        string url = string.Format(hostUrl + "?f={0}&SoftId={1}&verCode={2}", Uri.EscapeDataString(item.FileName), SoftId, Version);

                        // Overwrites an existing local file of the same name.
                        client.DownloadFile(url, localFile);
                        success++;
                        msg = string.Format("完成:{0}", item.FileName.Trim());
                        Report(progress(success, errors), new ReportInfo() { Msg = msg });
                    }
                }
                catch (WebException ex)
                {
                    errors++;
                    msg = string.Format("下载{1}错误,{0}", ex.Message, item.FileName);
                    Report(progress(success, errors), new ReportInfo() { Msg = msg });
                    // Rethrows and ends Do, so the worker reports Error and the version is not
                    // saved.
                    throw;
                }
                catch (Exception ex)
                {
                    // Catches path rejections from ResolveLocalPath and IO errors; they are
                    // counted and the next file is tried.
                    errors++;
                    msg = string.Format("下载{1}错误,{0}", ex.Message, item.FileName);
                    Report(progress(success, errors), new ReportInfo() { Msg = msg });
                }
            }
            msg = string.Format("更新结束,成功{0},失败{1}", success, errors);
            Report(100, new ReportInfo() { Msg = msg });

            // A run with any failure leaves the stored version lower, so the upgrade is offered
            // again on the next check.
            if (errors == 0)
            {
                ConfigMgr.SetSetting("Version", Version.ToString());
                ConfigMgr.SaveConfig();
            }
        }
    }
}

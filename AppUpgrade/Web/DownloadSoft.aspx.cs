/*
 * Serves one software version as a zip download. Page_Load finds the version by RecId and then its
 * software row. It builds an AppSyncMgr from the software id and version code. CompressAndSend
 * then zips the directory at that manager's config path into a random .down file under /temp and
 * streams it as an attachment. Each request also starts ClearDir in the background to purge old
 * temporary archives.
 */
using AppUpgrade.Web.EFModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using ICSharpCode.SharpZipLib.Zip;
using AppUpgrade.Web.Core;
using EvnoVan.Upgrade;

namespace AppUpgrade.Web
{
    public partial class DownloadSoft : PageBase
    {
        private Base_SoftVersion SoftVersion { get; set; }
        private Base_Soft Soft { get; set; }

        private AppSyncMgr AppMgr { get; set; }

        SoftUpgradeDBEntities Ctx = DBCtx.GetCtx();

        protected void Page_Load(object sender, EventArgs e)
        {
            Action clear = () =>
            {
                ClearDir();
            };
            // BeginInvoke runs the cleanup on a thread-pool thread, so the download does not wait
            // for it.
            clear.BeginInvoke(null, null);

            int recId = this.TryParser<int>(Request["RecId"], 0);

            SoftVersion = Ctx.Base_SoftVersion.FirstOrDefault(ent => ent.RecId == recId);
            // An unmatched RecId, including the fallback 0, yields a 404 before any archive is
            // built.
            if (SoftVersion == null) throw new HttpException(404, "错误的参数!");
            Soft = Ctx.Base_Soft.FirstOrDefault(ent => ent.SoftId == SoftVersion.SoftId);

            this.AppMgr = new AppSyncMgr(SoftVersion.SoftId.Value, SoftVersion.VersionCode.Value);

            this.CompressAndSend();
        }

        private void ClearDir()
        {
            string[] files = Directory.GetFiles(Server.MapPath("/temp"), "*.down", SearchOption.TopDirectoryOnly);

            List<FileInfo> delLst = new List<FileInfo>();
            foreach (string file in files)
            {
                try
                {
                    FileInfo fi = new FileInfo(file);
                    TimeSpan ts = DateTime.Now - fi.CreationTime;
                    // Only files created more than three days ago are removed. A file aged exactly
                    // 3.0 days is kept.
                    if (ts.TotalDays > 3)
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                    // A file that cannot be read or deleted is skipped, so one failure does not
                    // stop the purge.
                    continue;
                }
            }
        }

        /// <summary>
        /// 压缩并发送文件
        /// </summary>
        private void CompressAndSend()
        {
            try
            {
                // The .down extension is what ClearDir matches, so these archives are purged
                // later.
                string tmpFileName = Server.MapPath("/temp/" + Path.GetRandomFileName() + ".down");
                ZipUtil.ZipFileDirectory(this.AppMgr.Config.Path, tmpFileName);
                string fileName = Soft.SoftName + "_" + this.SoftVersion.VersionName + ".zip";

                Response.ContentType = "application/zip";
                Response.Expires = -1;
                // Spaces become underscores before UTF-8 URL encoding, e.g. "My App_1.0.zip" is
                // sent as "My_App_1.0.zip".
                Response.AddHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(fileName.Replace(" ", "_"), System.Text.Encoding.GetEncoding("utf-8")));
                Response.TransmitFile(tmpFileName);
                Response.Flush();
            }
            catch (Exception ex)
            {
                // On failure the error text becomes the response body instead of the archive.
                Response.Write(ex.Message);
            }
            // Ends the response here, so the page's own markup is not written after the archive.
            Response.End();
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Ctx.Dispose();
        }
    }
}

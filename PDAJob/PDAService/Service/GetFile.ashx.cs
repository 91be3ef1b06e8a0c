/*
 * HTTP handler that sends one file from a software version's folder, where the folder is
 * AppSyncMgr's Config.Path for the given softId and verCode. The request names the file in f; the
 * handler resolves it against that folder and sends it only if the full path stays inside it,
 * otherwise it returns an empty response.
 */
using System;
using System.Web;
using System.Web.Security;
using EvnoVan.Upgrade;
using System.IO;
using System.ComponentModel;

namespace PDAJob.PDAService.Service
{
    /// <summary>
    /// 下载指定软件版本中的文件
    /// </summary>
    public class GetFile : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            var file = context.Request["f"];
            // Missing or non-numeric ids become -1 and are passed to AppSyncMgr as they are.
            var softId = TryParser(context.Request["softId"], -1);
            var verCode = TryParser(context.Request["verCode"], -1);
            if (string.IsNullOrWhiteSpace(file)) return;
            var appSyncMgr = new AppSyncMgr(softId, verCode);
            // Leading slashes are stripped so Path.Combine treats f as relative; a rooted f would
            // otherwise replace the base path.
            var filePath = Path.Combine(appSyncMgr.Config.Path, file.TrimStart(@"/\".ToCharArray()));
            var baseDir = Path.GetFullPath(appSyncMgr.Config.Path).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            // Comparing full paths resolves .. segments, e.g. f=../x ends outside baseDir and is
            // refused; the trailing separator stops a sibling folder with the same prefix from
            // matching.
            if (!Path.GetFullPath(filePath).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) return;
            context.Response.ContentType = "application/octet-stream";
            context.Response.Expires = -1;
            context.Response.TransmitFile(filePath);
            context.Response.Flush();
        }
        private T TryParser<T>(object v, T dValue)
        {
            if (v == null)
            {
                return dValue;
            }
            var tmp = default(T);
            try
            {
                if (tmp == null)
                {
                    Type t = typeof(T);
                    TypeConverter obj = TypeDescriptor.GetConverter(t);
                    tmp = (T)obj.ConvertFrom(v);
                }
                else
                {
                    tmp = (T)Convert.ChangeType(v, typeof(T));
                }
            }
            catch
            {
                tmp = dValue;
            }
            return tmp;
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}

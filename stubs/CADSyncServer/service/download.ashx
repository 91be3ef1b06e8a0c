<%@ WebHandler Language="C#" Class="Download" %>
// Stand-in (see App_Code/CADSyncStore.cs): sends the stored file named by fn.
using System.IO;
using System.Web;

public class Download : IHttpHandler
{
    public void ProcessRequest(HttpContext context)
    {
        var path = CADSyncStore.PathOf(context.Request["fn"]);
        if (!File.Exists(path))
        {
            context.Response.StatusCode = 404;
            return;
        }
        context.Response.ContentType = "application/octet-stream";
        context.Response.TransmitFile(path);
    }

    public bool IsReusable { get { return true; } }
}

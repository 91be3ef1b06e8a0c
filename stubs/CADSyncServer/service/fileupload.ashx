<%@ WebHandler Language="C#" Class="FileUpload" %>
// Stand-in (see App_Code/CADSyncStore.cs): stores the uploaded file under the name fn.
using System.IO;
using System.Web;

public class FileUpload : IHttpHandler
{
    public void ProcessRequest(HttpContext context)
    {
        var name = context.Request["fn"];
        var path = CADSyncStore.PathOf(name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        context.Request.Files[0].SaveAs(path);
        context.Response.ContentType = "text/plain";
        context.Response.Write("已上传:" + name);
    }

    public bool IsReusable { get { return true; } }
}

// Stand-in, not this project's code: the CAD image sync server that CADImgSync.Forms talks to is not in
// this project. This small ASP.NET application answers the two SOAP services its proxies name
// (GetSyncList, SyncAck), service/download.ashx?fn= and service/fileupload.ashx?fn=, and does the real
// work over a folder of its own: the files in App_Data/files, each client's acknowledged files in
// App_Data/acks/{download|upload}-{clientId}.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Hosting;

public class SyncFileInfo
{
    public string FullName { get; set; }
    public long? FileSize { get; set; }
    public DateTime CreationTime { get; set; }
    public DateTime UpdateTime { get; set; }
    public int ActType { get; set; }
}

public class ResponseBase<T>
{
    public int Code { get; set; }
    public string Msg { get; set; }
    public T Model { get; set; }

    public static ResponseBase<T> Run(Func<T> work)
    {
        try
        {
            return new ResponseBase<T> { Model = work() };
        }
        catch (Exception ex)
        {
            return new ResponseBase<T> { Code = -1, Msg = ex.Message };
        }
    }
}

public static class CADSyncStore
{
    static readonly object Gate = new object();

    static string Root
    {
        get { return Path.GetFullPath(HostingEnvironment.MapPath("~/App_Data/files")) + Path.DirectorySeparatorChar; }
    }

    /// <summary>The stored file of a name relative to the store; names that leave the store are refused.</summary>
    public static string PathOf(string name)
    {
        var full = Path.GetFullPath(Path.Combine(Root, Name(name)));
        if (!full.StartsWith(Root, StringComparison.Ordinal)) throw new UnauthorizedAccessException("文件不在同步目录内:" + name);
        return full;
    }

    static string Name(string name)
    {
        return (name ?? "").Replace('\\', '/').TrimStart('/');
    }

    static string Key(SyncFileInfo f)
    {
        return Name(f.FullName) + "|" + f.FileSize + "|" + f.UpdateTime.ToUniversalTime().Ticks;
    }

    static string AckFile(string kind, string clientId)
    {
        if (clientId == null || !Regex.IsMatch(clientId, "^[0-9A-Za-z]{1,64}$")) throw new ArgumentException("错误的客户端编号:" + clientId);
        return Path.Combine(HostingEnvironment.MapPath("~/App_Data/acks"), kind + "-" + clientId + ".txt");
    }

    static HashSet<string> Acked(string kind, string clientId)
    {
        var file = AckFile(kind, clientId);
        return new HashSet<string>(File.Exists(file) ? File.ReadAllLines(file) : new string[0]);
    }

    /// <summary>Download: the stored files this client has not acknowledged.</summary>
    public static List<SyncFileInfo> ToDownload(string clientId)
    {
        var acked = Acked("download", clientId);
        Directory.CreateDirectory(Root);
        return new DirectoryInfo(Root).GetFiles("*", SearchOption.AllDirectories)
            .Select(f => new SyncFileInfo { FullName = f.FullName.Substring(Root.Length), FileSize = f.Length, CreationTime = f.CreationTime, UpdateTime = f.LastWriteTime })
            .Where(f => !acked.Contains(Key(f))).OrderBy(f => f.FullName, StringComparer.Ordinal).ToList();
    }

    /// <summary>Upload: the client's files the store lacks, or holds at another size or time than acknowledged.</summary>
    public static List<SyncFileInfo> ToUpload(string clientId, SyncFileInfo[] files)
    {
        var acked = Acked("upload", clientId);
        return (files ?? new SyncFileInfo[0]).Where(f => !File.Exists(PathOf(f.FullName)) || !acked.Contains(Key(f))).ToList();
    }

    public static string Ack(string kind, string clientId, SyncFileInfo[] files)
    {
        var file = AckFile(kind, clientId);
        files = files ?? new SyncFileInfo[0];
        lock (Gate)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.AppendAllLines(file, files.Select(Key));
        }
        return files.Length.ToString();
    }
}

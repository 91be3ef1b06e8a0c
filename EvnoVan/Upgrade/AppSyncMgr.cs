/*
 * Serves and catalogues the files of one software version whose root folder, bill path, MD5 file
 * path and verified extensions come from an AppSyncConfig backed by the database for SoftId and
 * VersionCode. GetList walks the root recursively, skips entries the bill marks as excluded and
 * any .base64string sidecars, and returns root-relative names. GenerateBillFile,
 * GenerateBase64File and ComputeFilesMD5 are all built on GetList. File reads go through
 * ResolveFilePath, which rejects paths resolving outside the root, and the read methods report
 * failures through Code and Msg instead of throwing. CompareMD5 recomputes hashes and matches them
 * against the stored MD5 XML by binary search.
 */
using EvnoVan.Upgrade.Model;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AppUpgrade.Web.EFModel;

namespace EvnoVan.Upgrade
{
    public class AppSyncMgr
    {
        public int SoftId { get; private set; }
        public int VersionCode { get; private set; }
        private AppSyncConfig _Config;
        /// <summary>
        /// GetList fills this from the bill's IsExclude entries and IsExcludeItem reads it during
        /// ReadList; an entry matches only when both the full path (ignoring case) and the kind,
        /// file or directory, agree.
        /// </summary>
        private List<FileSystemInfo> ExcludeItems = new List<FileSystemInfo>(); 
        public AppSyncMgr(int softId, int versionCode)
        {
            SoftId = softId;
            VersionCode = versionCode;
        }

        public List<string> VerifyExts { get { return Config.VerifyExts; } }

        public AppSyncConfig Config
        {
            get
            {
                // Built on first use from the database store for this SoftId and VersionCode, then
                // reused for the lifetime of this instance.
                if (_Config == null)
                {
                    _Config = new AppSyncConfig(new DBConfigStore(SoftId, VersionCode));
                }
                return _Config;
            }
        }

        /// <summary>
        /// Suffix of the Base64 sidecar written beside each verified file; ReadList skips this
        /// extension so sidecars never appear in listings.
        /// </summary>
        public static readonly string C_FileBase64Postfix = ".base64string"; 
        /// <summary>
        /// 获取当前客户端版本
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            // When Enabled is false the client is told 0.0.0 whatever version is stored.
            if (Config.Enabled == false) return "0.0.0";
            return Config.Version;
        }

        public FileReadResponse GetFile(string path)
        {
            FileReadResponse resp = new FileReadResponse();
            try
            {
                string filepath = ResolveFilePath(path);
                byte[] b = File.ReadAllBytes(filepath);
                resp.Data = b;
            }
            catch (Exception ex)
            {
                // Any failure, including a path rejected by ResolveFilePath or a missing file,
                // comes back as Code 1 with the exception message rather than being thrown.
                resp.Code = 1;
                resp.Msg = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// 获取base64文件内容
        /// 如果base64文件不存在， 尝试读取原始文件进行base64转换
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public FileBase64ReadResponse GetFileBase64(string path)
        {
            FileBase64ReadResponse resp = new FileBase64ReadResponse();
            try
            {
                string filepath = ResolveFilePath(path);
                var b64StrFilePath = filepath + C_FileBase64Postfix;
                // A sidecar from GenerateBase64File is served as-is; otherwise the file is encoded
                // on the fly, so both branches give the same text while the sidecar is current.
                if (File.Exists(b64StrFilePath))
                {
                    resp.Data = File.ReadAllText(b64StrFilePath);
                }
                else
                {
                    byte[] b = File.ReadAllBytes(filepath);
                    resp.Data = Convert.ToBase64String(b); 
                }
            }
            catch (Exception ex)
            {
                resp.Code = 1;
                resp.Msg = ex.Message;
            }
            return resp;
        }

        private string ResolveFilePath(string path)
        {
            string root = Path.GetFullPath(Config.Path);
            // Leading slashes are trimmed so Combine treats the request as relative, and
            // GetFullPath collapses any .. segments; for root C:\app and path /../secret.txt the
            // result is C:\secret.txt, which fails the prefix check below.
            string filepath = Path.GetFullPath(Path.Combine(root, path.TrimStart("/\\".ToArray())));
            // The separator is appended before the prefix test so a sibling such as C:\app2 does
            // not pass as being inside C:\app; the test ignores case.
            string rootPrefix = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            if (!filepath.StartsWith(rootPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Access to the path '" + path + "' is denied.");
            }
            return filepath;
        }

        public List<AppSyncItem> GetList()
        {
            DirectoryInfo root = new DirectoryInfo(Config.Path);
            // Each bill entry flagged IsExclude becomes an absolute FileInfo or DirectoryInfo
            // under the root, the same form ReadList compares against.
            Config.Bill.Where(ent => ent.IsExclude).ToList().ForEach(ent =>
            {
                string path = Path.Combine(root.FullName, ent.FileName.Trim("/\\".ToArray()));
                if (ent.IsDir)
                {
                    ExcludeItems.Add(new DirectoryInfo(path));
                }
                else
                {
                    ExcludeItems.Add(new FileInfo(path));
                }
            });

            List<AppSyncItem> list = new List<AppSyncItem>();
            // ReadList adds a directory's children before the directory itself, so the list is in
            // depth-first post-order with absolute names at this point.
            ReadList(list, root);
            list.ForEach(ent =>
            {
                // Strips the root prefix so names become relative; for root "C:\app\" or "C:\app"
                // and "C:\app\bin\a.dll" this leaves "bin\a.dll".
                ent.FileName = ent.FileName.Remove(0,root.FullName.Length).TrimStart("/\\".ToArray()); 
            });
            return list;
        }

        public void GenerateBase64File()
        {
            var list = GetList();
            foreach(var item in list)
            {
                // Only files whose extension is in VerifyExts get a sidecar, and an existing
                // sidecar is overwritten.
                if (item.IsDir) continue;
                string fileExt = Path.GetExtension(item.FileName);
                if (!IsVerifyExt(fileExt))
                {
                    continue;
                }
                string path = Path.Combine(Config.Path, item.FileName);
                byte[] b = File.ReadAllBytes(path);
                var str = Convert.ToBase64String(b);
                var base64StrFilePath = path + C_FileBase64Postfix;
                File.WriteAllText(base64StrFilePath, str);
            }
        }

        /// <summary>
        /// 生成MD5文件
        /// </summary>
        public void GenerateMD5File()
        {
            // The XML holds root-relative names for verified files in listing order; ReadMD5File
            // sorts them when loading.
            var md5Hs = ComputeFilesMD5();
            XmlSerializer xs = new XmlSerializer(typeof(List<FileMD5>));
            using (StreamWriter sw = new StreamWriter(Config.MD5File))
            {
                xs.Serialize(sw, md5Hs);
                sw.Close();
            }
        }

        public void GenerateBillFile()
        {
            // File.Delete does nothing when the bill file is absent, so a first run needs no
            // existing bill.
            File.Delete(Config.BillPath); 
            var list = GetList().OrderBy(ent => ent.FileName.ToLower()).ToList(); //输出时， 按照需要排序一次
            XmlSerializer xs = new XmlSerializer(typeof(List<AppSyncItem>));
            using (StreamWriter sw = new StreamWriter(Config.BillPath))
            {
                xs.Serialize(sw, list);
                sw.Close();
            }
        }

        /// <summary>
        /// 读取客户端对应的md5文件
        /// </summary>
        /// <returns></returns>
        public List<FileMD5> ReadMD5File()
        {
            List<FileMD5> hs = null;
            if (File.Exists(Config.MD5File))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<FileMD5>));
                using (StreamReader sr = new StreamReader(Config.MD5File))
                {
                    hs = xs.Deserialize(sr) as List<FileMD5>;
                    sr.Close();
                }
                // Sorted by name ignoring case, the same ordering FileMD5Comparer uses, which the
                // BinarySearch in CompareMD5 depends on.
                if (hs != null) hs.Sort(new Comparison<FileMD5>((x, y)=>string.Compare(x.FileName,y.FileName, true)));
            }
            // A missing file or an XML document that does not deserialize to the list type yields
            // an empty list, never null.
            return hs??new List<FileMD5>(); 
        }

        private class FileMD5Comparer : IComparer<FileMD5>
        {
            public int Compare(FileMD5 x, FileMD5 y)
            {
                return (string.Compare(x.FileName, y.FileName,true));
            }
        }

        public List<FileMD5CompareResult> CompareMD5()
        {
            var compute = ComputeFilesMD5();
            var md5File = ReadMD5File();
            List<FileMD5CompareResult> list = new List<FileMD5CompareResult>();
            // The loop runs over the current hashes, so stored entries whose file no longer exists
            // produce no result.
            foreach(var ent in compute)
            {
                FileMD5CompareResult item = new FileMD5CompareResult
                {
                    CompareTime = DateTime.Now,
                    FileName = ent.FileName,
                    CurMD5 = ent.MD5 
                };
                int fidx = md5File.BinarySearch(ent, new FileMD5Comparer()); 
                // When no stored entry matches, the stored MD5, ComputeTime and IsEqual are left
                // unset on the result; a match compares the hex strings ignoring case.
                if (fidx >= 0)
                {
                    item.MD5 = md5File[fidx].MD5;
                    item.ComputeTime = md5File[fidx].ComputeTime; 
                    item.IsEqual = string.Compare(item.MD5, item.CurMD5, true) == 0;
                }
                list.Add(item); 
            }
            return list;
        }

        /// <summary>
        /// 计算每个文件的MD5
        /// </summary>
        /// <returns></returns>
        private List<FileMD5> ComputeFilesMD5()
        {
            List<FileMD5> hs = new List<FileMD5>();
            var list = GetList();
            foreach (var item in list)
            {
                if (item.IsDir) continue;
                string fileExt = Path.GetExtension(item.FileName);
                if (!IsVerifyExt(fileExt))
                {
                    continue; 
                }
                string path = Path.Combine(Config.Path, item.FileName);
                byte[] b = File.ReadAllBytes(path);
                byte[] md5Bytes;
                using (var md5 = MD5.Create()) md5Bytes = md5.ComputeHash(b);
                // BitConverter gives dash-separated hex, so 0A-FF becomes 0AFF; a full hash ends
                // as 32 uppercase hex digits.
                var md5Str = BitConverter.ToString(md5Bytes).Replace("-", ""); 
                hs.Add(new FileMD5 { ComputeTime = DateTime.Now, FileName = item.FileName, MD5 = md5Str }); 
            }
            return hs; 
        }

        private bool IsVerifyExt(string fileExt)
        {
            foreach (var ext in VerifyExts)
            {
                // Path.GetExtension returns the dotted form such as .dll, so VerifyExts entries
                // must include the dot to match; case is ignored.
                if (string.Compare(fileExt, ext, true) == 0) return true; 
            }
            return false; 
        }

        private bool IsExcludeItem(FileSystemInfo fs)
        {
            foreach (var item in ExcludeItems)
            {
                if (string.Compare(item.FullName, fs.FullName, true) == 0 && fs.GetType() == item.GetType())
                {
                    return true; 
                }
            }
            return false; 
        }

        /// <summary>
        /// 遍历目录， 获取文件信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dir"></param>
        private void ReadList(List<AppSyncItem> list, DirectoryInfo dir)
        {
            FileSystemInfo[] fses = dir.GetFileSystemInfos();
            foreach (FileSystemInfo ent in fses)
            {
                if (IsExcludeItem(ent)) continue;
                // Extension is tested on directories too, so a folder whose name ends in
                // .base64string is skipped along with its contents.
                if (string.Compare(ent.Extension, C_FileBase64Postfix, true) == 0) continue; 
                AppSyncItem info = new AppSyncItem();
                // Names are stored with backslashes so the later root-prefix removal in GetList
                // lines up.
                info.FileName = ent.FullName.Replace("/","\\");
                if (ent is FileInfo)
                {
                    info.FileSize = (ent as FileInfo).Length;
                    info.IsDir = false;
                }
                else
                {

                    // Directories carry no FileSize; their contents are listed by the recursive
                    // call before the directory entry itself is added.
                    info.IsDir = true;
                    ReadList(list, ent as DirectoryInfo);
                }
                list.Add(info);
            }
        }
    }
    /// <summary>
    /// GetFile leaves Code at 0 with Data set on success, and sets Code 1 with Msg on failure.
    /// </summary>
    [Serializable]
    public class FileReadResponse
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// GetFileBase64 uses the same Code and Msg convention, with Data holding Base64 text.
    /// </summary>
    [Serializable]
    public class FileBase64ReadResponse
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public string Data { get; set; }
    }

    [Serializable]
    public class FileReadData
    {
        public int Code { get; set; }
        public string Msg { get; set; }
        public string DataB64 { get; set; }
    }

    /// <summary>
    /// One hash record serialized as XML attributes; when written by ComputeFilesMD5, FileName is
    /// root-relative and MD5 is uppercase hex without dashes.
    /// </summary>
    public class FileMD5
    {
        /// <summary>
        /// 文件名， 相对路径
        /// </summary>
        [XmlAttribute]
        public string FileName { get; set; }
        [XmlAttribute]
        public string MD5 { get; set; }
        [XmlAttribute]
        public DateTime ComputeTime { get; set; }
    }
}

/*
 * Holds the sync settings for distributing application files. AppSyncConfig's constructor passes
 * itself to an ICfgStore, which fills its path, version, enable flag, bill path, MD5 file and
 * extensions to verify. The stores read these from web.config app settings, from a text settings
 * file, or from a version row in the database. The bill is a list of file items read lazily from
 * the XML file at BillPath, and SaveBill writes it back.
 */
using AppUpgrade.Web.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace EvnoVan.Upgrade
{
    public class FileMD5CompareResult : FileMD5
    {
        public String CurMD5
        {
            get;
            set;
        }
        public bool? IsEqual
        {
            get;
            set;
        }

        public DateTime CompareTime
        {
            get;
            set;
        }
    }

    public class AppSyncConfig
    {

        /// <summary>
        /// Setting keys that WebConfigStore and FileConfigStore look up.
        /// </summary>
        public const string AppSync_Path = "AppSync_Path";
        public const string AppSync_Version = "AppSync_Version";
        public const string AppSync_Enabled = "AppSync_Enabled";
        //清单文件，以XML格式存放清单记录
        public const string AppSync_BillPath = "AppSync_BillPath";
        public const string AppSync_Mode = "AppSync_Model";
        public const string AppSync_MD5File = "AppSync_MD5File";

        //要校验的扩展名
        public const string AppSync_VerifyExts = "AppSync_VerifyExts";

        public ICfgStore Store
        {
            get;
            set;
        }

        public string Path
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public bool Enabled
        {
            get;
            set;
        }

        public string BillPath
        {
            get;
            set;
        }

        public string Mode
        {
            get;
            set;
        }


        //MD5文件
        public string MD5File
        {
            get;
            set;
        }

        /// <summary>
        /// The private setter means stores add to the list made in the constructor and cannot
        /// replace it.
        /// </summary>
        public List<string> VerifyExts
        {
            get;
            private set;
        }
        /// <summary>
        /// Read on first access and cached in _Bill. SaveBill therefore writes this in-memory list,
        /// loading it from the file first if it was never read.
        /// </summary>
        public List<EvnoVan.Upgrade.Model.AppSyncItem> Bill
        {
            get
            {
                if (_Bill == null)
                {
                    _Bill = ReadBill();
                }
                return _Bill;
            }
        }
        List<EvnoVan.Upgrade.Model.AppSyncItem> _Bill = null;
        /// <summary>
        /// Order matters: VerifyExts and Store must be set before LoadConfig, which writes into
        /// this object.
        /// </summary>
        public AppSyncConfig(ICfgStore store)
        {
            this.VerifyExts = new List<string>();
            this.Store = store;
            this.Store.LoadConfig(this);
        }

        /// <summary>
        /// A missing file or a null result gives an empty list, never null; malformed XML makes
        /// Deserialize throw.
        /// </summary>
        public List<EvnoVan.Upgrade.Model.AppSyncItem> ReadBill()
        {
            var fileName = this.BillPath;
            System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(List<EvnoVan.Upgrade.Model.AppSyncItem>));
            List<EvnoVan.Upgrade.Model.AppSyncItem> ret = null;
            if (System.IO.File.Exists(fileName))
            {
                using (var stream = new System.IO.StreamReader(fileName))
                {
                    ret = xml.Deserialize(stream) as List<EvnoVan.Upgrade.Model.AppSyncItem>;
                    stream.Close();
                }
            }
            if (ret == null)
                ret = new List<EvnoVan.Upgrade.Model.AppSyncItem>();
            return ret;
        }

        public void SaveBill()
        {
            var fileName = this.BillPath;
            var list = this.Bill;
            System.Xml.Serialization.XmlSerializer xml = new System.Xml.Serialization.XmlSerializer(typeof(List<EvnoVan.Upgrade.Model.AppSyncItem>));
            // StreamWriter replaces any existing file at BillPath.
            using (var stream = new System.IO.StreamWriter(fileName))
            {
                xml.Serialize(stream, list);
                stream.Close();
            }
        }

    }


    public class WebConfigStore : ICfgStore
    {

        /// <summary>
        /// MapPath turns the virtual paths from app settings into physical ones. bool.Parse throws
        /// when the Enabled setting is missing or not "true"/"false". MD5File and VerifyExts are
        /// left untouched here.
        /// </summary>
        public void LoadConfig(AppSyncConfig cfg)
        {
            cfg.Path = System.Configuration.ConfigurationManager.AppSettings[AppSyncConfig.AppSync_Path];
            cfg.Path = HostingEnvironment.MapPath(cfg.Path);
            cfg.Version = System.Configuration.ConfigurationManager.AppSettings[AppSyncConfig.AppSync_Version];
            cfg.Enabled = bool.Parse(System.Configuration.ConfigurationManager.AppSettings[AppSyncConfig.AppSync_Enabled]);
            cfg.BillPath = System.Configuration.ConfigurationManager.AppSettings[AppSyncConfig.AppSync_BillPath];
            cfg.BillPath = HostingEnvironment.MapPath(cfg.BillPath);
        }
    }
    public class FileConfigStore : ICfgStore
    {
        public static readonly string _FileName = "AppSyncCfg.txt";
        /// <summary>
        /// Thread-safe Lazy, so the settings-file manager is built once, on first use, even when
        /// requests arrive together.
        /// </summary>
        static Lazy<EvnoVan.Common.Cfg.SimpleCfgMgr> LazySimpleCfgMgr = new Lazy<EvnoVan.Common.Cfg.SimpleCfgMgr>(
            () =>
            {
                return new EvnoVan.Common.Cfg.SimpleCfgMgr(_FileName);
            }, true);

        private static EvnoVan.Common.Cfg.SimpleCfgMgr _SimpleCfgMgr
        {
            get
            {
                return LazySimpleCfgMgr.Value;
            }
        }


        public void LoadConfig(AppSyncConfig cfg)
        {
            // When a key is absent, these defaults apply: empty paths, version "0.0.0", disabled,
            // and "/md5.xml" for the MD5 file.
            cfg.Path = HostingEnvironment.MapPath(_SimpleCfgMgr.GetCfg<string>(AppSyncConfig.AppSync_Path, ""));
            cfg.Version = _SimpleCfgMgr.GetCfg<string>(AppSyncConfig.AppSync_Version, "0.0.0");
            cfg.Enabled = _SimpleCfgMgr.GetCfg<bool>(AppSyncConfig.AppSync_Enabled, false);
            cfg.BillPath = HostingEnvironment.MapPath(_SimpleCfgMgr.GetCfg<string>(AppSyncConfig.AppSync_BillPath, ""));
            cfg.MD5File = HostingEnvironment.MapPath(_SimpleCfgMgr.GetCfg<string>(AppSyncConfig.AppSync_MD5File, "/md5.xml"));

            var verifyExts = _SimpleCfgMgr.GetCfg<string>(AppSyncConfig.AppSync_VerifyExts, "");
            // For example, ".dll,, .exe" splits into ".dll" and " .exe". The empty piece is
            // dropped, and the trim below stores ".exe".
            var aryExt = verifyExts.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            aryExt.ToList().ForEach(ext => cfg.VerifyExts.Add(ext.Trim()));
        }
    }
    /// <summary>
    /// 使用数据库的配置文件，需要指定SoftID,VersionCode
    /// </summary>
    public class DBConfigStore : ICfgStore
    {
        public int SoftId
        {
            get;
            private set;
        }
        public int VersionCode
        {
            get;
            private set;
        }
        /// <summary>
        /// Only stores the keys; the database is read later, when LoadConfig is called.
        /// </summary>
        public DBConfigStore(int softId, int versionCode)
        {
            this.SoftId = softId;
            this.VersionCode = versionCode;
        }

        /// <summary>
        /// The context is disposed in finally, so it is released even when the row is missing and
        /// the exception below propagates. Version holds the code as text, so 12 gives "12", and a
        /// null Enabled counts as false.
        /// </summary>
        public void LoadConfig(AppSyncConfig cfg)
        {
            var ctx = DBCtx.GetCtx();
            try
            {
                //以传入的SoftId,VersionCode为基础，查找另外一些信息
                var ver = ctx.Base_SoftVersion.Where(ent => ent.SoftId == this.SoftId && ent.VersionCode == this.VersionCode).FirstOrDefault();
                if (ver == null)
                    throw new Exception(string.Format("不存在SoftId:{0},VersionCode:{1}的版本", this.SoftId, this.VersionCode));
                cfg.Path = HostingEnvironment.MapPath(ver.Path);
                cfg.Version = ver.VersionCode.ToString();
                cfg.Enabled = ver.Enabled ?? false;
                cfg.BillPath = HostingEnvironment.MapPath(ver.BillPath);
                cfg.MD5File = HostingEnvironment.MapPath(ver.MD5File);

                var verifyExts = ver.VerifyExts;
                // Split and trimmed the same way as in FileConfigStore.
                var aryExt = verifyExts.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                aryExt.ToList().ForEach(ext => cfg.VerifyExts.Add(ext.Trim()));
            }
            finally
            {
                if (ctx != null)
                    ctx.Dispose();
            }
        }
    }
}

/*
 * Shared helpers for tests against the upgrade site: its URL and SOAP proxy, scalar queries on its
 * MySQL database, and program and version rows with their SyncDir folders. NewSoft records each id
 * in Made, and RemoveMade later deletes those rows and folders. Test classes call RemoveMade from
 * Dispose. The web root is found once, by walking up from the test binaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppUpgrade.Client.UpgradeServer;
using MySqlConnector;

namespace AppUpgrade.Tests
{
    /// <summary>
    /// The running upgrade site (test.sh starts it) and the rows and version folders the tests make.
    /// </summary>
    static class Site
    {
        public const string Url = "http://127.0.0.1:13120";
        const string Db = "server=127.0.0.1;database=SoftUpgradeDB;user id=appupgrade;password=appupgrade";

        public static readonly string WebRoot = FindWebRoot();
        static readonly string SyncDir = Path.Combine(WebRoot, "SyncDir");
        /// <summary>
        /// Recorded at first use, so RemoveMade deletes SyncDir only when the tests created it and
        /// left it empty.
        /// </summary>
        static readonly bool SyncDirWasThere = Directory.Exists(SyncDir);
        /// <summary>
        /// Holds the SoftIds made since the last RemoveMade; being static, it is shared by every
        /// test class.
        /// </summary>
        static readonly List<int> Made = new List<int>();

        static string FindWebRoot()
        {
            // Walks up parent folders until one holds AppUpgrade/Web; if none does, Parent
            // eventually becomes null and the loop throws NullReferenceException.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "AppUpgrade", "Web"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "AppUpgrade", "Web");
        }

        public static UpgradeService Service()
        {
            return new UpgradeService { Url = Url + "/Upgrade/UpgradeService.asmx" };
        }

        public static object Sql(string sql, params object[] values)
        {
            using (var conn = new MySqlConnection(Db))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A new program row with no versions, on an id whose folder is free; returns its SoftId.</summary>
        public static int NewSoft(string name)
        {
            // Starts one above the highest SoftId, for example 41 when the largest is 40 or 1 for
            // an empty table, then skips ids whose folder already exists so no leftover files mix
            // in.
            var id = Convert.ToInt32(Sql("SELECT COALESCE(MAX(SoftId), 0) + 1 FROM Base_Soft"));
            while (Directory.Exists(Path.Combine(SyncDir, id.ToString()))) id++;
            Sql("INSERT INTO Base_Soft (SoftId, SoftName, AddTime) VALUES (@p0, @p1, NOW())", id, name);
            Made.Add(id);
            return id;
        }

        /// <summary>Removes the programs NewSoft made, with their versions and folders, so the user's data is left as it was.</summary>
        public static void RemoveMade()
        {
            foreach (var id in Made)
            {
                // Version rows go first, then the program row, then its folder.
                Sql("DELETE FROM Base_SoftVersion WHERE SoftId = @p0", id);
                Sql("DELETE FROM Base_Soft WHERE SoftId = @p0", id);
                var dir = Path.Combine(SyncDir, id.ToString());
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
            Made.Clear();
            // SyncDir itself is removed only if it was absent at the start and is now empty.
            if (!SyncDirWasThere && Directory.Exists(SyncDir) && !Directory.EnumerateFileSystemEntries(SyncDir).Any()) Directory.Delete(SyncDir);
        }

        /// <summary>A version row laid out as SoftVersionAdd makes it, with the given files (name = content).</summary>
        public static string AddVersion(int softId, int code, params string[] files)
        {
            // Path, BillPath and MD5File are site-relative under /SyncDir/{softId}/{code}/,
            // matching VersionFolder on disk; each version is enabled, with Model 1 and checked
            // extensions .exe and .dll.
            Sql("INSERT INTO Base_SoftVersion (SoftId, VersionName, VersionCode, Path, BillPath, MD5File, Enabled, Model, VerifyExts, AddTime, EditTime)"
                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1, 1, '.exe,.dll', NOW(), NOW())", softId, "v" + code, code,
                string.Format("/SyncDir/{0}/{1}/Files/", softId, code), string.Format("/SyncDir/{0}/{1}/Bill.xml", softId, code),
                string.Format("/SyncDir/{0}/{1}/Md5.xml", softId, code));
            var dir = VersionFolder(softId, code);
            Directory.CreateDirectory(dir);
            // Each file's content is its relative name, so a.dll holds 5 bytes, the size
            // UpgradeServiceTests expects.
            foreach (var f in files)
            {
                var path = Path.Combine(dir, f);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, f);
            }
            return dir;
        }

        public static string VersionFolder(int softId, int code)
        {
            return Path.Combine(SyncDir, softId.ToString(), code.ToString(), "Files");
        }
    }
}

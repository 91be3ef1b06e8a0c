/*
 * Runs the CAD download job (CADImgSyncMgr) and the upload job (CADSupplierSyncMgr) against the
 * sync server's store. The tests check that files arrive, that a second run finds nothing to do,
 * that server errors surface and that cancelling stops early. The constructor moves the local
 * folder, the client id file and the server data aside under a .user suffix. Dispose deletes what
 * the test made and moves them back, so each test starts empty and the earlier data returns
 * afterwards. Each job gets a BackgroundWorker from Worker, whose progress handler gathers every
 * reported message into messages for the tests to search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using CADImgSync.Forms;
using Xunit;

namespace AppUpgrade.Tests
{
    /// <summary>
    /// The download and upload jobs against the running stand-in sync server; test.sh runs
    /// these from the folder / without MONO_IOMAP, as the program runs (scripts/cad-drives.sh).
    /// </summary>
    [Trait("Part", "CAD")]
    public class CADSyncTests : IDisposable
    {
        /// <summary>
        /// On Unix the backslash is an ordinary character, so this names one entry directly under
        /// the root, and Path.Combine appends test folders below it.
        /// </summary>
        const string Local = @"/d:\cadimgs";
        const string ClientIdFile = @"/C:\WINDOWS\CADImgSyncClients.dat";
        /// <summary>
        /// The server's App_Data lies two levels above the web root under stubs/CADSyncServer, and
        /// the whole folder is set aside for each test.
        /// </summary>
        static readonly string ServerData = Path.Combine(Site.WebRoot, "..", "..", "stubs", "CADSyncServer", "App_Data");
        static readonly string Store = Path.Combine(ServerData, "files");

        /// <summary>The user's folder, client id and server store (files and acknowledgements) stand aside while a test runs.</summary>
        static readonly string[] UserData = { Local, ClientIdFile, ServerData };

        /// <summary>
        /// Holds the message of every ProgressChanged call, in order; tests clear it between runs
        /// so only the second run's lines are searched.
        /// </summary>
        readonly List<string> messages = new List<string>();

        public CADSyncTests()
        {
            // The jobs run from the root folder, as the program does, so any relative path they
            // use resolves there.
            Environment.CurrentDirectory = "/";
            // Each existing item becomes path.user; Move skips a missing one, so on restore the
            // .user path is absent and the item stays absent.
            foreach (var path in UserData) Move(path, path + ".user");
            // Local is made empty so the download has a target and the upload sees only the files
            // a test writes.
            Directory.CreateDirectory(Local);
        }

        public void Dispose()
        {
            foreach (var path in UserData)
            {
                // Whether the test left a folder or a file it is removed first; File.Delete does
                // not throw for a path that does not exist.
                if (Directory.Exists(path)) Directory.Delete(path, true);
                File.Delete(path);
                Move(path + ".user", path);
            }
        }

        /// <summary>
        /// Moves whichever of folder or file exists, and does nothing when neither does.
        /// </summary>
        static void Move(string from, string to)
        {
            if (Directory.Exists(from)) Directory.Move(from, to);
            else if (File.Exists(from)) File.Move(from, to);
        }

        BackgroundWorker Worker()
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // Download progress carries a CADImgSyncMgr.ReportInfo; any other UserState is cast to
            // the upload job's type, so a third type would throw InvalidCastException.
            worker.ProgressChanged += (s, e) =>
            {
                var down = e.UserState as CADImgSyncMgr.ReportInfo;
                messages.Add(down != null ? down.Msg : ((CADSupplierSyncMgr.ReportInfo)e.UserState).Msg);
            };
            return worker;
        }

        /// <summary>
        /// Creates parent folders and writes the relative name as the content, so reading a copy
        /// back shows it landed at the right path.
        /// </summary>
        static string Write(string root, string name)
        {
            var path = Path.Combine(root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, name);
            return path;
        }

        [Fact]
        public void DownloadFetchesWhatTheServerOffersOnceAndKeepsTheClientId()
        {
            // A fresh folder name keeps this test's files apart from anything else in the store.
            var dir = "t" + Guid.NewGuid().ToString("N");
            Write(Store, dir + "/a.dwg");
            Write(Store, dir + "/sub/b.dwg");

            // Do returns its success string, and both files, including the nested one, must appear
            // under Local at the same relative paths.
            Assert.Equal("完成", new CADImgSyncMgr(Worker()).Do());
            Assert.Equal(dir + "/sub/b.dwg", File.ReadAllText(Path.Combine(Local, dir, "sub", "b.dwg")));
            Assert.Equal(dir + "/a.dwg", File.ReadAllText(Path.Combine(Local, dir, "a.dwg")));
            // The first run saves a client id to ClientIdFile, and GetClientId must return that
            // saved value.
            var id = File.ReadAllText(ClientIdFile);
            Assert.Equal(id, CADImgSyncMgr.GetClientId());

            messages.Clear();
            // With the same client id, the test expects the second run to find zero files to
            // download.
            Assert.Equal("完成", new CADImgSyncMgr(Worker()).Do());
            Assert.Contains("发现0个需要下载的文件!", messages);
        }

        [Fact]
        public void UploadSendsTheFilesTheServerLacksOnce()
        {
            var dir = "u" + Guid.NewGuid().ToString("N");
            Write(Local, dir + "/x.dwg");
            Write(Local, dir + "/deep/y.dwg");

            // The upload copies the local files into the server store under the same relative
            // paths.
            Assert.Equal("完成", new CADSupplierSyncMgr(Worker()).Do());
            Assert.Equal(dir + "/deep/y.dwg", File.ReadAllText(Path.Combine(Store, dir, "deep", "y.dwg")));
            Assert.True(File.Exists(Path.Combine(Store, dir, "x.dwg")));

            messages.Clear();
            // A second upload of unchanged files must report zero files to send.
            Assert.Equal("完成", new CADSupplierSyncMgr(Worker()).Do());
            Assert.Contains("发现0个需要更新的文件!", messages);
        }

        [Fact]
        public void AServerErrorStopsTheJobWithItsMessage()
        {
            // Do is expected to throw a plain Exception when the server refuses this client id,
            // and the test checks that the message includes the id.
            File.WriteAllText(ClientIdFile, "bad id");
            var ex = Assert.Throws<Exception>(() => new CADSupplierSyncMgr(Worker()).Do());
            Assert.Contains("bad id", ex.Message);
        }

        [Fact]
        public void CancellingStopsTheDownload()
        {
            var name = "c" + Guid.NewGuid().ToString("N") + ".dwg";
            Write(Store, name);
            var worker = Worker();
            // CancelAsync sets CancellationPending before Do starts, so the job must see it before
            // fetching, return its cancel string and leave the file unfetched.
            worker.CancelAsync();
            Assert.Equal("取消", new CADImgSyncMgr(worker).Do());
            Assert.False(File.Exists(Path.Combine(Local, name)));
        }
    }
}

/*
 * Packs a folder and everything under it into one zip file with SharpZipLib's FastZip.
 */
using ICSharpCode.SharpZipLib.Zip;

namespace AppUpgrade.Web.Core
{
    public class ZipUtil
    {
        /// <summary>
        /// 压缩目录(含子目录)到zip文件
        /// </summary>
        /// <param name="folder">目录</param>
        /// <param name="zipFile">zip文件</param>
        public static void ZipFileDirectory(string folder, string zipFile)
        {
            // The true argument takes in subfolders, and the null file filter leaves the files
            // unfiltered.
            new FastZip().CreateZip(zipFile, folder, true, null);
        }
    }
}

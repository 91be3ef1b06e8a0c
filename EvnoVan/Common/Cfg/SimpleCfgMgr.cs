/*
 * Loads a key=value text file, resolved against the program's base folder, once in the constructor
 * into a case-insensitive dictionary, and returns typed values from it with the caller's default.
 * A missing file leaves the dictionary empty, so every lookup returns the default. A value that
 * cannot convert to T also returns the default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace EvnoVan.Common.Cfg
{
    /// <summary>
    /// 简单配置文件，每行一项: key=value，#开头为注释；相对路径在程序目录下
    /// </summary>
    public class SimpleCfgMgr
    {
        private Dictionary<string, string> Items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SimpleCfgMgr(string fileName)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var idx = line.IndexOf('=');
                // Lines with no '=', or with '=' as their first character, are skipped; a repeated
                // key keeps its last value.
                if (line.TrimStart().StartsWith("#") || idx <= 0) continue;
                Items[line.Substring(0, idx).Trim()] = line.Substring(idx + 1).Trim();
            }
        }

        /// <summary>
        /// 取配置项，不存在或转换失败返回默认值
        /// </summary>
        public T GetCfg<T>(string key, T dValue)
        {
            string v;
            if (!Items.TryGetValue(key, out v)) return dValue;
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(v);
            }
            catch
            {
                return dValue;
            }
        }
    }
}

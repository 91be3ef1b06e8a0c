/*
 * Keeps key/value settings in the XML file AppSynCfg.xml in the working directory, loading it
 * lazily into one static list that every caller shares. GetSetting and SetSetting work only on
 * that in-memory list, matching keys without regard to case. Changes reach the disk only when
 * SaveConfig serializes the whole list over the file. CreateConfig writes a new file with one
 * default entry but leaves the loaded list as it is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace AppUpgrade.Client
{
    /// <summary>
    /// 设置信息
    /// </summary>
    public class ConfigMgr
    {
        /// <summary>
        /// Read once when the type initializes, so a later change of working directory does not
        /// move the file.
        /// </summary>
        static string _Path = Environment.CurrentDirectory;
        static string _FileName = "AppSynCfg.xml";
        static string FileName
        {
            get
            {
                // Joins the parts with a backslash, e.g. C:\App and AppSynCfg.xml give
                // C:\App\AppSynCfg.xml.
                return string.Format(@"{0}\{1}", _Path, _FileName);
            }
        }

        /// <summary>
        /// Null means not yet loaded. Once ReadConfig fills it, it is never reset, so later edits
        /// to the file on disk are not seen.
        /// </summary>
        static List<Item> _Items = null;
        static List<Item> Items
        {
            get
            {
                if (_Items == null)
                {
                    lock (typeof(string))
                    {
                        // The second check stops a thread that waited on the lock from reading the
                        // file again after another thread loaded it.
                        if (_Items == null)
                        {
                            ReadConfig();
                        }
                    }
                }
                return _Items;
            }
        }

        private static void ReadConfig()
        {
            // A missing file gives an empty list, so lookups return their defaults and a later
            // SaveConfig creates the file.
            if (!File.Exists(FileName))
            {
                _Items = new List<Item>();
            }
            else
            {
                using (var reader = new StreamReader(FileName))
                {
                    var serial = new XmlSerializer(typeof(List<Item>));
                    // Malformed XML makes Deserialize throw, which leaves _Items null, so the next
                    // access tries the read again.
                    var ret = serial.Deserialize(reader) as List<Item>;
                    if (ret == null)
                    {
                        ret = new List<Item>();
                    }
                    _Items = ret;
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static void SaveConfig()
        {
            string file = FileName;
            // Going through Items loads the file first, so saving before any read writes back the
            // file's own entries rather than an empty list.
            var sets = Items;
            //写
            var serial = new XmlSerializer(typeof(List<Item>));
            using (StreamWriter writer = new StreamWriter(file))
            {
                serial.Serialize(writer, sets);
                writer.Close();
            }
        }


        public static string GetSetting(string key, string defValue)
        {
            foreach (var item in Items)
            {
                // Compares ignoring case, so softid matches SoftId; if the file holds duplicate
                // keys, the first one wins.
                if (string.Compare(item.Key, key, true) == 0)
                {
                    return item.Value;
                }
            }
            return defValue;
        }

        public static void SetSetting(string key, string value)
        {
            bool isFind = false;
            foreach (var item in Items)
            {
                if (string.Compare(item.Key, key, true) == 0)
                {
                    item.Value = value;
                    isFind = true;
                    break;
                }
            }
            // Unknown keys are appended and stay in memory until SaveConfig runs.
            if (!isFind)
            {
                Items.Add(new Item(key, value));
            }
        }

        /// <summary>
        /// Writes straight to disk and does not touch the cached list, so a later SaveConfig
        /// overwrites this file with whatever was loaded.
        /// </summary>
        public static void CreateConfig()
        {
            var items = new List<Item>();

            items.Add(new Item("ScanSrvUrl", "http://192.168.1.95:6666/"));

            using (StreamWriter writer = new StreamWriter(FileName))
            {
                var serial = new XmlSerializer(typeof(List<Item>));
                serial.Serialize(writer, items);
                writer.Close();
            }
        }

    }

    /// <summary>
    /// XmlAttribute stores each entry as Key and Value attributes on one element; XmlSerializer
    /// needs the parameterless constructor to rebuild entries.
    /// </summary>
    public class Item
    {
        private string _key;
        private string _value;

        [XmlAttribute]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [XmlAttribute]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }


        public Item() { }
        public Item(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}

/*
 * One entry of the sync bill, written and read by XmlSerializer. Each scalar property becomes an
 * XML attribute of the item, while Base64FormatStore is written as a child element. IsExclude
 * flags an entry as excluded, and IsDir tells directories from files.
 */
using System;

namespace EvnoVan.Upgrade.Model
{
    [System.Serializable()]
    public class AppSyncItem
    {
        [System.Xml.Serialization.XmlAttribute()]
        public String FileName
        {
            get;
            set;
        }

        //是否为排除项
        [System.Xml.Serialization.XmlAttribute()]
        public bool IsExclude
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute()]
        public String Version
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute()]
        public bool IsDir
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute()]
        public Int64 FileSize
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlAttribute()]
        public String MD5
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement()]
        public String Base64FormatStore
        {
            get;
            set;
        }
    }


}

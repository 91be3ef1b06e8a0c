using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace AppUpgrade.Web.EFModel
{
    [EdmEntityTypeAttribute(NamespaceName = "SoftUpgradeDBModel", Name = "Base_Soft")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Base_Soft : EntityObject
    {
        public static Base_Soft CreateBase_Soft(int softId, int recId)
        {
            Base_Soft base_Soft = new Base_Soft();
            base_Soft.SoftId = softId;
            base_Soft.RecId = recId;
            return base_Soft;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int SoftId
        {
            get { return _SoftId; }
            set
            {
                if (_SoftId != value)
                {
                    ReportPropertyChanging("SoftId");
                    _SoftId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SoftId");
                }
            }
        }
        private int _SoftId;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string SoftName
        {
            get { return _SoftName; }
            set
            {
                ReportPropertyChanging("SoftName");
                _SoftName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoftName");
            }
        }
        private string _SoftName;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string LastVersionName
        {
            get { return _LastVersionName; }
            set
            {
                ReportPropertyChanging("LastVersionName");
                _LastVersionName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastVersionName");
            }
        }
        private string _LastVersionName;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> LastVersionCode
        {
            get { return _LastVersionCode; }
            set
            {
                ReportPropertyChanging("LastVersionCode");
                _LastVersionCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastVersionCode");
            }
        }
        private Nullable<int> _LastVersionCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> AddTime
        {
            get { return _AddTime; }
            set
            {
                ReportPropertyChanging("AddTime");
                _AddTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddTime");
            }
        }
        private Nullable<DateTime> _AddTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> LastUpdateTime
        {
            get { return _LastUpdateTime; }
            set
            {
                ReportPropertyChanging("LastUpdateTime");
                _LastUpdateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastUpdateTime");
            }
        }
        private Nullable<DateTime> _LastUpdateTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Memo
        {
            get { return _Memo; }
            set
            {
                ReportPropertyChanging("Memo");
                _Memo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Memo");
            }
        }
        private string _Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public int RecId
        {
            get { return _RecId; }
            set
            {
                ReportPropertyChanging("RecId");
                _RecId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecId");
            }
        }
        private int _RecId;
    }

    [EdmEntityTypeAttribute(NamespaceName = "SoftUpgradeDBModel", Name = "Base_SoftVersion")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Base_SoftVersion : EntityObject
    {
        public static Base_SoftVersion CreateBase_SoftVersion(int recId)
        {
            Base_SoftVersion base_SoftVersion = new Base_SoftVersion();
            base_SoftVersion.RecId = recId;
            return base_SoftVersion;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> SoftId
        {
            get { return _SoftId; }
            set
            {
                ReportPropertyChanging("SoftId");
                _SoftId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoftId");
            }
        }
        private Nullable<int> _SoftId;

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int RecId
        {
            get { return _RecId; }
            set
            {
                if (_RecId != value)
                {
                    ReportPropertyChanging("RecId");
                    _RecId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RecId");
                }
            }
        }
        private int _RecId;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string VersionName
        {
            get { return _VersionName; }
            set
            {
                ReportPropertyChanging("VersionName");
                _VersionName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VersionName");
            }
        }
        private string _VersionName;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> VersionCode
        {
            get { return _VersionCode; }
            set
            {
                ReportPropertyChanging("VersionCode");
                _VersionCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VersionCode");
            }
        }
        private Nullable<int> _VersionCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Memo
        {
            get { return _Memo; }
            set
            {
                ReportPropertyChanging("Memo");
                _Memo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Memo");
            }
        }
        private string _Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> AddTime
        {
            get { return _AddTime; }
            set
            {
                ReportPropertyChanging("AddTime");
                _AddTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddTime");
            }
        }
        private Nullable<DateTime> _AddTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<DateTime> EditTime
        {
            get { return _EditTime; }
            set
            {
                ReportPropertyChanging("EditTime");
                _EditTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EditTime");
            }
        }
        private Nullable<DateTime> _EditTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Path
        {
            get { return _Path; }
            set
            {
                ReportPropertyChanging("Path");
                _Path = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Path");
            }
        }
        private string _Path;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> Enabled
        {
            get { return _Enabled; }
            set
            {
                ReportPropertyChanging("Enabled");
                _Enabled = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Enabled");
            }
        }
        private Nullable<bool> _Enabled;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string BillPath
        {
            get { return _BillPath; }
            set
            {
                ReportPropertyChanging("BillPath");
                _BillPath = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("BillPath");
            }
        }
        private string _BillPath;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> Model
        {
            get { return _Model; }
            set
            {
                ReportPropertyChanging("Model");
                _Model = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Model");
            }
        }
        private Nullable<int> _Model;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string MD5File
        {
            get { return _MD5File; }
            set
            {
                ReportPropertyChanging("MD5File");
                _MD5File = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MD5File");
            }
        }
        private string _MD5File;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string VerifyExts
        {
            get { return _VerifyExts; }
            set
            {
                ReportPropertyChanging("VerifyExts");
                _VerifyExts = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("VerifyExts");
            }
        }
        private string _VerifyExts;
    }

    [EdmEntityTypeAttribute(NamespaceName = "SoftUpgradeDBModel", Name = "Sys_Identity")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Sys_Identity : EntityObject
    {
        public static Sys_Identity CreateSys_Identity(int id)
        {
            Sys_Identity sys_Identity = new Sys_Identity();
            sys_Identity.Id = id;
            return sys_Identity;
        }

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string Tablename
        {
            get { return _Tablename; }
            set
            {
                ReportPropertyChanging("Tablename");
                _Tablename = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Tablename");
            }
        }
        private string _Tablename;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string FieldName
        {
            get { return _FieldName; }
            set
            {
                ReportPropertyChanging("FieldName");
                _FieldName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FieldName");
            }
        }
        private string _FieldName;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<long> value
        {
            get { return _value; }
            set
            {
                ReportPropertyChanging("value");
                _value = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("value");
            }
        }
        private Nullable<long> _value;
    }
}

/*
 * Provides the Entity Framework ObjectContext for the upgrade database and a small static helper
 * around it. DBCtx.GetCtx builds a fresh context on each call, so callers own it and dispose it,
 * and GetSoftId uses one such context to read and raise a counter row. The context exposes three
 * entity sets, each created on first access and cached per context instance, plus AddTo methods
 * that add an object to the matching named set.
 */
using System.Data.Objects;
using System.Data.EntityClient;
using System.Linq;

namespace AppUpgrade.Web.EFModel
{
    /// <summary>
    /// Holds no context of its own, only the lock object that makes id allocation one caller at a
    /// time.
    /// </summary>
    public class DBCtx
    {
        /// <summary>
        /// 获取连接实例
        /// </summary>
        /// <returns></returns>
        public static EFModel.SoftUpgradeDBEntities GetCtx()
        {
            // Each call returns a new context that is not disposed here, so callers wrap it in
            // using.
            return new SoftUpgradeDBEntities();
        }
        /// <summary>
        /// Static, so it is shared by every GetSoftId call in this AppDomain; it does not
        /// coordinate separate processes.
        /// </summary>
        private static readonly object IdLock = new object();
        /// <summary>
        /// 获取唯一Id
        /// </summary>
        /// <returns></returns>
        public static long GetSoftId()
        {
            // One caller at a time reads and raises the counter, so no two get the same id.
            lock (IdLock)
            using (var context = GetCtx())
            {
                // The counter is kept in the Sys_Identity row whose Id is 1.
                var iden = context.Sys_Identity.Where(ent => ent.Id == 1).FirstOrDefault();
                // A missing or zero value starts the sequence at 1; otherwise the value goes up by
                // one, e.g. a stored 41 becomes 42 and 42 is returned.
                if (!iden.value.HasValue || iden.value.Value == 0)
                {
                    iden.value = 1;
                }
                else
                {
                    iden.value = iden.value + 1;
                }
                // Saving before returning commits the new value, so the next caller inside the
                // lock reads it.
                context.SaveChanges();
                return iden.value.Value;
            }
        }
    }

    public class SoftUpgradeDBEntities : ObjectContext
    {
        public SoftUpgradeDBEntities()
            : base("name=SoftUpgradeDBEntities", "SoftUpgradeDBEntities")
        {
            // Every constructor sets lazy loading, so navigation properties load on access while
            // the context is still open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public SoftUpgradeDBEntities(string connectionString)
            : base(connectionString, "SoftUpgradeDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public SoftUpgradeDBEntities(EntityConnection connection)
            : base(connection, "SoftUpgradeDBEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<Base_Soft> Base_Soft
        {
            get
            {
                // The set is created once per context and reused by later reads of the property.
                if ((_Base_Soft == null))
                {
                    _Base_Soft = base.CreateObjectSet<Base_Soft>("Base_Soft");
                }
                return _Base_Soft;
            }
        }
        private ObjectSet<Base_Soft> _Base_Soft;

        public ObjectSet<Base_SoftVersion> Base_SoftVersion
        {
            get
            {
                if ((_Base_SoftVersion == null))
                {
                    _Base_SoftVersion = base.CreateObjectSet<Base_SoftVersion>("Base_SoftVersion");
                }
                return _Base_SoftVersion;
            }
        }
        private ObjectSet<Base_SoftVersion> _Base_SoftVersion;

        public ObjectSet<Sys_Identity> Sys_Identity
        {
            get
            {
                if ((_Sys_Identity == null))
                {
                    _Sys_Identity = base.CreateObjectSet<Sys_Identity>("Sys_Identity");
                }
                return _Sys_Identity;
            }
        }
        private ObjectSet<Sys_Identity> _Sys_Identity;

        public void AddToBase_Soft(Base_Soft base_Soft)
        {
            // The set name string must match the name passed to CreateObjectSet for the same
            // entity type.
            base.AddObject("Base_Soft", base_Soft);
        }

        public void AddToBase_SoftVersion(Base_SoftVersion base_SoftVersion)
        {
            base.AddObject("Base_SoftVersion", base_SoftVersion);
        }

        public void AddToSys_Identity(Sys_Identity sys_Identity)
        {
            base.AddObject("Sys_Identity", sys_Identity);
        }
    }
}

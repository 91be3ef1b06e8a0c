// Stand-in, not the project's code: SQL Server is not on these machines and no served package gives
// Entity Framework 4 (System.Data.Entity) a MariaDB provider. This is a plain one over MySqlConnector,
// registered in web.config under the invariant name Stubs.MariaDb and named by the model's SSDL. It
// writes SQL only for the command trees the upgrade site's queries and SaveChanges produce.
using System;
using System.Data.Common;
using System.Reflection;
using MySqlConnector;

namespace Stubs.MariaDbEntityProvider
{
    public sealed class MariaDbProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly MariaDbProviderFactory Instance = new MariaDbProviderFactory();

        static MariaDbProviderFactory()
        {
            // Mono's System.Data.Entity.dll lacks its embedded schema files (System.Data.Resources.*.xsd);
            // EntityFramework.dll (NuGet EntityFramework 6.4.4) holds the same-named ones.
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
                e.Name.StartsWith("System.Data.Resources.", StringComparison.Ordinal)
                    ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                    : null;
        }

        public override DbConnection CreateConnection()
        {
            return new MySqlConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new MySqlCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? MariaDbProviderServices.Instance : null;
        }
    }
}

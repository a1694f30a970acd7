// Replacement for SQL Server Compact 4.0 that works on SQLite: the ADO.NET provider factory
// registered under the SQL Compact invariant name.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// CreateDataAdapter and CreateCommandBuilder are not overridden, so they return null here,
    /// whereas SQL Compact's factory creates its adapter and command builder.
    /// </summary>
    public sealed class SqlCeProviderFactory : DbProviderFactory, IServiceProvider
    {
        public const string ProviderInvariantName = "System.Data.SqlServerCe.4.0";

        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        static SqlCeProviderFactory()
        {
            Register();
        }

        private SqlCeProviderFactory()
        {
        }

        /// <summary>Registers the factory with DbProviderFactories under "System.Data.SqlServerCe.4.0".</summary>
        public static void Register()
        {
            DbProviderFactories.RegisterFactory(ProviderInvariantName, Instance);
        }

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlCeCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new DbConnectionStringBuilder();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(System.Data.Entity.Core.Common.DbProviderServices))
                return SqlCeProviderServices.Instance;
            return null;
        }
    }
}

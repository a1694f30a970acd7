// Replacement for SQL Server Compact 4.0 that works on SQLite: Entity Framework's connection factory
// for SQL Compact database files.
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnectionFactory : IDbConnectionFactory
    {
        public SqlCeConnectionFactory()
            : this(SqlCeProviderFactory.ProviderInvariantName)
        {
        }

        public SqlCeConnectionFactory(string providerInvariantName)
            : this(providerInvariantName, "|DataDirectory|", string.Empty)
        {
        }

        public SqlCeConnectionFactory(string providerInvariantName, string databaseDirectory, string baseConnectionString)
        {
            ProviderInvariantName = providerInvariantName;
            DatabaseDirectory = databaseDirectory;
            BaseConnectionString = baseConnectionString;
        }

        public string ProviderInvariantName { get; private set; }
        public string DatabaseDirectory { get; private set; }
        public string BaseConnectionString { get; private set; }

        /// <summary>
        /// A full connection string is used as it is; a bare name becomes the file name.sdf in the
        /// database directory.
        /// </summary>
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            var connectionString = nameOrConnectionString;
            if (nameOrConnectionString.IndexOf('=') < 0)
            {
                var file = nameOrConnectionString.EndsWith(".sdf", StringComparison.OrdinalIgnoreCase)
                    ? nameOrConnectionString
                    : nameOrConnectionString + ".sdf";
                connectionString = "Data Source=" + Path.Combine(DatabaseDirectory, file) + "; " + BaseConnectionString;
            }
            return new SqlCeConnection(connectionString);
        }
    }
}

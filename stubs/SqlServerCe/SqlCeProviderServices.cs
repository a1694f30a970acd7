// Replacement for SQL Server Compact 4.0 that works on SQLite: the Entity Framework 6 provider
// services under "System.Data.SqlServerCe.4.0". The manifest and the SQL of queries and updates come
// from the SQLite provider (System.Data.SQLite.EF6); its commands are handed out as SqlCeCommands.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.DependencyResolution;
using System.Data.Entity.Migrations.Sql;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderServices : DbProviderServices
    {
        public const string ProviderInvariantName = SqlCeProviderFactory.ProviderInvariantName;

        /// <summary>The token stored in the models; the SQLite manifest takes it with its default settings.</summary>
        public const string ManifestToken = "4.0";

        public static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        private static readonly DbProviderServices sqlite =
            (DbProviderServices)((IServiceProvider)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        static SqlCeProviderServices()
        {
            SqlCeProviderFactory.Register();
        }

        private SqlCeProviderServices()
        {
            AddDependencyResolver(new SingletonDependencyResolver<Func<MigrationSqlGenerator>>(
                () => new SqlCeMigrationSqlGenerator(), ProviderInvariantName));
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new SqlCeCommandDefinition(sqlite.CreateCommandDefinition(providerManifest, commandTree));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed at 4.0 whatever the connection holds, and the SQLite manifest
            // then supplies store types and functions, so queries are generated as SQLite SQL, not
            // SQL Compact SQL.
            return ManifestToken;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return sqlite.GetProviderManifest(manifestToken);
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var path = FilePath(connection);
            return path == ":memory:" || File.Exists(path);
        }

        /// <summary>Creates the database file and the tables of the store model, if it has any.</summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var path = FilePath(connection);
            if (path != ":memory:")
            {
                var directory = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                SQLiteConnection.CreateFile(path);
            }
            var script = DbCreateDatabaseScript(ManifestToken, storeItemCollection);
            if (script.Length == 0)
                return;

            bool wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed)
                connection.Open();
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = script;
                    if (commandTimeout.HasValue)
                        command.CommandTimeout = commandTimeout.Value;
                    command.ExecuteNonQuery();
                }
            }
            finally
            {
                if (wasClosed)
                    connection.Close();
            }
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var path = FilePath(connection);
            if (connection.State != ConnectionState.Closed)
                connection.Close();
            SQLiteConnection.ClearAllPools();
            if (path != ":memory:" && File.Exists(path))
                File.Delete(path);
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            if (storeItemCollection == null)
                return string.Empty;
            var container = storeItemCollection.GetItems<EntityContainer>().FirstOrDefault();
            if (container == null)
                return string.Empty;

            // Foreign keys are written inside each CREATE TABLE because SQLite cannot add a
            // constraint to an existing table with ALTER TABLE.
            var foreignKeys = container.BaseEntitySets.OfType<AssociationSet>()
                .Where(a => a.ElementType.ReferentialConstraints.Count == 1)
                .ToLookup(a => a.AssociationSetEnds[a.ElementType.ReferentialConstraints[0].ToRole.Name].EntitySet);
            var script = new List<string>();
            foreach (var set in container.BaseEntitySets.OfType<EntitySet>())
            {
                var type = set.ElementType;
                var keys = type.KeyMembers.Select(k => k.Name).ToList();
                var lines = new List<string>();
                bool identityKey = false;
                foreach (var property in type.Properties)
                {
                    var storeGenerated = property.TypeUsage.Facets.FirstOrDefault(f => f.Name == "StoreGeneratedPattern");
                    if (keys.Count == 1 && keys[0] == property.Name && storeGenerated != null &&
                        (StoreGeneratedPattern)storeGenerated.Value == StoreGeneratedPattern.Identity)
                    {
                        identityKey = true;
                        // A single identity key becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT
                        // rowid alias in place of an IDENTITY column; for example a key Id gives
                        // [Id] INTEGER PRIMARY KEY AUTOINCREMENT and no separate PRIMARY KEY
                        // clause is added.
                        lines.Add(Quote(property.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT");
                        continue;
                    }
                    var maxLength = property.TypeUsage.Facets.FirstOrDefault(f => f.Name == "MaxLength");
                    var storeType = property.TypeUsage.EdmType.Name;
                    if (maxLength != null && maxLength.Value is int)
                        storeType += "(" + maxLength.Value + ")";
                    // COLLATE NOCASE gives text columns the case-insensitive comparison SQL
                    // Compact uses by default, though NOCASE folds ASCII letters only.
                    if (property.IsPrimitiveType && property.PrimitiveType.PrimitiveTypeKind == PrimitiveTypeKind.String)
                        storeType += " COLLATE NOCASE";
                    lines.Add(Quote(property.Name) + " " + storeType + (property.Nullable ? string.Empty : " NOT NULL"));
                }
                if (!identityKey)
                    lines.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(Quote)) + ")");
                foreach (var association in foreignKeys[set])
                {
                    var constraint = association.ElementType.ReferentialConstraints[0];
                    var principal = association.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                    lines.Add("FOREIGN KEY (" + string.Join(", ", constraint.ToProperties.Select(p => Quote(p.Name))) + ") REFERENCES " +
                              Quote(principal.Table ?? principal.Name) + " (" + string.Join(", ", constraint.FromProperties.Select(p => Quote(p.Name))) + ")" +
                              (constraint.FromRole.DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : string.Empty));
                }
                script.Add("CREATE TABLE " + Quote(set.Table ?? set.Name) + " (" + string.Join(", ", lines) + ");");
            }
            return string.Join(Environment.NewLine, script);
        }

        private static string FilePath(DbConnection connection)
        {
            var ce = connection as SqlCeConnection;
            return ce != null ? ce.FilePath : SqlCeConnection.GetFilePath(connection.ConnectionString);
        }

        private static string Quote(string name)
        {
            return "[" + name + "]";
        }
    }

    internal sealed class SqlCeCommandDefinition : DbCommandDefinition
    {
        private readonly DbCommandDefinition inner;

        public SqlCeCommandDefinition(DbCommandDefinition inner)
        {
            this.inner = inner;
        }

        public override DbCommand CreateCommand()
        {
            return new SqlCeCommand((SQLiteCommand)inner.CreateCommand());
        }
    }
}

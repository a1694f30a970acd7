// Replacement for SQL Server Compact 4.0 that works on SQLite: writes the SQLite DDL for the
// Entity Framework migration operations. SQLite cannot add a foreign key to an existing table, so
// foreign keys go into the CREATE TABLE of the same migration; index names, global in SQLite, are
// prefixed with their table's name. Text columns compare without regard to case, as in SQL Compact.
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Data.SqlServerCe
{
    public class SqlCeMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var operations = migrationOperations.ToList();
            var createdTables = new HashSet<string>(operations.OfType<CreateTableOperation>().Select(o => Name(o.Name)), StringComparer.OrdinalIgnoreCase);
            var foreignKeys = operations.OfType<AddForeignKeyOperation>()
                .Where(fk => createdTables.Contains(Name(fk.DependentTable)))
                .ToLookup(fk => Name(fk.DependentTable), StringComparer.OrdinalIgnoreCase);

            var statements = new List<MigrationStatement>();
            foreach (var operation in operations)
            {
                string sql = null;
                bool suppressTransaction = false;

                // Some operations give no SQL here: AddForeignKeyOperation for a table not created
                // in the same batch, DropForeignKeyOperation, AlterColumnOperation and the primary
                // key operations. Any kind not listed, such as AddColumnOperation or
                // DropColumnOperation, throws. Entity Framework's SQL Server Compact generator
                // writes ALTER TABLE statements for these.
                if (operation is CreateTableOperation)
                    sql = CreateTable((CreateTableOperation)operation, foreignKeys[Name(((CreateTableOperation)operation).Name)]);
                else if (operation is CreateIndexOperation)
                {
                    var index = (CreateIndexOperation)operation;
                    sql = "CREATE " + (index.IsUnique ? "UNIQUE " : string.Empty) + "INDEX " + Quote(IndexName(index.Table, index.Name)) +
                          " ON " + Quote(Name(index.Table)) + " (" + string.Join(", ", index.Columns.Select(Quote)) + ")";
                }
                else if (operation is DropIndexOperation)
                {
                    var index = (DropIndexOperation)operation;
                    // IF EXISTS, here and in DROP TABLE, lets a missing index or table pass
                    // silently. The SQL Server Compact generator writes plain DROP statements,
                    // which fail on a missing object.
                    sql = "DROP INDEX IF EXISTS " + Quote(IndexName(index.Table, index.Name));
                }
                else if (operation is DropTableOperation)
                    sql = "DROP TABLE IF EXISTS " + Quote(Name(((DropTableOperation)operation).Name));
                else if (operation is SqlOperation)
                {
                    sql = SqlCeDialect.ToSQLite(((SqlOperation)operation).Sql);
                    suppressTransaction = ((SqlOperation)operation).SuppressTransaction;
                }
                else if (operation is HistoryOperation)
                {
                    foreach (var tree in ((HistoryOperation)operation).CommandTrees)
                        statements.Add(new MigrationStatement { Sql = HistoryCommand(tree) });
                }
                else if (operation is AddForeignKeyOperation || operation is DropForeignKeyOperation ||
                         operation is AlterColumnOperation || operation is AddPrimaryKeyOperation || operation is DropPrimaryKeyOperation)
                {
                    // Foreign keys live in the CREATE TABLE; SQLite columns are loosely typed.
                }
                else
                    throw new NotSupportedException("Migration operation not supported: " + operation.GetType().Name);

                if (!string.IsNullOrWhiteSpace(sql))
                    statements.Add(new MigrationStatement { Sql = sql, SuppressTransaction = suppressTransaction });
            }
            return statements;
        }

        private static string CreateTable(CreateTableOperation table, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            var keyColumns = table.PrimaryKey != null ? table.PrimaryKey.Columns.ToList() : new List<string>();
            var lines = new List<string>();
            bool identityKey = false;
            foreach (var column in table.Columns)
            {
                // Here a column gets automatic numbering only if it is the whole primary key and
                // an Int16, Int32 or Int64. Other identity columns are written as plain columns,
                // whereas the SQL Server Compact generator marks integer identity columns with
                // IDENTITY.
                if (column.IsIdentity && keyColumns.Count == 1 && keyColumns[0] == column.Name &&
                    (column.Type == PrimitiveTypeKind.Int32 || column.Type == PrimitiveTypeKind.Int64 || column.Type == PrimitiveTypeKind.Int16))
                {
                    identityKey = true;
                    lines.Add(Quote(column.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT");
                    continue;
                }
                lines.Add(Column(column));
            }
            if (keyColumns.Count > 0 && !identityKey)
                lines.Add("PRIMARY KEY (" + string.Join(", ", keyColumns.Select(Quote)) + ")");
            foreach (var fk in foreignKeys)
            {
                var line = "FOREIGN KEY (" + string.Join(", ", fk.DependentColumns.Select(Quote)) + ") REFERENCES " + Quote(Name(fk.PrincipalTable));
                if (fk.PrincipalColumns.Count > 0)
                    line += " (" + string.Join(", ", fk.PrincipalColumns.Select(Quote)) + ")";
                if (fk.CascadeDelete)
                    line += " ON DELETE CASCADE";
                lines.Add(line);
            }
            return "CREATE TABLE " + Quote(Name(table.Name)) + " (" + Environment.NewLine + "    " +
                   string.Join("," + Environment.NewLine + "    ", lines) + Environment.NewLine + ")";
        }

        private static string Column(ColumnModel column)
        {
            var sql = new StringBuilder(Quote(column.Name)).Append(' ').Append(StoreType(column));
            // SQL Compact compares text without regard to case; NOCASE keeps that for =, ORDER BY and indexes.
            if (column.Type == PrimitiveTypeKind.String)
                sql.Append(" COLLATE NOCASE");
            if (column.IsNullable == false)
                sql.Append(" NOT NULL");
            if (column.DefaultValue != null)
                sql.Append(" DEFAULT ").Append(Literal(column.DefaultValue));
            else if (!string.IsNullOrWhiteSpace(column.DefaultValueSql))
                sql.Append(" DEFAULT (").Append(SqlCeDialect.ToSQLite(column.DefaultValueSql)).Append(')');
            return sql.ToString();
        }

        /// <summary>Type names that System.Data.SQLite reads back as the column's .NET type.</summary>
        private static string StoreType(ColumnModel column)
        {
            if (!string.IsNullOrWhiteSpace(column.StoreType))
                return column.StoreType;
            switch (column.Type)
            {
                case PrimitiveTypeKind.Binary: return "blob";
                case PrimitiveTypeKind.Boolean: return "bit";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte: return "tinyint";
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "int";
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Double: return "float";
                case PrimitiveTypeKind.Decimal:
                    return "decimal(" + (column.Precision ?? 18) + ", " + (column.Scale ?? 2) + ")";
                case PrimitiveTypeKind.Guid: return "uniqueidentifier";
                case PrimitiveTypeKind.DateTime:
                case PrimitiveTypeKind.DateTimeOffset: return "datetime";
                case PrimitiveTypeKind.Time: return "time";
                case PrimitiveTypeKind.String:
                    if (column.MaxLength == null)
                        return "ntext";
                    return (column.IsFixedLength == true ? "nchar(" : "nvarchar(") + column.MaxLength + ")";
                default:
                    return "blob";
            }
        }

        /// <summary>Writes the insert or delete of a __MigrationHistory row with its values inline.</summary>
        private static string HistoryCommand(DbModificationCommandTree tree)
        {
            var table = Quote(TableOf(tree.Target));
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                return "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Expression(c.Property))) + ") VALUES (" +
                       string.Join(", ", clauses.Select(c => Expression(c.Value))) + ")";
            }
            var delete = tree as DbDeleteCommandTree;
            if (delete != null)
                return "DELETE FROM " + table + " WHERE " + Expression(delete.Predicate);
            throw new NotSupportedException("History command not supported: " + tree.GetType().Name);
        }

        private static string TableOf(DbExpressionBinding target)
        {
            var set = ((DbScanExpression)target.Expression).Target;
            return set.Table ?? set.Name;
        }

        private static string Expression(DbExpression expression)
        {
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    return Quote(((DbPropertyExpression)expression).Property.Name);
                case DbExpressionKind.Constant:
                    return Literal(((DbConstantExpression)expression).Value);
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.And:
                    var and = (DbAndExpression)expression;
                    return "(" + Expression(and.Left) + " AND " + Expression(and.Right) + ")";
                case DbExpressionKind.Equals:
                    var equals = (DbComparisonExpression)expression;
                    return Expression(equals.Left) + " = " + Expression(equals.Right);
                default:
                    throw new NotSupportedException("History expression not supported: " + expression.ExpressionKind);
            }
        }

        private static string Literal(object value)
        {
            if (value == null || value == DBNull.Value)
                return "NULL";
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is byte[])
                return "X'" + BitConverter.ToString((byte[])value).Replace("-", string.Empty) + "'";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is DateTime)
                return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
            if (value is Guid)
                return "'" + value + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Table name without the schema (dbo.X -> X); SQLite has no schemas.</summary>
        private static string Name(string name)
        {
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        private static string IndexName(string table, string index)
        {
            return Name(table) + "_" + index;
        }

        private static string Quote(string name)
        {
            return "[" + name + "]";
        }
    }
}

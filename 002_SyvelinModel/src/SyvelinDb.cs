/*
 * Sets up the Entity Framework context for a SQL Server Compact file database, with the provider
 * registered in code through the DbConfigurationType attribute. The initializer is switched off,
 * so the schema exists only through migrations: Initialize runs them when forced, when the file is
 * missing or when any are pending. Data access shares one lazily created Instance; CancelChanges
 * rolls back what that context tracks, and GetTableName reads the mapping metadata.
 */
namespace Syvelin.Model
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Mapping;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Linq;

    using Syvelin.Model.DebitosDirectos;
    using Syvelin.Model.TransferenciasCredito;

    /// <summary>
    /// Registers the SQL Server Compact provider, so the context needs no configuration file.
    /// </summary>
    public class SyvelinDbConfiguration : DbConfiguration
    {
        /// <summary>
        /// All three registrations are keyed by ProviderName, so Entity Framework uses the Compact
        /// factory, services and migration SQL for that provider.
        /// </summary>
        public SyvelinDbConfiguration()
        {
            SetProviderFactory(SyvelinDb.ProviderName, SqlCeProviderFactory.Instance);
            SetProviderServices(SyvelinDb.ProviderName, SqlCeProviderServices.Instance);
            SetMigrationSqlGenerator(SyvelinDb.ProviderName, () => new SqlCeMigrationSqlGenerator());
        }
    }

    /// <summary>
    /// The program's database: the file syvelinDb.sdf in the folder given by the AppDomain data
    /// "DataDirectory".
    /// </summary>
    [DbConfigurationType(typeof(SyvelinDbConfiguration))]
    public class SyvelinDb : DbContext
    {
        public const string ProviderName = "System.Data.SqlServerCe.4.0";
        public const string DatabaseFileName = "syvelinDb.sdf";

        private static readonly object instanceLock = new object();
        private static SyvelinDb instance;

        /// <summary>
        /// Runs once before the type is first used, so no context ever tries to create or check the
        /// schema on its own.
        /// </summary>
        static SyvelinDb()
        {
            // The schema comes from the migrations only (see Initialize).
            Database.SetInitializer<SyvelinDb>(null);
        }

        /// <summary>
        /// The true argument hands the connection to the context, which disposes of it along with
        /// itself; |DataDirectory| is filled in from the same AppDomain data that DatabaseFilePath
        /// reads.
        /// </summary>
        public SyvelinDb()
            : base(new SqlCeConnection(@"Data Source=|DataDirectory|\" + DatabaseFileName), true)
        {
        }

        /// <summary>
        /// The context shared by the data access classes.
        /// </summary>
        public static SyvelinDb Instance
        {
            get
            {
                // The lock makes the null check and the creation a single step, so concurrent
                // first callers still get a single context.
                lock (instanceLock)
                {
                    if (instance == null)
                        instance = new SyvelinDb();
                    return instance;
                }
            }
        }

        public DbSet<Banco> Bancos { get; set; }
        public DbSet<Beneficiario> Beneficiarios { get; set; }
        /// <summary>
        /// The set name differs from its entity; with pluralizing removed, the table takes the
        /// entity name CategoriaMovimento.
        /// </summary>
        public DbSet<CategoriaMovimento> CategoriaMotivoCobrancas { get; set; }
        public DbSet<Categoria1DD> Categorias1DD { get; set; }
        public DbSet<Categoria1TC> Categorias1TC { get; set; }
        public DbSet<Categoria2TC> Categorias2TC { get; set; }
        public DbSet<CodigoRetorno> CodigosRetorno { get; set; }
        public DbSet<EntidadeCredora> EntidadesCredora { get; set; }
        public DbSet<EstadoMandato> EstadosMandato { get; set; }
        public DbSet<EstadoMovimento> EstadosMovimento { get; set; }
        public DbSet<FicheiroControlo> FicheirosControlo { get; set; }
        public DbSet<FicheiroDD> FicheirosDD { get; set; }
        public DbSet<FicheiroRetorno> FicheirosRetorno { get; set; }
        public DbSet<FicheiroTC> FicheirosTC { get; set; }
        public DbSet<Lingua> Linguas { get; set; }
        public DbSet<LoginAudit> LoginAudits { get; set; }
        public DbSet<LoteDD> LotesDD { get; set; }
        public DbSet<LoteTC> LotesTC { get; set; }
        public DbSet<Mandato> Mandatos { get; set; }
        public DbSet<MandatoVersao> MandatosVersao { get; set; }
        public DbSet<Moeda> Moedas { get; set; }
        public DbSet<MovimentoDD> MovimentosDD { get; set; }
        public DbSet<MovimentoTC> MovimentosTC { get; set; }
        public DbSet<Ordenante> Ordenantes { get; set; }
        public DbSet<OrigemAtualizacao> OrigensAtualizacao { get; set; }
        public DbSet<Pais> Paises { get; set; }
        public DbSet<Permissao> Permissoes { get; set; }
        public DbSet<SituacaoAOSMandato> SituacoesAOSMandato { get; set; }
        /// <summary>
        /// The composite key of country and bank code, set in OnModelCreating, makes rows that
        /// share that pair resolve to one tracked entity.
        /// </summary>
        public DbSet<SwiftBic> SwiftBicEFPE { get; set; }
        public DbSet<Swift> Swifts { get; set; }
        public DbSet<TipoAtualizacao> TiposAtualizacao { get; set; }
        public DbSet<TipoMovimentoCobranca> TiposMovimentoCobranca { get; set; }
        public DbSet<TipoMovimentoMandato> TiposMovimentoMandato { get; set; }
        public DbSet<TipoServico> TiposServico { get; set; }
        public DbSet<Traducao> Traducoes { get; set; }
        public DbSet<Utilizador> Utilizadores { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Tables are named as the classes ([Banco], [Pais], ...), as the seed SQL expects.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Join table and key columns are named explicitly; the names must stay as the
            // migrations created them, or queries on these links fail.
            modelBuilder.Entity<Utilizador>()
                .HasMany(u => u.Banco)
                .WithMany(b => b.Utilizadores)
                .Map(m => m.ToTable("UtilizadorBanco").MapLeftKey("Utilizador_Id").MapRightKey("Banco_Id"));

            modelBuilder.Entity<Utilizador>()
                .HasMany(u => u.Permissoes)
                .WithMany(p => p.Utilizadores)
                .Map(m => m.ToTable("PermissaoUtilizador").MapLeftKey("Utilizador_Id").MapRightKey("Permissao_Id"));

            // 'CORE' needs four characters (migration ActualizacaoCOR_CORE).
            modelBuilder.Entity<TipoServico>().Property(t => t.CodigoTipoServico).HasMaxLength(4);

            // SwiftBic is a read-only view of the Swift rows (InitDb creates it): one BIC per
            // country and bank code.
            modelBuilder.Entity<SwiftBic>().HasKey(s => new { s.PaisId, s.CodigoBanco });
        }

        /// <summary>
        /// Full path of the database file.
        /// </summary>
        public static string DatabaseFilePath
        {
            get
            {
                // Anything other than a non-empty string, including unset data, falls back to the
                // application's base folder.
                var folder = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(folder))
                    folder = AppDomain.CurrentDomain.BaseDirectory;
                // For example, a DataDirectory of C:\Dados gives C:\Dados\syvelinDb.sdf.
                return Path.Combine(folder, DatabaseFileName);
            }
        }

        /// <summary>
        /// Creates the database when absent and applies every pending migration.
        /// </summary>
        public static void Initialize(bool force)
        {
            // The checks short-circuit: with force true neither one runs, and a missing file skips
            // the pending-migration query.
            if (force || RequiresCreation() || NeedsUpgrade())
            {
                var migrator = new DbMigrator(new Migrations.Configuration());
                // Update with no target migrates to the latest migration, and creates the file
                // first when it is missing.
                migrator.Update();
            }
        }

        public static bool RequiresCreation()
        {
            return !File.Exists(DatabaseFilePath);
        }

        public static bool NeedsUpgrade()
        {
            var migrator = new DbMigrator(new Migrations.Configuration());
            // A migration is pending when it is defined in the migrations assembly but not yet
            // recorded in the database's migration history.
            return migrator.GetPendingMigrations().Any();
        }

        /// <summary>
        /// Copies the database file beside itself (syvelinDb.sdf.yyyyMMddHHmmss.bak).
        /// </summary>
        public static void BackupBeforeUpgrade()
        {
            var path = DatabaseFilePath;
            if (!File.Exists(path))
                return;
            // The stamp has second resolution and overwrite is on, so two backups in the same
            // second keep only the later copy.
            File.Copy(path, path + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bak", true);
        }

        /// <summary>
        /// Undoes every pending change tracked by this context.
        /// </summary>
        public void CancelChanges()
        {
            // Refreshes entry states first, so that edits made directly on entity properties are
            // seen before anything is reverted.
            this.ChangeTracker.DetectChanges();

            var stateManager = ((IObjectContextAdapter)this).ObjectContext.ObjectStateManager;
            // Many-to-many links such as UtilizadorBanco are tracked as relationship entries in
            // the ObjectStateManager rather than as entity entries, so they are reverted here:
            // added links are detached and deleted links restored. ToList takes a snapshot,
            // because changing state alters the set being read.
            foreach (var entry in stateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(e => e.IsRelationship).ToList())
            {
                entry.ChangeState(entry.State == EntityState.Added ? EntityState.Detached : EntityState.Unchanged);
            }

            foreach (var entry in this.ChangeTracker.Entries().ToList())
            {
                switch (entry.State)
                {
                    case EntityState.Added:
                        // Detaching drops an unsaved entity from the context; the database never
                        // saw it.
                        entry.State = EntityState.Detached;
                        break;
                    case EntityState.Modified:
                        // Copies the loaded values back over the edits before marking the entry
                        // unchanged.
                        entry.CurrentValues.SetValues(entry.OriginalValues);
                        entry.State = EntityState.Unchanged;
                        break;
                    case EntityState.Deleted:
                        // Current values can't be read on a deleted entry, and marking the entry
                        // unchanged resets its originals to the current values. The originals are
                        // therefore cloned first and reapplied, and the second Unchanged clears
                        // any modified flags that SetValues sets.
                        var originalValues = entry.OriginalValues.Clone();
                        entry.State = EntityState.Unchanged;
                        entry.CurrentValues.SetValues(originalValues);
                        entry.State = EntityState.Unchanged;
                        break;
                }
            }
        }

        /// <summary>
        /// Name of the table the entity T is stored in.
        /// </summary>
        public string GetTableName<T>() where T : class
        {
            // Walks from the CLR type to its object-space entity type, then to the conceptual
            // entity set with that element name, then its mapping, and finally the store set; each
            // Single throws if the type is unmapped or maps to more than one fragment.
            var metadata = ((IObjectContextAdapter)this).ObjectContext.MetadataWorkspace;
            var objectItems = (ObjectItemCollection)metadata.GetItemCollection(DataSpace.OSpace);

            var entityType = metadata.GetItems<EntityType>(DataSpace.OSpace).Single(e => objectItems.GetClrType(e) == typeof(T));
            var entitySet = metadata.GetItems<EntityContainer>(DataSpace.CSpace).Single()
                                    .EntitySets.Single(s => s.ElementType.Name == entityType.Name);
            var mapping = metadata.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single()
                                  .EntitySetMappings.Single(s => s.EntitySet == entitySet);

            var table = mapping.EntityTypeMappings.Single().Fragments.Single().StoreEntitySet;
            // Uses the store set's Table property and falls back to its Name when that is null.
            return (string)table.MetadataProperties["Table"].Value ?? table.Name;
        }
    }
}

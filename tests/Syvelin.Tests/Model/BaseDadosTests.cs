/*
 * Runs the database set-up code against real files in the fixture's folder. The first test points
 * the process-wide DataDirectory value at an empty subfolder and runs first-time initialization.
 * It then checks the seeded rows, takes a backup, and confirms that a second initialization leaves
 * the file alone. The second test edits the shared instance, cancels the edits, saves, and reads
 * back through a separate context.
 */
using System;
using System.IO;
using System.Linq;
using Syvelin.Business;
using Syvelin.Model;
using Xunit;

namespace Syvelin.Tests.Model
{
    /// <summary>
    /// Tests in the same xUnit collection share the DatabaseFixture and never run in parallel,
    /// which matters because both tests change global state (DataDirectory, the shared instance).
    /// </summary>
    [Collection("Database")]
    public class BaseDadosTests
    {
        private readonly DatabaseFixture fixture;

        public BaseDadosTests(DatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void PrimeiroArranqueCriaABaseDeDadosComOsDadosIniciaisEOSegundoNadaTemAFazer()
        {
            string pasta = Path.Combine(fixture.Pasta, "novo");
            Directory.CreateDirectory(pasta);
            // From here on, database paths that use DataDirectory resolve to the empty subfolder;
            // the finally block points it back at the fixture folder so later tests in the
            // collection see their usual files.
            AppDomain.CurrentDomain.SetData("DataDirectory", pasta);
            try
            {
                // Before Initialize, no file exists in the new folder, so both checks must report
                // true.
                Assert.True(SyvelinDbHelper.RequiresCreation());
                Assert.True(SyvelinDbHelper.RequiresLongInitialization());

                SyvelinDbHelper.Initialize();

                Assert.False(SyvelinDbHelper.RequiresCreation());
                Assert.False(SyvelinDbHelper.RequiresUpgrade());
                using (var db = new SyvelinDb())
                {
                    var admin = db.Utilizadores.Single(u => u.Login == "Admin");
                    Assert.True(admin.PasswordExpirada);
                    Assert.Equal(4, admin.Banco.Count);
                    Assert.Equal("NOVO BANCO", db.Bancos.Single(b => b.CodigoBanco == "0007" && b.CodigoEntidade == "01").DescricaoBanco);
                    Assert.Equal(new[] { "B2B", "CORE" }, db.TiposServico.Select(t => t.CodigoTipoServico).OrderBy(c => c).ToArray());
                    Assert.Equal(217, db.CodigosRetorno.Count());
                    Assert.Equal("BESCPTPL", db.SwiftBicEFPE.Single(s => s.CodigoBanco == "0007").BIC);
                    Assert.Contains(db.Moedas, m => m.IDDV == "EUR");
                    Assert.Equal("Mandato", db.GetTableName<Mandato>());
                }

                SyvelinDbHelper.BackupBeforeUpgrade();
                // Exactly one .bak file is expected in the folder after a single backup call.
                Assert.Single(Directory.GetFiles(pasta, "*.bak"));

                // The file's last write time is the only evidence the test uses that
                // Initialize(false) did no work on an existing, current database.
                DateTime alterado = File.GetLastWriteTimeUtc(Path.Combine(pasta, "syvelinDb.sdf"));
                SyvelinDb.Initialize(false);
                Assert.Equal(alterado, File.GetLastWriteTimeUtc(Path.Combine(pasta, "syvelinDb.sdf")));
            }
            finally
            {
                AppDomain.CurrentDomain.SetData("DataDirectory", fixture.Pasta);
            }
        }

        [Fact]
        public void AlteracoesCanceladasNaoSaoGravadas()
        {
            // The edits go to the shared instance, so CancelaAlteracoes must discard them before
            // SaveChanges, or the later tests would see the changed and added rows.
            var db = SyvelinDb.Instance;
            var lingua = db.Linguas.Single(l => l.CodigoIso == "en");
            string original = lingua.Descricao;
            lingua.Descricao = "Inglês alterado";
            db.Linguas.Add(new Lingua { CodigoIso = "fr", Descricao = "Français" });

            SyvelinDbHelper.CancelaAlteracoes();
            db.SaveChanges();

            // A separate context reads from storage rather than from the shared instance's tracked
            // entities.
            using (var outro = new SyvelinDb())
            {
                Assert.Equal(original, outro.Linguas.Single(l => l.CodigoIso == "en").Descricao);
                Assert.False(outro.Linguas.Any(l => l.CodigoIso == "fr"));
            }
        }
    }
}

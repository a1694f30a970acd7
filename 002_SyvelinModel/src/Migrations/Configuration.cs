namespace Syvelin.Model.Migrations
{
    using System.Data.Entity.Migrations;

    /// <summary>
    /// The migrations of SyvelinDb, applied only explicitly (SyvelinDb.Initialize).
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<SyvelinDb>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            MigrationsNamespace = "Syvelin.Model.Migrations";
        }

        /// <summary>
        /// The transfers' error state '999', which the returns of transfer files set and the InitDb
        /// seed lacks.
        /// </summary>
        protected override void Seed(SyvelinDb context)
        {
            context.EstadosMovimento.AddOrUpdate(e => e.Codigo, new EstadoMovimento { Codigo = "999", Descricao = "BD_EstadoMovimento_999" });
        }
    }
}

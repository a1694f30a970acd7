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
    }
}

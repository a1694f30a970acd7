/*
 * Widens TipoServico.CodigoTipoServico from three to four characters and renames 'COR' codes to
 * 'CORE'; Down reverses both steps.
 */
namespace Syvelin.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ActualizacaoCOR_CORE : DbMigration
    {
        public override void Up()
        {
            // The column is widened first because 'CORE' would not fit in three characters.
            AlterColumn("dbo.TipoServico", "CodigoTipoServico", c => c.String(nullable: false, maxLength: 4));
            Sql("UPDATE [TipoServico] SET CodigoTipoServico = 'CORE' WHERE CodigoTipoServico = 'COR'");
        }
        
        public override void Down()
        {
            // Codes are shortened first so that every value fits the narrower column.
            Sql("UPDATE [TipoServico] SET CodigoTipoServico = 'COR' WHERE CodigoTipoServico = 'CORE'");
            AlterColumn("dbo.TipoServico", "CodigoTipoServico", c => c.String(nullable: false, maxLength: 3));
        }
    }
}

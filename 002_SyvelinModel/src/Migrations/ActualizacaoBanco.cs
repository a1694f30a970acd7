/*
 * An Entity Framework migration that, when applied, sets the description, abbreviation, page name,
 * link, theme and image of three rows in the Banco table. Each row is picked by its CodigoBanco
 * and CodigoEntidade pair. Down is empty, so reverting the migration leaves these values in place.
 */
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
using Syvelin.Model.Layout.IAD;
using Syvelin.Utilities;

namespace Syvelin.Model.Migrations
{
    public sealed class ActualizacaoBanco : DbMigration, IMigrationMetadata
    {
      private readonly ResourceManager Resources = new ResourceManager(typeof(ActualizacaoBanco));

      string IMigrationMetadata.Id
      {
        // Entity Framework orders migrations by this Id and writes it to the migration history
        // once Up has run.
        get { return "201410271757390_Actualizacao Banco"; }
      }

      string IMigrationMetadata.Source
      {
        get { return null; }
      }

      string IMigrationMetadata.Target
      {
        // The stored model snapshot comes from the "Target" entry in this type's resources.
        get { return Resources.GetString("Target"); }
      }

      public override void Up()
      {
        // If no row matches both codes, the UPDATE changes nothing and raises no error.
        Sql("UPDATE [Banco] SET [DescricaoBanco] = 'NOVO BANCO',                          [Sigla] = 'NB',    [NomePaginaBanco] = 'NBNetwork',  [LinkPaginaBanco] = 'http://www.novobanco.pt/',          [Tema] = N'ModernUI.NB.xaml', [Imagem] = N'/Imagens/Bancos/NB.png'   WHERE [CodigoBanco] = '0007' and [CodigoEntidade] = '01'");
        Sql("UPDATE [Banco] SET [DescricaoBanco] = 'NOVO BANCO DOS AÇORES',               [Sigla] = 'NBA',   [NomePaginaBanco] = 'NBNetwork',  [LinkPaginaBanco] = 'http://www.novobancodosacores.pt/', [Tema] = N'ModernUI.NB.xaml', [Imagem] = N'/Imagens/Bancos/NBA.png'  WHERE [CodigoBanco] = '0160' and [CodigoEntidade] = '31'");
        Sql("UPDATE [Banco] SET [DescricaoBanco] = 'NOVO BANCO, SA – Sucursal en España', [Sigla] = 'NBE',   [NomePaginaBanco] = 'NBNetwork',  [LinkPaginaBanco] = 'http://www.novobanco.es/',          [Tema] = N'ModernUI.NB.xaml', [Imagem] = N'/Imagens/Bancos/NB.png'   WHERE [CodigoBanco] = '0131' and [CodigoEntidade] = '13'");
      }
      
      public override void Down()
      {
      }
    }
}

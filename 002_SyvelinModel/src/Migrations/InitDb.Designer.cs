namespace Syvelin.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    
    public sealed partial class InitDb : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            TableCreation();
            DataSeed();
        }
        
        public void DataSeed()
        {
            LoadLingua();
            LoadPaises();
            LoadMoedas();
            LoadBanco();
            LoadPermissao();
            LoadUtilizador();
            LoadSwifts();
            LoadCodigoServico();
            LoadTipoAtualizacao();
            LoadOrigemAtualizacao();
            LoadTipoMovimentoCobranca();
            LoadCodigoRetorno();
            LoadTipoServico();
            LoadTipoMovimentoMandato();
            LoadEstadoMandato();
            LoadSituacaoAOSMandato();
            LoadCategoriaMovimento();
            LoadEstadoMovimento();
        }

        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void LoadLingua()
        {
            Sql(@"INSERT INTO [Lingua]([CodigoIso], [Descricao])
                                SELECT N'pt', N'Português' UNION ALL
                                SELECT N'en', N'English' UNION ALL
                                SELECT N'es', N'Español'");
        }
        private void LoadPaises()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resourceName = "Syvelin.Model.Seeds.Paises.json";

            string result;
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new System.IO.StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }

            var jsonDCS = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(System.Collections.Generic.List<PaisImport>));
            var import = (System.Collections.Generic.List<PaisImport>)jsonDCS.ReadObject(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(result ?? "")));

            var insertTemplate = "INSERT INTO [Pais] ([Codigo],[Descricao],[RegExIBAN],[ValidaNIB],[ComSEPA],[ComRegulamento])  VALUES(N'{0}',N'{1}',N'{2}',{3},{4},{5})";
            foreach (var pais in import)
            {
                Sql(String.Format(insertTemplate, SqlEscape(pais.Codigo), SqlEscape(pais.Descricao), SqlEscape(pais.RegExIBAN), pais.ValidaNIB ? 1 : 0, pais.ComSEPA ? 1 : 0, pais.ComRegulamento ? 1 : 0));
            }
        }
        private void LoadMoedas()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var resourceName = "Syvelin.Model.Seeds.Moedas.json";

            string result;
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new System.IO.StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }

            var jsonDCS = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(System.Collections.Generic.List<MoedasImport>));
            var import = (System.Collections.Generic.List<MoedasImport>)jsonDCS.ReadObject(new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(result ?? "")));

            var insertTemplate = "INSERT INTO [Moeda] ([IDDV],[LDDV]) VALUES (N'{0}',N'{1}')";
            foreach (var moeda in import)
            {
                Sql(String.Format(insertTemplate, SqlEscape(moeda.IDDV), SqlEscape(moeda.LDDV)));
            }
        }
        private void LoadBanco()
        {
            var insert = "INSERT INTO [Banco]([CodigoBanco], [CodigoEntidade], [DescricaoBanco], [Sigla], [NomePaginaBanco], [LinkPaginaBanco], [FicheiroRAD], [FicheiroIAD], [FicheiroRetornoCobranca], [FicheiroCobrancas], [Tema], [Imagem], [PaisId]) SELECT {0} , Id From Pais where Codigo = N'{1}'";

            Sql(String.Format(insert, "N'0007', N'01', N'Alfa Bank', N'BES', N'AlfaNet', N'http://www.alfabank.example/', 1, 1, 1, 1, N'ModernUI.BES.xaml', N'/Imagens/Bancos/BES.png'", "PT"));
            Sql(String.Format(insert, "N'0160', N'31', N'Alfa Bank Ilhas', N'BAC', N'AlfaNet', N'http://ilhas.alfabank.example/', 1, 1, 1, 1, N'ModernUI.BES.xaml', N'/Imagens/Bancos/BAC.png'", "PT"));
            Sql(String.Format(insert, "N'0065', N'03', N'Beta Online Bank', N'BEST', N'BetaNet', N'http://www.betabank.example/', 1, 1, 1, 1, N'ModernUI.BEST.xaml', N'/Imagens/Bancos/BEST.png'", "PT"));
            Sql(String.Format(insert, "N'0131', N'13', N'Alfa Bank Filial Exterior', N'BESSE', N'AlfaNet', N'http://es.alfabank.example/', 0, 1, 1, 1, N'ModernUI.BES.xaml', N'/Imagens/Bancos/BES.png'", "ES"));
        }
        private void LoadPermissao()
        {
            Sql(@"INSERT INTO [Permissao]([CodigoPermissao], [Descricao])
                        SELECT 1, N'BD_Permissao_Utilizadores' UNION ALL
                        SELECT 2, N'BD_Permissao_DebitosDiretos' UNION ALL
                        SELECT 4, N'BD_Permissao_Transferencias' UNION ALL
                        SELECT 8, N'BD_Permissao_Salarios'");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201309131650168_InitDb"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}

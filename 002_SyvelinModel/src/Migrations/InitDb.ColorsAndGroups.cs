namespace Syvelin.Model.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.3.0")]
    public sealed partial class InitDb : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitDb));
        
        string IMigrationMetadata.Id
        {
            get { return "202201060000001_InitDb"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.Colors",
                c => new
                    {
                        IdColor = c.Int(nullable: false, identity: true),
                        IdEmpresa = c.Int(),
                        IdRevendedora = c.Int(nullable: false),
                        Sincronizado = c.Int(),
                        CoresCod = c.String(nullable: false, maxLength: 35),
                        CoresDesc1 = c.String(maxLength: 1),
                        CoresDt_Cadastro = c.DateTime(),
                        CoresStatus = c.Int(),
                        id_oficio = c.Int(),
                    })
                .PrimaryKey(t => t.IdColor);
            
            CreateTable(
                "dbo.Grupos",
                c => new
                    {
                        IdGrupo = c.Int(nullable: false, identity: true),
                        GrupoCodigo = c.String(nullable: false, maxLength: 4),
                        GrupoDescricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.IdGrupo);
            
            CreateTable(
                "dbo.Colors_Itens",
                c => new
                    {
                        IdColorItens = c.Int(nullable: false, identity: true),
                        IdEmpresa = c.Int(nullable: false),
                        IdRevendedora = c.Int(),
                        Sincronizado = c.Int(),
                        IdTamanho = c.Int(),
                        Custo_Nac = c.Int(),
                        ItemCores_Importacao = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoresItemDt_Custo = c.DateTime(),
                        CoresItemDt_Cadastro = c.DateTime(),
                        CoresItemDt_Importacao = c.DateTime(),
                        DescricaoTamanho = c.String(maxLength: 35),
                        ItemCodigo = c.String(nullable: false, maxLength: 35),
                        DescricaoResumida = c.String(maxLength: 140),
                        CoresItemStatus = c.Int(),
                        id_oficio = c.Int(),
                    })
                .PrimaryKey(t => t.IdColorItens);
            
            CreateTable(
                "dbo.SubGrupos",
                c => new
                    {
                        IdSubGrupo = c.Int(nullable: false, identity: true),
                        SubGrupoCodigo = c.String(nullable: false, maxLength: 3),
                        SubGrupoDescricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.IdSubGrupo);
            
            CreateTable(
                "dbo.Tamanhos",
                c => new
                    {
                        IdTamanho = c.Int(nullable: false, identity: true),
                        TamanhoCodigo = c.String(maxLength: 3),
                        TamanhoDescricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.IdTamanho);
            
            CreateTable(
                "dbo.HistoricoPrecoColor",
                c => new
                    {
                        IdHistoricoPrecoColor = c.Int(nullable: false, identity: true),
                        IdEmpresa = c.Int(nullable: false),
                        IdRevendedora = c.Int(),
                        Sincronizado = c.Int(nullable: false),
                        IdColorItens = c.Int(),
                        IdColor = c.Int(),
                        SeqPreco = c.Int(nullable: false),
                        Item_Cor = c.String(nullable: false, maxLength: 248),
                        ItemCodigo = c.String(nullable: false, maxLength: 35),
                        IdTamanho = c.Int(nullable: false),
                        TamNum = c.Int(nullable: false),
                        CoresCod = c.String(nullable: false, maxLength: 250),
                        ItemCores_Importacao = c.Decimal(nullable: false, precision: 18, scale: 2),
                        CoresItemDt_Custo = c.DateTime(nullable: false),
                        CoresItemDt_Cadastro = c.DateTime(nullable: false),
                        CoresItemDt_Importacao = c.DateTime(nullable: false),
                        DataRegistro = c.DateTime(nullable: false),
                        DescricaoTamanho = c.String(maxLength: 35),
                        DescricaoResumida = c.String(maxLength: 35),
                        Custo_Nac = c.Int(nullable: false),
                        CoresItemStatus = c.Int(nullable: false),
                        id_oficio = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdHistoricoPrecoColor);
            
        }
    }
}

/*
 * Builds the tables of the InitDb migration through EF6 CreateTable calls. Each call declares its
 * columns with explicit nullability and lengths, a primary key, the foreign keys, and an index on
 * every foreign-key column. Most tables use an identity int key; FicheiroControlo, UtilizadorBanco
 * and PermissaoUtilizador use composite keys. The tables form a direct-debit group
 * (EntidadeCredora, Mandato, MandatoVersao, MovimentoDD, LoteDD, FicheiroDD), a transfer group
 * (Ordenante, Beneficiario, MovimentoTC, LoteTC, FicheiroTC), and shared lookup, user and
 * permission tables. Foreign keys declared with cascadeDelete form chains. For example, Pais
 * cascades to Banco, Banco to EntidadeCredora, EntidadeCredora to Mandato, and Mandato to
 * MandatoVersao and MovimentoDD. The method ends by creating the SwiftBic view with raw SQL.
 */
namespace Syvelin.Model.Migrations
{
    using System.Data.Entity.Migrations;

    public sealed partial class InitDb : DbMigration
    {
        /// <summary>
        /// Creates the tables of the entity classes: identity keys, columns named as the properties.
        /// </summary>
        private void TableCreation()
        {
            // CodigoBanco is required with at most 4 characters, and the four Ficheiro flags are
            // non-null booleans. PaisId must name a Pais and cascades, so deleting a country
            // deletes its banks. Through further cascades that also removes their EntidadeCredora,
            // Ordenante and UtilizadorBanco rows.
            CreateTable(
                "dbo.Banco",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoBanco = c.String(nullable: false, maxLength: 4),
                        CodigoEntidade = c.String(maxLength: 4000),
                        DescricaoBanco = c.String(nullable: false, maxLength: 4000),
                        Sigla = c.String(maxLength: 4000),
                        NomePaginaBanco = c.String(maxLength: 4000),
                        LinkPaginaBanco = c.String(maxLength: 4000),
                        FicheiroRAD = c.Boolean(nullable: false),
                        FicheiroIAD = c.Boolean(nullable: false),
                        FicheiroRetornoCobranca = c.Boolean(nullable: false),
                        FicheiroCobrancas = c.Boolean(nullable: false),
                        Tema = c.String(maxLength: 4000),
                        Imagem = c.String(maxLength: 4000),
                        PaisId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: true)
                .Index(t => t.PaisId);
            
            // BancoId and TipoServicoId are required and both cascade on delete. The Pais column
            // is free text of up to 27 characters, not a key to the Pais table, and Morada and
            // Cidade are capped at 27 and 16. Mandato and FicheiroDD reference this table with
            // cascade; FicheiroRetorno references it without.
            CreateTable(
                "dbo.EntidadeCredora",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BancoId = c.Int(nullable: false),
                        NumeroEntidadeCredora = c.String(nullable: false, maxLength: 32),
                        IBANCredor = c.String(nullable: false, maxLength: 34),
                        BICCredor = c.String(nullable: false, maxLength: 11),
                        TipoServicoId = c.Int(nullable: false),
                        NomeEntidade = c.String(nullable: false, maxLength: 70),
                        NomeEmpresa = c.String(nullable: false, maxLength: 70),
                        Morada = c.String(maxLength: 27),
                        CodigoPostal = c.String(maxLength: 10),
                        Cidade = c.String(maxLength: 16),
                        Pais = c.String(maxLength: 27),
                        CodigoAtivacaoServico = c.String(maxLength: 4000),
                        CredorPorDefeito = c.Boolean(nullable: false),
                        Anulado = c.Boolean(nullable: false),
                        Notas = c.String(maxLength: 140),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Banco", t => t.BancoId, cascadeDelete: true)
                .ForeignKey("dbo.TipoServico", t => t.TipoServicoId, cascadeDelete: true)
                .Index(t => t.BancoId)
                .Index(t => t.TipoServicoId);
            
            // Each FicheiroDD row belongs to one EntidadeCredora through a cascading key.
            // DataEnvio and CodigoRetornoId are nullable, so a row can be inserted before either
            // is known. The CodigoRetorno key has no cascade, so the database refuses to delete a
            // return code that a file still uses.
            CreateTable(
                "dbo.FicheiroDD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EntidadeCredoraId = c.Int(nullable: false),
                        Gerado = c.Boolean(nullable: false),
                        ReferenciaFicheiro = c.String(nullable: false, maxLength: 35),
                        ReferenciaCredor = c.String(nullable: false, maxLength: 35),
                        DataCriacao = c.DateTime(nullable: false),
                        DataEnvio = c.DateTime(),
                        CodigoRetornoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.EntidadeCredora", t => t.EntidadeCredoraId, cascadeDelete: true)
                .Index(t => t.EntidadeCredoraId)
                .Index(t => t.CodigoRetornoId);
            
            // CodRetorno and DescricaoRetorno are required, and CodRetorno has no unique index.
            // FicheiroDD, LoteDD, MovimentoDD, FicheiroTC, LoteTC and MovimentoTC each reference
            // this table through a nullable column without cascade.
            CreateTable(
                "dbo.CodigoRetorno",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodRetorno = c.String(nullable: false, maxLength: 4000),
                        Origem = c.String(maxLength: 4000),
                        DescricaoRetorno = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // FicheiroId is nullable, so a LoteDD row can exist outside any file. Because that key
            // has no cascade, deleting a FicheiroDD that still has LoteDD rows is refused. The
            // category and movement-type columns are named CategoriaMotivoCobranca_Id and
            // TipoMovimentoCobranca_Id, with underscores, unlike the other key columns; SQL
            // against this table must use those names.
            CreateTable(
                "dbo.LoteDD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FicheiroId = c.Int(),
                        NumeroLote = c.Int(nullable: false),
                        CodigoRetornoId = c.Int(),
                        ReferenciaLote = c.String(nullable: false, maxLength: 35),
                        Letra = c.String(maxLength: 4000),
                        DataLancamento = c.DateTime(),
                        CategoriaMotivoCobranca_Id = c.Int(),
                        TipoMovimentoCobranca_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobranca_Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.FicheiroDD", t => t.FicheiroId)
                .ForeignKey("dbo.TipoMovimentoCobranca", t => t.TipoMovimentoCobranca_Id)
                .Index(t => t.FicheiroId)
                .Index(t => t.CodigoRetornoId)
                .Index(t => t.CategoriaMotivoCobranca_Id)
                .Index(t => t.TipoMovimentoCobranca_Id);
            
            // CodigoCategoriaMovimento is required with at most 4 characters. The three
            // Selecionavel columns are separate non-null booleans, so a row can carry any
            // combination of them. MovimentoTC's required link here cascades; the links from
            // Mandato, MandatoVersao, LoteDD and LoteTC are nullable and do not.
            CreateTable(
                "dbo.CategoriaMovimento",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Nome = c.String(nullable: false, maxLength: 50),
                        CodigoCategoriaMovimento = c.String(nullable: false, maxLength: 4),
                        Descricao = c.String(nullable: false, maxLength: 150),
                        SelecionavelDebitosDirectos = c.Boolean(nullable: false),
                        SelecionavelTransferencias = c.Boolean(nullable: false),
                        SelecionavelSalarios = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Mandato has the most foreign keys of any table here: twelve, each with its own
            // index. EntidadeCredoraId and TipoMovimentoMandatoId are required and cascade; the
            // other ten are nullable without cascade. UltimoMandatoVersaoId points into
            // MandatoVersao, whose required MandatoId points back here. A new mandate must
            // therefore be inserted with UltimoMandatoVersaoId null, then its version inserted,
            // then the mandate updated. The two decimal(18,2) columns allow 16 digits before the
            // point and 2 after.
            CreateTable(
                "dbo.Mandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Sequencia = c.Int(nullable: false),
                        NumeroMandato = c.String(nullable: false, maxLength: 35),
                        TipoMovimentoMandatoId = c.Int(nullable: false),
                        EntidadeCredoraId = c.Int(nullable: false),
                        IBANDevedor = c.String(maxLength: 34),
                        BICBancoDevedor = c.String(maxLength: 11),
                        NomeCliente = c.String(nullable: false, maxLength: 70),
                        DataAssinatura = c.DateTime(nullable: false),
                        Morada = c.String(maxLength: 70),
                        EmAlteracao = c.Boolean(nullable: false),
                        NIF = c.String(maxLength: 4000),
                        CategoriaMotivoCobrancaId = c.Int(),
                        MontanteLimite = c.Decimal(precision: 18, scale: 2),
                        DataLimiteUtilizacao = c.DateTime(),
                        TipoAtualizacaoId = c.Int(),
                        OrigemAtualizacaoId = c.Int(),
                        EstadoMandatoId = c.Int(),
                        DataEstado = c.DateTime(),
                        Categoria1Id = c.Int(),
                        Categoria2Id = c.Int(),
                        Observacoes = c.String(maxLength: 4000),
                        UtilizadorId = c.Int(),
                        SituacaoAOSMandatoId = c.Int(),
                        DataHoraAtualizacao = c.DateTime(),
                        Anulado = c.Boolean(nullable: false),
                        MontProxCobranca = c.Decimal(precision: 18, scale: 2),
                        TipoMovimentoProximaCobrancaId = c.Int(),
                        DataInicioPeriodoUtilizacao = c.DateTime(),
                        DataFimPeriodoUtilizacao = c.DateTime(),
                        UltimoMandatoVersaoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Categoria1DD", t => t.Categoria1Id)
                .ForeignKey("dbo.Categoria2DD", t => t.Categoria2Id)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobrancaId)
                .ForeignKey("dbo.EntidadeCredora", t => t.EntidadeCredoraId, cascadeDelete: true)
                .ForeignKey("dbo.EstadoMandato", t => t.EstadoMandatoId)
                .ForeignKey("dbo.OrigemAtualizacao", t => t.OrigemAtualizacaoId)
                .ForeignKey("dbo.SituacaoAOSMandato", t => t.SituacaoAOSMandatoId)
                .ForeignKey("dbo.TipoAtualizacao", t => t.TipoAtualizacaoId)
                .ForeignKey("dbo.TipoMovimentoMandato", t => t.TipoMovimentoMandatoId, cascadeDelete: true)
                .ForeignKey("dbo.TipoMovimentoCobranca", t => t.TipoMovimentoProximaCobrancaId)
                .ForeignKey("dbo.MandatoVersao", t => t.UltimoMandatoVersaoId)
                .ForeignKey("dbo.Utilizador", t => t.UtilizadorId)
                .Index(t => t.TipoMovimentoMandatoId)
                .Index(t => t.EntidadeCredoraId)
                .Index(t => t.CategoriaMotivoCobrancaId)
                .Index(t => t.TipoAtualizacaoId)
                .Index(t => t.OrigemAtualizacaoId)
                .Index(t => t.EstadoMandatoId)
                .Index(t => t.Categoria1Id)
                .Index(t => t.Categoria2Id)
                .Index(t => t.UtilizadorId)
                .Index(t => t.SituacaoAOSMandatoId)
                .Index(t => t.TipoMovimentoProximaCobrancaId)
                .Index(t => t.UltimoMandatoVersaoId);
            
            // Holds a single required Descricao of up to 4000 characters; only
            // Mandato.Categoria1Id references it, through a nullable key without cascade.
            CreateTable(
                "dbo.Categoria1DD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Has the same shape as Categoria1DD, but its id space is independent, so equal Id
            // values in the two tables name unrelated rows. Only Mandato.Categoria2Id references
            // it.
            CreateTable(
                "dbo.Categoria2DD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // CodigoEstadoMandato is an int, while most lookup codes in this schema are strings.
            // Mandato.EstadoMandatoId references this table; MandatoVersao.EstadoMandatoId has no
            // constraint.
            CreateTable(
                "dbo.EstadoMandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoEstadoMandato = c.Int(nullable: false),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Carries Mandato's columns minus TipoMovimentoProximaCobrancaId and
            // UltimoMandatoVersaoId, plus DataVersao and the required MandatoId. Five columns that
            // Mandato requires are nullable here. Only four id columns get foreign keys, and
            // MandatoId is the only one with cascade, so deleting a mandate deletes all of its
            // versions.
            CreateTable(
                "dbo.MandatoVersao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Sequencia = c.Int(nullable: false),
                        DataVersao = c.DateTime(nullable: false),
                        MandatoId = c.Int(nullable: false),
                        NumeroMandato = c.String(nullable: false, maxLength: 35),
                        TipoMovimentoMandatoId = c.Int(),
                        EntidadeCredoraId = c.Int(),
                        IBANDevedor = c.String(maxLength: 34),
                        BICBancoDevedor = c.String(maxLength: 11),
                        NomeCliente = c.String(maxLength: 70),
                        DataAssinatura = c.DateTime(),
                        Morada = c.String(maxLength: 70),
                        EmAlteracao = c.Boolean(),
                        NIF = c.String(maxLength: 4000),
                        CategoriaMotivoCobrancaId = c.Int(),
                        MontanteLimite = c.Decimal(precision: 18, scale: 2),
                        DataLimiteUtilizacao = c.DateTime(),
                        TipoAtualizacaoId = c.Int(),
                        OrigemAtualizacaoId = c.Int(),
                        EstadoMandatoId = c.Int(),
                        DataEstado = c.DateTime(),
                        Categoria1Id = c.Int(),
                        Categoria2Id = c.Int(),
                        Observacoes = c.String(maxLength: 4000),
                        UtilizadorId = c.Int(),
                        SituacaoAOSMandatoId = c.Int(),
                        DataHoraAtualizacao = c.DateTime(),
                        Anulado = c.Boolean(nullable: false),
                        MontProxCobranca = c.Decimal(precision: 18, scale: 2),
                        DataInicioPeriodoUtilizacao = c.DateTime(),
                        DataFimPeriodoUtilizacao = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobrancaId)
                .ForeignKey("dbo.TipoMovimentoMandato", t => t.TipoMovimentoMandatoId)
                .ForeignKey("dbo.Utilizador", t => t.UtilizadorId)
                .ForeignKey("dbo.Mandato", t => t.MandatoId, cascadeDelete: true)
                .Index(t => t.MandatoId)
                .Index(t => t.TipoMovimentoMandatoId)
                .Index(t => t.CategoriaMotivoCobrancaId)
                .Index(t => t.UtilizadorId);
            
            // Every row needs a MandatoId, which cascades. The links to MandatoVersao, LoteDD,
            // CodigoServico, TipoMovimentoCobranca, EstadoMovimento and CodigoRetorno are nullable
            // and have no cascade. Montante is a required decimal(18,2). ReferenciaUtilizador is
            // required and ReferenciaMovimento optional, both capped at 35 characters, and
            // InfAdicional is capped at 140.
            CreateTable(
                "dbo.MovimentoDD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        MandatoId = c.Int(nullable: false),
                        MandatoVersaoId = c.Int(),
                        LoteId = c.Int(),
                        CodigoServicoId = c.Int(),
                        TipoMovimentoCobrancaId = c.Int(),
                        Montante = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DataLancamento = c.DateTime(),
                        DataUltimoRetorno = c.DateTime(),
                        DataLiquidacao = c.DateTime(),
                        ReferenciaMovimento = c.String(maxLength: 35),
                        ReferenciaUtilizador = c.String(nullable: false, maxLength: 35),
                        InfAdicional = c.String(maxLength: 140),
                        EstadoMovimentoId = c.Int(),
                        CodigoRetornoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.CodigoServico", t => t.CodigoServicoId)
                .ForeignKey("dbo.EstadoMovimento", t => t.EstadoMovimentoId)
                .ForeignKey("dbo.LoteDD", t => t.LoteId)
                .ForeignKey("dbo.Mandato", t => t.MandatoId, cascadeDelete: true)
                .ForeignKey("dbo.MandatoVersao", t => t.MandatoVersaoId)
                .ForeignKey("dbo.TipoMovimentoCobranca", t => t.TipoMovimentoCobrancaId)
                .Index(t => t.MandatoId)
                .Index(t => t.MandatoVersaoId)
                .Index(t => t.LoteId)
                .Index(t => t.CodigoServicoId)
                .Index(t => t.TipoMovimentoCobrancaId)
                .Index(t => t.EstadoMovimentoId)
                .Index(t => t.CodigoRetornoId);
            
            // Both text columns are required with a 4000-character limit, and CodServico has no
            // unique index. Only MovimentoDD.CodigoServicoId references this table.
            CreateTable(
                "dbo.CodigoServico",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodServico = c.String(nullable: false, maxLength: 4000),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Codigo is nullable and not indexed here. The migrations configuration's Seed locates
            // its row by Codigo with AddOrUpdate. MovimentoDD and MovimentoTC both reference this
            // table through nullable keys without cascade.
            CreateTable(
                "dbo.EstadoMovimento",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Codigo = c.String(maxLength: 4000),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // CodigoTipoMovimentoCobranca is capped at 4 characters and Descricao at 150.
            // MovimentoDD, Mandato.TipoMovimentoProximaCobrancaId and
            // LoteDD.TipoMovimentoCobranca_Id reference it, all nullable and without cascade.
            CreateTable(
                "dbo.TipoMovimentoCobranca",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoTipoMovimentoCobranca = c.String(nullable: false, maxLength: 4),
                        Descricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            // Has the same shape as TipoMovimentoCobranca. Mandato's required link here cascades,
            // so deleting a type removes every mandate of that type and, through Mandato's
            // cascades, their versions and movements. MandatoVersao's own link to this table has
            // no cascade.
            CreateTable(
                "dbo.TipoMovimentoMandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoTipoMovimentoMandato = c.String(nullable: false, maxLength: 4),
                        Descricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            // Login is required, capped at 20 characters and has no unique index. Password is
            // required and Salt nullable, both up to 256 characters. UtilizadorBanco and
            // PermissaoUtilizador rows cascade when a user is deleted. Mandato and MandatoVersao
            // hold nullable UtilizadorId links without cascade, so the database refuses to delete
            // a user they still reference.
            CreateTable(
                "dbo.Utilizador",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Sistema = c.Boolean(nullable: false),
                        Login = c.String(nullable: false, maxLength: 20),
                        Salt = c.String(maxLength: 256),
                        Password = c.String(nullable: false, maxLength: 256),
                        Nome = c.String(nullable: false, maxLength: 100),
                        DataLogin = c.DateTime(),
                        EmSessao = c.Boolean(nullable: false),
                        Activo = c.Boolean(nullable: false),
                        PasswordExpirada = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // CodigoPermissao is a smallint from c.Short, so codes must fit between -32768 and
            // 32767. Users reach permissions only through the PermissaoUtilizador link table.
            CreateTable(
                "dbo.Permissao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoPermissao = c.Short(nullable: false),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // OrigemAtualizacao and TipoAtualizacao have the same three required text columns,
            // including TipoFicheiro. Only Mandato has a foreign key to each of them; the same ids
            // in MandatoVersao are not checked.
            CreateTable(
                "dbo.OrigemAtualizacao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoOrigemAtualizacao = c.String(nullable: false, maxLength: 4000),
                        TipoFicheiro = c.String(nullable: false, maxLength: 4000),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Chave is a non-null boolean next to the required code and description.
            // Mandato.SituacaoAOSMandatoId references this table without cascade.
            CreateTable(
                "dbo.SituacaoAOSMandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Chave = c.Boolean(nullable: false),
                        CodigoSituacaoAOSMandato = c.String(nullable: false, maxLength: 4000),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Has the same columns as OrigemAtualizacao and is referenced from
            // Mandato.TipoAtualizacaoId without cascade.
            CreateTable(
                "dbo.TipoAtualizacao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoTipoAtualizacao = c.String(nullable: false, maxLength: 4000),
                        TipoFicheiro = c.String(nullable: false, maxLength: 4000),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // MovimentoTCPaiId references this same table, linking one movement to another. It is
            // nullable and has no cascade, so a row that other rows point to cannot be deleted
            // before they are. BeneficiarioId and CategoriaMotivoCobrancaId are required and
            // cascade; LoteTCId, MoedaId, EstadoMovimentoId and CodigoRetornoId are optional.
            // Unlike MovimentoDD, each row here carries a required category.
            CreateTable(
                "dbo.MovimentoTC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BeneficiarioId = c.Int(nullable: false),
                        LoteTCId = c.Int(),
                        ServicoUrgencia = c.Boolean(nullable: false),
                        CategoriaMotivoCobrancaId = c.Int(nullable: false),
                        MoedaId = c.Int(),
                        Montante = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DataLancamento = c.DateTime(),
                        DataLiquidacao = c.DateTime(),
                        DataUltimoRetorno = c.DateTime(),
                        ReferenciaMovimento = c.String(maxLength: 35),
                        ReferenciaUtilizador = c.String(nullable: false, maxLength: 35),
                        InfAdicional = c.String(maxLength: 140),
                        MovimentoTCPaiId = c.Int(),
                        EstadoMovimentoId = c.Int(),
                        CodigoRetornoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Beneficiario", t => t.BeneficiarioId, cascadeDelete: true)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobrancaId, cascadeDelete: true)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.EstadoMovimento", t => t.EstadoMovimentoId)
                .ForeignKey("dbo.LoteTC", t => t.LoteTCId)
                .ForeignKey("dbo.Moeda", t => t.MoedaId)
                .ForeignKey("dbo.MovimentoTC", t => t.MovimentoTCPaiId)
                .Index(t => t.BeneficiarioId)
                .Index(t => t.LoteTCId)
                .Index(t => t.CategoriaMotivoCobrancaId)
                .Index(t => t.MoedaId)
                .Index(t => t.MovimentoTCPaiId)
                .Index(t => t.EstadoMovimentoId)
                .Index(t => t.CodigoRetornoId);
            
            // Each row needs a Pais and an Ordenante, and both cascade. A Pais deletion therefore
            // reaches beneficiaries directly and also through Banco and Ordenante. Referencia and
            // BICBanco are required, and IBAN and IBANaLaCard are capped at 34 like the other IBAN
            // columns. The three Montante columns are nullable decimal(18,2), and aLaCard is a
            // required boolean.
            CreateTable(
                "dbo.Beneficiario",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        PaisId = c.Int(nullable: false),
                        OrdenanteId = c.Int(nullable: false),
                        Nome = c.String(nullable: false, maxLength: 70),
                        Referencia = c.String(nullable: false, maxLength: 4000),
                        IBAN = c.String(maxLength: 34),
                        Conta = c.String(maxLength: 4000),
                        MoedaId = c.Int(),
                        BICBanco = c.String(nullable: false, maxLength: 11),
                        Morada1 = c.String(maxLength: 4000),
                        Morada2 = c.String(maxLength: 4000),
                        Categoria1Id = c.Int(),
                        Categoria2Id = c.Int(),
                        NIF = c.String(maxLength: 4000),
                        Telefone = c.String(maxLength: 4000),
                        Fax = c.String(maxLength: 4000),
                        eMail = c.String(maxLength: 4000),
                        Notas = c.String(maxLength: 4000),
                        MontanteTransferencia = c.Decimal(precision: 18, scale: 2),
                        MontanteVencimento = c.Decimal(precision: 18, scale: 2),
                        aLaCard = c.Boolean(nullable: false),
                        IBANaLaCard = c.String(maxLength: 34),
                        MontanteaLaCard = c.Decimal(precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Categoria1TC", t => t.Categoria1Id)
                .ForeignKey("dbo.Categoria2TC", t => t.Categoria2Id)
                .ForeignKey("dbo.Moeda", t => t.MoedaId)
                .ForeignKey("dbo.Ordenante", t => t.OrdenanteId, cascadeDelete: true)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: true)
                .Index(t => t.PaisId)
                .Index(t => t.OrdenanteId)
                .Index(t => t.MoedaId)
                .Index(t => t.Categoria1Id)
                .Index(t => t.Categoria2Id);
            
            // Categoria1TC caps Descricao at 150, unlike the 4000 of the DD category tables.
            // Beneficiario.Categoria1Id references it through a nullable key without cascade.
            CreateTable(
                "dbo.Categoria1TC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Descricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            // Has the same shape as Categoria1TC with an independent id space.
            // Beneficiario.Categoria2Id references it, nullable and without cascade.
            CreateTable(
                "dbo.Categoria2TC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Descricao = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            // IDDV allows at most 3 characters and LDDV at most 32, and both are nullable.
            // Ordenante requires a Moeda and cascades from it; Beneficiario, MovimentoTC and
            // LoteTC link here optionally without cascade.
            CreateTable(
                "dbo.Moeda",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        IDDV = c.String(maxLength: 3),
                        LDDV = c.String(maxLength: 32),
                    })
                .PrimaryKey(t => t.Id);
            
            // Requires a Banco and a Moeda, both cascading, while PaisId is optional and does not
            // cascade. Morada1 is required and Morada2 optional. PorOmissao is a plain boolean
            // with no constraint on how many rows set it. Beneficiario and FicheiroTC cascade from
            // this table.
            CreateTable(
                "dbo.Ordenante",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        BancoId = c.Int(nullable: false),
                        IBANCliente = c.String(nullable: false, maxLength: 34),
                        MoedaId = c.Int(nullable: false),
                        BICBanco = c.String(nullable: false, maxLength: 11),
                        Nome = c.String(nullable: false, maxLength: 70),
                        Morada1 = c.String(nullable: false, maxLength: 4000),
                        Morada2 = c.String(maxLength: 4000),
                        PorOmissao = c.Boolean(nullable: false),
                        PaisId = c.Int(),
                        ContaDespesa = c.String(maxLength: 4000),
                        NIF = c.String(maxLength: 4000),
                        Telefone = c.String(maxLength: 4000),
                        Fax = c.String(maxLength: 4000),
                        eMail = c.String(maxLength: 4000),
                        Notas = c.String(maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Banco", t => t.BancoId, cascadeDelete: true)
                .ForeignKey("dbo.Moeda", t => t.MoedaId, cascadeDelete: true)
                .ForeignKey("dbo.Pais", t => t.PaisId)
                .Index(t => t.BancoId)
                .Index(t => t.MoedaId)
                .Index(t => t.PaisId);
            
            // The key column is spelled OrdenanteID, ending in a capital D. It is required and
            // cascades from Ordenante. LoteTC.FicheiroTCId has no cascade, so that delete is
            // refused while any LoteTC row points at one of the files. ReferenciaFicheiro is
            // nullable here, though FicheiroDD requires its own.
            CreateTable(
                "dbo.FicheiroTC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        InfoSalarios = c.Boolean(nullable: false),
                        OrdenanteID = c.Int(nullable: false),
                        Gerado = c.Boolean(nullable: false),
                        DataCriacao = c.DateTime(nullable: false),
                        DataEnvio = c.DateTime(),
                        ReferenciaFicheiro = c.String(maxLength: 35),
                        ReferenciaCredor = c.String(nullable: false, maxLength: 35),
                        CodigoRetornoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.Ordenante", t => t.OrdenanteID, cascadeDelete: true)
                .Index(t => t.OrdenanteID)
                .Index(t => t.CodigoRetornoId);
            
            // FicheiroTCId is nullable, so a LoteTC row can exist outside a file, and Urgente is a
            // required boolean. The category and currency columns are named CategoriaMovimento_Id
            // and Moeda_Id, with underscores, and both are optional without cascade.
            CreateTable(
                "dbo.LoteTC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        FicheiroTCId = c.Int(),
                        NumeroLote = c.Int(nullable: false),
                        CodigoRetornoId = c.Int(),
                        ReferenciaLote = c.String(nullable: false, maxLength: 35),
                        Urgente = c.Boolean(nullable: false),
                        DataLancamento = c.DateTime(),
                        CategoriaMovimento_Id = c.Int(),
                        Moeda_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMovimento_Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.FicheiroTC", t => t.FicheiroTCId)
                .ForeignKey("dbo.Moeda", t => t.Moeda_Id)
                .Index(t => t.FicheiroTCId)
                .Index(t => t.CodigoRetornoId)
                .Index(t => t.CategoriaMovimento_Id)
                .Index(t => t.Moeda_Id);
            
            // Codigo is required and capped at 2 characters. RegExIBAN is nullable and allows up
            // to 512 characters. ValidaNIB, ComSEPA and ComRegulamento are required booleans.
            // Banco, Beneficiario and Swift require a Pais and cascade from it; Ordenante's link
            // is optional and does not cascade.
            CreateTable(
                "dbo.Pais",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Codigo = c.String(nullable: false, maxLength: 2),
                        Descricao = c.String(nullable: false, maxLength: 150),
                        RegExIBAN = c.String(maxLength: 512),
                        ValidaNIB = c.Boolean(nullable: false),
                        ComSEPA = c.Boolean(nullable: false),
                        ComRegulamento = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // CodigoRetornoEmpresaId is a required int with no foreign key, so the database does
            // not tie it to CodigoRetorno or to any other table. EntidadeCredoraId is optional
            // without cascade.
            CreateTable(
                "dbo.FicheiroRetorno",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoRetornoEmpresaId = c.Int(nullable: false),
                        EntidadeCredoraId = c.Int(),
                        ReferenciaFicheiro = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EntidadeCredora", t => t.EntidadeCredoraId)
                .Index(t => t.EntidadeCredoraId);
            
            // CodigoTipoServico is capped at 3 characters, and the other two text columns are
            // required. EntidadeCredora requires a TipoServico and cascades from it.
            CreateTable(
                "dbo.TipoServico",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoTipoServico = c.String(nullable: false, maxLength: 3),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                        IdentificacaoAplicacao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // Has no identity column. The key is the pair (CodigoFicheiro,
            // EntidadeBeneficiarioId), so at most one row exists per pair and inserting a second
            // row with the same pair fails. Sequencia is a bigint. EntidadeBeneficiarioId has no
            // foreign key.
            CreateTable(
                "dbo.FicheiroControlo",
                c => new
                    {
                        CodigoFicheiro = c.String(nullable: false, maxLength: 15),
                        EntidadeBeneficiarioId = c.Int(nullable: false),
                        Sequencia = c.Long(nullable: false),
                        DataRecepcao = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => new { t.CodigoFicheiro, t.EntidadeBeneficiarioId });
            
            // CodigoIso is capped at 10 characters and is not unique. No foreign key in this
            // schema references Lingua.
            CreateTable(
                "dbo.Lingua",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoIso = c.String(nullable: false, maxLength: 10),
                        Descricao = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.Id);
            
            // The key is IdLoginAudit, not Id. Login is text with the same 20-character cap as
            // Utilizador.Login but no foreign key, so audit rows stay when a user is deleted.
            // DataLogout and LogoutForcado are nullable, so a row can be written at login and
            // completed later.
            CreateTable(
                "dbo.LoginAudit",
                c => new
                    {
                        IdLoginAudit = c.Int(nullable: false, identity: true),
                        Login = c.String(nullable: false, maxLength: 20),
                        DataLogin = c.DateTime(),
                        DataLogout = c.DateTime(),
                        LogoutForcado = c.Boolean(),
                        VersaoFrontEnd = c.String(maxLength: 20),
                    })
                .PrimaryKey(t => t.IdLoginAudit);
                        
            // Requires a Pais and cascades from it, and BIC is capped at 11 like the other BIC
            // columns. The SwiftBic view created at the end of this method selects PaisId,
            // CodigoBanco and BIC from this table, so renaming or dropping those columns breaks
            // the view.
            CreateTable(
                "dbo.Swift",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CodigoBanco = c.String(nullable: false, maxLength: 4000),
                        Nome = c.String(nullable: false, maxLength: 4000),
                        BIC = c.String(nullable: false, maxLength: 11),
                        PaisId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: true)
                .Index(t => t.PaisId);
            
            // The key is IdTraducao. CultureIso is capped at 10 characters, and Chave and Valor at
            // 4000. No unique index covers CultureIso with Chave, so the database accepts two rows
            // for the same key and culture.
            CreateTable(
                "dbo.Traducao",
                c => new
                    {
                        IdTraducao = c.Int(nullable: false, identity: true),
                        CultureIso = c.String(nullable: false, maxLength: 10),
                        Chave = c.String(nullable: false, maxLength: 4000),
                        Valor = c.String(nullable: false, maxLength: 4000),
                    })
                .PrimaryKey(t => t.IdTraducao);
            
            // Links Utilizador and Banco. The composite key stops the same pair being stored
            // twice. Both foreign keys cascade, so deleting a user or a bank removes only its link
            // rows here.
            CreateTable(
                "dbo.UtilizadorBanco",
                c => new
                    {
                        Utilizador_Id = c.Int(nullable: false),
                        Banco_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Utilizador_Id, t.Banco_Id })
                .ForeignKey("dbo.Utilizador", t => t.Utilizador_Id, cascadeDelete: true)
                .ForeignKey("dbo.Banco", t => t.Banco_Id, cascadeDelete: true)
                .Index(t => t.Utilizador_Id)
                .Index(t => t.Banco_Id);
            
            // Links Utilizador and Permissao in the same way as UtilizadorBanco: one row per pair,
            // with both keys cascading. After this table the method creates the SwiftBic view
            // through raw Sql, outside the CreateTable operations.
            CreateTable(
                "dbo.PermissaoUtilizador",
                c => new
                    {
                        Utilizador_Id = c.Int(nullable: false),
                        Permissao_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Utilizador_Id, t.Permissao_Id })
                .ForeignKey("dbo.Utilizador", t => t.Utilizador_Id, cascadeDelete: true)
                .ForeignKey("dbo.Permissao", t => t.Permissao_Id, cascadeDelete: true)
                .Index(t => t.Utilizador_Id)
                .Index(t => t.Permissao_Id);

            // SwiftBic (SyvelinDb.SwiftBicEFPE) reads the BICs of the Swift table.
            Sql("CREATE VIEW [SwiftBic] AS SELECT [PaisId], [CodigoBanco], [BIC] FROM [Swift]");
        }
    }
}

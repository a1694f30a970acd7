/*
 * Builds the database's initial schema: each CreateTable call declares one table's columns and
 * primary key, and may chain foreign keys and indexes onto it. These calls only record operations
 * on this DbMigration instance; the migrations runtime turns the recorded list into SQL when the
 * migration is applied. Every primary-key column is declared with identity off, so the database
 * never generates ids and each insert must supply its own. Each foreign-key column declared here
 * also gets its own index. Three tables use composite keys made of a pair of ids.
 */
namespace Syvelin.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class InitDb : DbMigration
    {
        /// <summary>
        /// Private, so it runs only when another member of InitDb calls it. Each statement adds one
        /// create-table operation in the order written, and the chained ForeignKey and Index calls
        /// are recorded against the table they follow.
        /// </summary>
        private void TableCreation()
        {
            // The key column is IdTraducao rather than Id, and it is caller-assigned. Lingua,
            // Chave and Valor have no maxLength and are nullable. No unique index covers Lingua
            // and Chave together, so the database accepts two rows with the same pair.
            CreateTable(
                "dbo.Traducao",
                c => new
                    {
                        IdTraducao = c.Int(nullable: false, identity: false),
                        Lingua = c.String(),
                        Chave = c.String(),
                        Valor = c.String(),
                    })
                .PrimaryKey(t => t.IdTraducao);
            
            // All four columns are required. IdUtilizador has no foreign key declared on this
            // table, so the database accepts an id that matches no Utilizador row, and deleting a
            // user does not touch these rows.
            CreateTable(
                "dbo.LoginAudit",
                c => new
                    {
                        IdLoginAudit = c.Int(nullable: false, identity: false),
                        IdUtilizador = c.Int(nullable: false),
                        SessionId = c.Int(nullable: false),
                        DataHora = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdLoginAudit);
            
            // A lookup table with a caller-assigned Id and two optional, unbounded text columns.
            // No CreateTable in this method declares a foreign key to it.
            CreateTable(
                "dbo.Lingua",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                        Nome = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // With cascadeDelete off, deleting a Pais row that any Banco still references fails
            // with a constraint error instead of also removing the banks. BancoId and MoedaId are
            // required integers, but this table declares no foreign key on them, unlike Ordenante.
            // Both date columns are non-null, so every insert must supply UltimaConsulta and
            // UltimaReplicacao.
            CreateTable(
                "dbo.Banco",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(nullable: false),
                        PaisId = c.Int(nullable: false),
                        Morada = c.String(nullable: false, maxLength: 100),
                        CodPostal = c.String(nullable: false, maxLength: 100),
                        BancoId = c.Int(nullable: false),
                        MoedaId = c.Int(nullable: false),
                        Contacto = c.String(nullable: false, maxLength: 100),
                        UltimaConsulta = c.DateTime(nullable: false),
                        UltimaReplicacao = c.DateTime(nullable: false),
                        CodigoIdentificacao = c.String(maxLength: 15),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: false)
                .Index(t => t.PaisId);
            
            // Four tables point here through PaisId: Banco, Ordenante, Beneficiario and Swift, all
            // without cascade. The maxLength values cap the size only. For example, a
            // three-character ISO2 is rejected, while a one-character ISO2 is stored as given.
            CreateTable(
                "dbo.Pais",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(nullable: false),
                        ISO2 = c.String(nullable: false, maxLength: 2),
                        ISO3 = c.String(nullable: false, maxLength: 3),
                        ISOOCDE = c.String(nullable: false, maxLength: 2),
                        Codigo = c.Int(nullable: false),
                        CodigoIdentificacao = c.String(maxLength: 15),
                    })
                .PrimaryKey(t => t.Id);
            
            // Its three required foreign keys mean the Banco, Moeda and Pais rows must exist
            // before an Ordenante can be inserted. Those rows then cannot be deleted while this
            // row refers to them. Cnpj is capped at 9 characters. Beneficiario and FicheiroTC
            // point back to this table.
            CreateTable(
                "dbo.Ordenante",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        NomeEntidadeOupe = c.String(nullable: false),
                        Cnpj = c.String(nullable: false, maxLength: 9),
                        Morada = c.String(nullable: false, maxLength: 100),
                        CodPostal = c.String(nullable: false, maxLength: 100),
                        BancoId = c.Int(nullable: false),
                        MoedaId = c.Int(nullable: false),
                        Contacto = c.String(nullable: false, maxLength: 100),
                        EntidadeCredora = c.String(),
                        PaisId = c.Int(nullable: false),
                        PercentagemTaxa = c.Double(nullable: false),
                        CodigoIdentificacao = c.String(maxLength: 15),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Banco", t => t.BancoId, cascadeDelete: false)
                .ForeignKey("dbo.Moeda", t => t.MoedaId, cascadeDelete: false)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: false)
                .Index(t => t.BancoId)
                .Index(t => t.MoedaId)
                .Index(t => t.PaisId);
            
            // Every Moeda column is required. The table is referenced by Ordenante and MovimentoTC
            // through required columns, and by Beneficiario and LoteTC through nullable ones.
            CreateTable(
                "dbo.Moeda",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(nullable: false, maxLength: 100),
                        MinValorCobrar = c.Double(nullable: false),
                        Codigo = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // OrdenanteId is the only required link, so every row belongs to exactly one
            // Ordenante, and that Ordenante cannot be deleted while the row exists. MoedaId, both
            // category ids and PaisId are nullable, so a NULL there simply means no related row.
            // The constraint is checked only when a value is present.
            CreateTable(
                "dbo.Beneficiario",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        NomeEntidade = c.String(nullable: false),
                        CNPJorCIC = c.String(nullable: false, maxLength: 9),
                        Morada = c.String(nullable: false, maxLength: 100),
                        CodPostal = c.String(nullable: false, maxLength: 100),
                        CodigoIdentificacao = c.String(maxLength: 15),
                        Contacto = c.String(nullable: false, maxLength: 100),
                        MoedaId = c.Int(),
                        IBAN = c.String(maxLength: 21),
                        BIC = c.String(maxLength: 11),
                        Curador = c.String(),
                        Categoria1Id = c.Int(),
                        Categoria2Id = c.Int(),
                        TipoIdentificacao = c.String(),
                        Email = c.String(),
                        PaisId = c.Int(),
                        OrdenanteId = c.Int(nullable: false),
                        NumeroBeneficiario = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Moeda", t => t.MoedaId, cascadeDelete: false)
                .ForeignKey("dbo.Categoria1TC", t => t.Categoria1Id, cascadeDelete: false)
                .ForeignKey("dbo.Categoria2TC", t => t.Categoria2Id, cascadeDelete: false)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: false)
                .ForeignKey("dbo.Ordenante", t => t.OrdenanteId, cascadeDelete: false)
                .Index(t => t.MoedaId)
                .Index(t => t.Categoria1Id)
                .Index(t => t.Categoria2Id)
                .Index(t => t.PaisId)
                .Index(t => t.OrdenanteId);
            
            CreateTable(
                "dbo.Categoria1TC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Same shape as Categoria1TC. It is referenced only by the nullable
            // Beneficiario.Categoria2Id.
            CreateTable(
                "dbo.Categoria2TC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // MovimentoTCPaiId points back into this same table, so movements can form a
            // parent-child tree, with NULL marking a top-level row. Cascade is off: the ForeignKey
            // calls without the argument keep the library default of false. A parent that still
            // has children therefore cannot be deleted until those children are removed or their
            // MovimentoTCPaiId is cleared. BeneficiarioId, EstadoMovimentoId and MoedaId are
            // required. The explicit false on each Index leaves it non-unique, like the bare Index
            // calls elsewhere.
            CreateTable(
                "dbo.MovimentoTC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        MovimentoTCPaiId = c.Int(),
                        CodigoRetornoId = c.Int(),
                        Saldo = c.Double(nullable: false),
                        Valor = c.Double(nullable: false),
                        NumMovimento = c.Int(nullable: false),
                        Estado = c.Boolean(nullable: false),
                        LoteTCId = c.Int(),
                        NumeroMensagemTrailer = c.Int(nullable: false),
                        NumeroMensagemHeader = c.Int(nullable: false),
                        ReferenciaTCNoOrdenante = c.String(),
                        BeneficiarioId = c.Int(nullable: false),
                        EstadoMovimentoId = c.Int(nullable: false),
                        CategoriaMotivoCobrancaId = c.Int(),
                        RazaoRejeicao = c.String(),
                        MoedaId = c.Int(nullable: false),
                        RejeitadoTC = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.MovimentoTC", t => t.MovimentoTCPaiId)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.LoteTC", t => t.LoteTCId)
                .ForeignKey("dbo.Beneficiario", t => t.BeneficiarioId, cascadeDelete: false)
                .ForeignKey("dbo.EstadoMovimento", t => t.EstadoMovimentoId, cascadeDelete: false)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobrancaId, cascadeDelete: false)
                .ForeignKey("dbo.Moeda", t => t.MoedaId, cascadeDelete: false)
                .Index(t => t.MovimentoTCPaiId, false)
                .Index(t => t.CodigoRetornoId, false)
                .Index(t => t.LoteTCId, false)
                .Index(t => t.BeneficiarioId, false)
                .Index(t => t.EstadoMovimentoId, false)
                .Index(t => t.CategoriaMotivoCobrancaId, false)
                .Index(t => t.MoedaId, false);
            
            // Six tables reference this one through nullable columns: MovimentoTC, LoteDD,
            // MovimentoDD, FicheiroDD, LoteTC and FicheiroTC. A row here cannot be deleted while
            // any of them still points to it. FicheiroId is required, but no foreign key is
            // declared on it in this table.
            CreateTable(
                "dbo.CodigoRetorno",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Codigo = c.Int(nullable: false),
                        Descricao = c.String(),
                        FicheiroId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // FicheiroId is required and points to FicheiroDD without cascade, so each LoteDD
            // belongs to one file, and that file cannot be deleted while it still has lots. The
            // other three links are nullable and may be left empty.
            CreateTable(
                "dbo.LoteDD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        CodigoRetornoId = c.Int(),
                        TipoMovimentoCobranca_Id = c.Int(),
                        CategoriaMotivoCobranca_Id = c.Int(),
                        Valor = c.Double(nullable: false),
                        FicheiroId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.TipoMovimentoCobranca", t => t.TipoMovimentoCobranca_Id)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobranca_Id)
                .ForeignKey("dbo.FicheiroDD", t => t.FicheiroId, cascadeDelete: false)
                .Index(t => t.CodigoRetornoId, false)
                .Index(t => t.TipoMovimentoCobranca_Id, false)
                .Index(t => t.CategoriaMotivoCobranca_Id, false)
                .Index(t => t.FicheiroId, false);
            
            // Referenced by LoteDD and MovimentoDD, and by Mandato through
            // TipoMovimentoProximaCobrancaId, all nullable. NomeCategoria is required and capped
            // at 100 characters.
            CreateTable(
                "dbo.TipoMovimentoCobranca",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        NomeCategoria = c.String(nullable: false, maxLength: 100),
                        CodigoMovimento = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // EstadoMovimentoId is the only required foreign key. The lot, the mandate, the
            // mandate version and the other lookups are optional links. The required text columns
            // forbid only NULL, so an empty string passes. A 41-character
            // ReferenciaMandatoBancoOrdenante exceeds its 40-character limit and is rejected.
            // PaisId and MoedaId carry values but declare no foreign key here.
            CreateTable(
                "dbo.MovimentoDD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        IdMandato = c.Int(nullable: false),
                        CodigoRetornoId = c.Int(),
                        ReferenciaMandatoBancoOrdenante = c.String(nullable: false, maxLength: 40),
                        CodigoServicoId = c.Int(),
                        EstadoMovimentoId = c.Int(nullable: false),
                        MensagemDevolucao = c.String(),
                        ReferenciaMovimentoDDBancoOrdenante = c.String(nullable: false, maxLength: 40),
                        CodigoIdentificadorMensagemDD = c.Int(nullable: false),
                        NomeIdentificativoDD = c.String(nullable: false, maxLength: 40),
                        CodigoIdentificacaoSystDD = c.Int(nullable: false),
                        LoteId = c.Int(),
                        Data = c.DateTime(nullable: false),
                        Valor = c.Double(nullable: false),
                        ManterMovimento = c.Boolean(nullable: false),
                        NumeroSequencia = c.Int(nullable: false),
                        TipoMovimentoCobrancaId = c.Int(),
                        IBAN = c.String(nullable: false, maxLength: 21),
                        BIC = c.String(nullable: false, maxLength: 11),
                        TipoContrato = c.String(nullable: false, maxLength: 50),
                        Emissao = c.DateTime(nullable: false),
                        Devolvido = c.Boolean(nullable: false),
                        NomeBeneficiario = c.String(nullable: false),
                        PaisId = c.Int(),
                        MoedaId = c.Int(),
                        EntidadeReferenciaUltimaCobranca = c.String(maxLength: 15),
                        MandatoId = c.Int(),
                        MandatoVersaoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.CodigoServico", t => t.CodigoServicoId)
                .ForeignKey("dbo.EstadoMovimento", t => t.EstadoMovimentoId, cascadeDelete: false)
                .ForeignKey("dbo.LoteDD", t => t.LoteId)
                .ForeignKey("dbo.Mandato", t => t.MandatoId)
                .ForeignKey("dbo.MandatoVersao", t => t.MandatoVersaoId)
                .ForeignKey("dbo.TipoMovimentoCobranca", t => t.TipoMovimentoCobrancaId)
                .Index(t => t.CodigoRetornoId, false)
                .Index(t => t.CodigoServicoId, false)
                .Index(t => t.EstadoMovimentoId, false)
                .Index(t => t.LoteId, false)
                .Index(t => t.MandatoId, false)
                .Index(t => t.MandatoVersaoId, false)
                .Index(t => t.TipoMovimentoCobrancaId, false);
            
            CreateTable(
                "dbo.CodigoServico",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(),
                        Codigo = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both MovimentoTC and MovimentoDD require an EstadoMovimentoId, so the matching rows
            // here must exist before any movement is inserted. They cannot be deleted while a
            // movement uses them.
            CreateTable(
                "dbo.EstadoMovimento",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Mandato and MandatoVersao point at each other: UltimoMandatoVersaoId (nullable)
            // leads to a version, and MandatoVersao.MandatoId (required) leads back. A working
            // insert order is: insert the Mandato with UltimoMandatoVersaoId NULL, then insert the
            // version with its MandatoId, then update the pointer. Deletion runs the other way:
            // clear the pointer, delete the versions, then delete the mandate.
            // CategoriaMotivoCobrancaId, EntidadeCredoraId and TipoMovimentoMandatoId are the
            // required links; the other nine foreign keys are optional.
            CreateTable(
                "dbo.Mandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        IdentificadorUnico = c.String(nullable: false),
                        Cnpj = c.String(nullable: false, maxLength: 14),
                        Cpf = c.String(nullable: false, maxLength: 11),
                        CodigoServicoId = c.Int(),
                        TipoMovimentoCobrancaId = c.Int(),
                        IBAN = c.String(nullable: false, maxLength: 21),
                        BIC = c.String(nullable: false, maxLength: 11),
                        TipoContrato = c.String(nullable: false, maxLength: 50),
                        DataAssinatura = c.DateTime(nullable: false),
                        NomeBeneficiario = c.String(nullable: false, maxLength: 50),
                        PaisId = c.Int(nullable: false),
                        MoedaId = c.Int(nullable: false),
                        EntidadeReferenciaUltimaCobranca = c.String(maxLength: 15),
                        CategoriaMovimentoId = c.Int(nullable: false),
                        DataUltimaCobranca = c.DateTime(nullable: false),
                        DataProximaCobranca = c.DateTime(nullable: false),
                        DataCriacaoMandato = c.DateTime(nullable: false),
                        NumeroMandato = c.String(),
                        EntidadeCredoraId = c.Int(nullable: false),
                        EstadoMandatoId = c.Int(),
                        GUID = c.String(),
                        DataAprovacao = c.DateTime(nullable: false),
                        TotalNumeroCobrancas = c.Int(),
                        TotalValorCobrancas = c.Double(),
                        NumeroCobrancas = c.Int(),
                        ValorCobrancas = c.Double(),
                        UltimoMandatoVersaoId = c.Int(),
                        OrigemAtualizacaoId = c.Int(),
                        SituacaoAOSMandatoId = c.Int(),
                        DataCancelamento = c.DateTime(),
                        Ativo = c.Boolean(nullable: false),
                        TipoAtualizacaoId = c.Int(),
                        TipoMovimentoMandatoId = c.Int(nullable: false),
                        DataPrimeiraCobranca = c.DateTime(),
                        FicheiroId = c.Int(),
                        UtilizadorId = c.Int(),
                        TipoMovimentoProximaCobrancaId = c.Int(),
                        Categoria1Id = c.Int(),
                        Categoria2Id = c.Int(),
                        CategoriaMotivoCobrancaId = c.Int(nullable: false),
                        EntidadeCredora_Id = c.Int(nullable: false),
                        EstadoMandato_Id = c.Int(),
                        OrigemAtualizacao_Id = c.Int(),
                        SituacaoAOSMandato_Id = c.Int(),
                        TipoAtualizacao_Id = c.Int(),
                        TipoMovimentoMandato_Id = c.Int(),
                        Utilizador_Id = c.Int(),
                        Mandato_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TipoMovimentoCobranca", t => t.TipoMovimentoProximaCobrancaId)
                .ForeignKey("dbo.Categoria1DD", t => t.Categoria1Id)
                    .ForeignKey("dbo.Categoria2DD", t => t.Categoria2Id)
                    .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobrancaId)
                .ForeignKey("dbo.EntidadeCredora", t => t.EntidadeCredoraId)
                .ForeignKey("dbo.EstadoMandato", t => t.EstadoMandatoId)
                .ForeignKey("dbo.MandatoVersao", t => t.UltimoMandatoVersaoId)
                .ForeignKey("dbo.OrigemAtualizacao", t => t.OrigemAtualizacaoId)
                .ForeignKey("dbo.SituacaoAOSMandato", t => t.SituacaoAOSMandatoId)
                .ForeignKey("dbo.TipoAtualizacao", t => t.TipoAtualizacaoId)
                .ForeignKey("dbo.TipoMovimentoMandato", t => t.TipoMovimentoMandatoId)
                .ForeignKey("dbo.Utilizador", t => t.UtilizadorId)
                .Index(t => t.TipoMovimentoProximaCobrancaId)
                .Index(t => t.Categoria1Id)
                .Index(t => t.Categoria2Id)
                .Index(t => t.CategoriaMotivoCobrancaId)
                .Index(t => t.EntidadeCredoraId)
                .Index(t => t.EstadoMandatoId)
                .Index(t => t.UltimoMandatoVersaoId)
                .Index(t => t.OrigemAtualizacaoId)
                .Index(t => t.SituacaoAOSMandatoId)
                .Index(t => t.TipoAtualizacaoId)
                .Index(t => t.TipoMovimentoMandatoId)
                .Index(t => t.UtilizadorId);
            
            CreateTable(
                "dbo.Categoria1DD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Same shape as Categoria1DD. It is referenced only by the nullable
            // Mandato.Categoria2Id.
            CreateTable(
                "dbo.Categoria2DD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Mandato and MandatoVersao require a row here through CategoriaMotivoCobrancaId.
            // MovimentoTC, LoteDD and LoteTC link to it optionally. A row used by any mandate or
            // version cannot be deleted.
            CreateTable(
                "dbo.CategoriaMovimento",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        NomeCategoria = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.Id);
            
            // BancoId is required and linked to Banco, so a bank cannot be deleted while an
            // EntidadeCredora refers to it. TipoServicoId is optional. Mandato, FicheiroDD and
            // FicheiroRetorno each require an EntidadeCredora. Its Contacto is capped at 50
            // characters, while Banco, Ordenante and Beneficiario allow 100.
            CreateTable(
                "dbo.EntidadeCredora",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Identificacao = c.String(nullable: false),
                        NomeEntidade = c.String(nullable: false),
                        CnpjOrCic = c.String(nullable: false, maxLength: 10),
                        Morada = c.String(nullable: false, maxLength: 100),
                        CodPostal = c.String(nullable: false, maxLength: 100),
                        CodigoIdentificacao = c.String(maxLength: 15),
                        BancoId = c.Int(nullable: false),
                        MoedaId = c.Int(nullable: false),
                        Contacto = c.String(nullable: false, maxLength: 50),
                        IBAN = c.String(nullable: false, maxLength: 21),
                        BIC = c.String(nullable: false, maxLength: 11),
                        TipoServicoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Banco", t => t.BancoId)
                .ForeignKey("dbo.TipoServico", t => t.TipoServicoId)
                .Index(t => t.BancoId)
                .Index(t => t.TipoServicoId);
            
            // The only column is the key, so a row holds nothing but its id. The foreign key from
            // EntidadeCredora.TipoServicoId checks only that this id exists.
            CreateTable(
                "dbo.TipoServico",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // EntidadeCredoraId is required and linked; CodigoRetornoId is optional. The remaining
            // id columns, such as IdUtilizador, ModeloFicheiroId and TipoFicheiroId, are plain
            // integers with no constraint here. LoteDD requires a row in this table.
            CreateTable(
                "dbo.FicheiroDD",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        NomeFicheiro = c.String(nullable: false),
                        DataCriacao = c.DateTime(nullable: false),
                        VersaoSepa = c.Int(nullable: false),
                        NumeroMovimentos = c.Int(nullable: false),
                        CodigoRetornoId = c.Int(),
                        EntidadeCredoraId = c.Int(nullable: false),
                        CmNoBanco = c.String(nullable: false),
                        Valor = c.Double(nullable: false),
                        ValorMovimentosPortaria = c.Double(nullable: false),
                        EntidadeOrdenante_Id = c.Int(),
                        LocalizacaoFicheiro = c.String(nullable: false),
                        GereMandato = c.Boolean(nullable: false),
                        VersaoSepaServico = c.String(),
                        IdUtilizador = c.Int(),
                        ModeloFicheiroId = c.Int(),
                        TipoFicheiroId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .ForeignKey("dbo.EntidadeCredora", t => t.EntidadeCredoraId)
                .Index(t => t.CodigoRetornoId, false)
                .Index(t => t.EntidadeCredoraId, false);
            
            // Only EntidadeCredoraId is linked. ModeloFiheiroId and TipoFicheiroId are required
            // integers that the database does not check against any table.
            CreateTable(
                "dbo.FicheiroRetorno",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        EntidadeCredoraId = c.Int(nullable: false),
                        ModeloFiheiroId = c.Int(nullable: false),
                        TipoFicheiroId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EntidadeCredora", t => t.EntidadeCredoraId)
                .Index(t => t.EntidadeCredoraId, false);
            
            // Referenced by the nullable Mandato.EstadoMandatoId. Estado is a required integer
            // alongside the optional Nome.
            CreateTable(
                "dbo.EstadoMandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(),
                        Estado = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Repeats Mandato's columns, except that Mandato_Id is replaced by a required
            // MandatoId, and it declares only four foreign keys. Each version therefore belongs to
            // exactly one mandate, and deleting a mandate that still has versions fails. The other
            // id columns, such as PaisId or EstadoMandatoId, are unchecked integers here.
            CreateTable(
                "dbo.MandatoVersao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        IdentificadorUnico = c.String(nullable: false),
                        Cnpj = c.String(nullable: false, maxLength: 14),
                        Cpf = c.String(nullable: false, maxLength: 11),
                        CodigoServicoId = c.Int(),
                        TipoMovimentoCobrancaId = c.Int(),
                        IBAN = c.String(nullable: false, maxLength: 21),
                        BIC = c.String(nullable: false, maxLength: 11),
                        TipoContrato = c.String(nullable: false, maxLength: 50),
                        DataAssinatura = c.DateTime(nullable: false),
                        NomeBeneficiario = c.String(nullable: false, maxLength: 50),
                        PaisId = c.Int(nullable: false),
                        MoedaId = c.Int(nullable: false),
                        EntidadeReferenciaUltimaCobranca = c.String(maxLength: 15),
                        CategoriaMovimentoId = c.Int(nullable: false),
                        DataUltimaCobranca = c.DateTime(nullable: false),
                        DataProximaCobranca = c.DateTime(nullable: false),
                        DataCriacaoMandato = c.DateTime(nullable: false),
                        NumeroMandato = c.String(),
                        EntidadeCredoraId = c.Int(nullable: false),
                        EstadoMandatoId = c.Int(),
                        GUID = c.String(),
                        DataAprovacao = c.DateTime(nullable: false),
                        TotalNumeroCobrancas = c.Int(),
                        TotalValorCobrancas = c.Double(),
                        NumeroCobrancas = c.Int(),
                        ValorCobrancas = c.Double(),
                        UltimoMandatoVersaoId = c.Int(),
                        OrigemAtualizacaoId = c.Int(),
                        SituacaoAOSMandatoId = c.Int(),
                        DataCancelamento = c.DateTime(),
                        Ativo = c.Boolean(nullable: false),
                        TipoAtualizacaoId = c.Int(),
                        TipoMovimentoMandatoId = c.Int(nullable: false),
                        DataPrimeiraCobranca = c.DateTime(),
                        FicheiroId = c.Int(),
                        UtilizadorId = c.Int(),
                        TipoMovimentoProximaCobrancaId = c.Int(),
                        Categoria1Id = c.Int(),
                        Categoria2Id = c.Int(),
                        CategoriaMotivoCobrancaId = c.Int(nullable: false),
                        EntidadeCredora_Id = c.Int(nullable: false),
                        EstadoMandato_Id = c.Int(),
                        OrigemAtualizacao_Id = c.Int(),
                        SituacaoAOSMandato_Id = c.Int(),
                        TipoAtualizacao_Id = c.Int(),
                        TipoMovimentoMandato_Id = c.Int(),
                        Utilizador_Id = c.Int(),
                        MandatoId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TipoMovimentoMandato", t => t.TipoMovimentoMandatoId)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMotivoCobrancaId)
                .ForeignKey("dbo.Utilizador", t => t.UtilizadorId)
                .ForeignKey("dbo.Mandato", t => t.MandatoId)
                .Index(t => t.TipoMovimentoMandatoId)
                .Index(t => t.CategoriaMotivoCobrancaId)
                .Index(t => t.UtilizadorId)
                .Index(t => t.MandatoId);
            
            // Both Mandato and MandatoVersao require a TipoMovimentoMandatoId, so the needed rows
            // here must exist before any mandate or version is inserted.
            CreateTable(
                "dbo.TipoMovimentoMandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(),
                        Estado = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            // Username and Email are required, but no unique index covers them, so duplicate
            // usernames are not stopped by the database. Password is capped at 50 characters.
            // E_Banco_Id, EntidadeCredora_Id and Ordenante_Id declare no foreign key. Links to
            // banks and permissions go through the UtilizadorBanco and PermissaoUtilizador tables.
            CreateTable(
                "dbo.Utilizador",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        IdTipo = c.Int(nullable: false),
                        IdEstado = c.Int(nullable: false),
                        Nome = c.String(nullable: false, maxLength: 100),
                        Password = c.String(nullable: false, maxLength: 50),
                        Username = c.String(nullable: false, maxLength: 50),
                        Email = c.String(nullable: false),
                        IdiomaId = c.Int(),
                        DataValidadePassword = c.DateTime(nullable: false),
                        NumeroEntrada = c.Int(nullable: false),
                        E_Banco_Id = c.Int(),
                        EntidadeCredora_Id = c.Int(),
                        Ordenante_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id);
            
            // Permissions reach users only through the PermissaoUtilizador table. A Permissao row
            // cannot be deleted while a link row names it.
            CreateTable(
                "dbo.Permissao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Descricao = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.OrigemAtualizacao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.SituacaoAOSMandato",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.TipoAtualizacao",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        Nome = c.String(),
                    })
                .PrimaryKey(t => t.Id);
            
            // FicheiroTCId is required and linked without cascade, so each lot belongs to one
            // FicheiroTC that cannot be deleted while the lot exists. The category, currency and
            // return-code links are optional. MovimentoTC points here through its nullable
            // LoteTCId.
            CreateTable(
                "dbo.LoteTC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        CategoriaMovimento_Id = c.Int(),
                        Moeda_Id = c.Int(),
                        NumeroMensagemTrailer = c.Int(nullable: false),
                        NumeroMensagemHeader = c.Int(nullable: false),
                        Valor = c.Double(nullable: false),
                        FicheiroTCId = c.Int(nullable: false),
                        CodigoRetornoId = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CategoriaMovimento", t => t.CategoriaMovimento_Id)
                .ForeignKey("dbo.Moeda", t => t.Moeda_Id)
                .ForeignKey("dbo.FicheiroTC", t => t.FicheiroTCId, cascadeDelete: false)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .Index(t => t.CategoriaMovimento_Id, false)
                .Index(t => t.Moeda_Id, false)
                .Index(t => t.FicheiroTCId, false)
                .Index(t => t.CodigoRetornoId, false);
            
            // OrdenanteID is nullable, so a file may have no Ordenante. When a value is set, it
            // must match an existing Ordenante row. Directorio and NomeFicheiro are required.
            CreateTable(
                "dbo.FicheiroTC",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        NomeFicheiro = c.String(nullable: false),
                        DataCriacao = c.DateTime(nullable: false),
                        VersaoSistema = c.Int(nullable: false),
                        IdentificacaoMensagem = c.Int(nullable: false),
                        OrdenanteID = c.Int(),
                        CodigoRetornoId = c.Int(),
                        Directorio = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Ordenante", t => t.OrdenanteID)
                .ForeignKey("dbo.CodigoRetorno", t => t.CodigoRetornoId)
                .Index(t => t.OrdenanteID, false)
                .Index(t => t.CodigoRetornoId, false);
            
            // The key is the pair of columns, so a CodigoFicheiro can repeat with different
            // EntidadeBeneficiarioId values. For example, (5, 1) and (5, 2) are both accepted, but
            // a second (5, 1) is rejected. Neither column declares a foreign key.
            CreateTable(
                "dbo.FicheiroControlo",
                c => new
                    {
                        CodigoFicheiro = c.Int(nullable: false, identity: false),
                        EntidadeBeneficiarioId = c.Int(nullable: false, identity: false),
                    })
                .PrimaryKey(t => new { t.CodigoFicheiro, t.EntidadeBeneficiarioId });
            
            // PaisId is required and linked without cascade, so a Pais row cannot be deleted while
            // any Swift row points to it. CodigoSwift is capped at 11 characters and NomeBanco at
            // 100.
            CreateTable(
                "dbo.Swift",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: false),
                        PaisId = c.Int(nullable: false),
                        CodigoSwift = c.String(nullable: false, maxLength: 11),
                        NomeBanco = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Pais", t => t.PaisId, cascadeDelete: false)
                .Index(t => t.PaisId);
            
            // Link table between users and banks. The composite key allows each user-bank pair
            // only once, so inserting (3, 7) twice fails on the second insert. Both foreign keys
            // keep the default of no cascade: a user or bank cannot be deleted until its link rows
            // are removed.
            CreateTable(
                "dbo.UtilizadorBanco",
                c => new
                    {
                        Utilizador_Id = c.Int(nullable: false, identity: false),
                        Banco_Id = c.Int(nullable: false, identity: false),
                    })
                .PrimaryKey(t => new { t.Utilizador_Id, t.Banco_Id })
                .ForeignKey("dbo.Utilizador", t => t.Utilizador_Id)
                .ForeignKey("dbo.Banco", t => t.Banco_Id)
                .Index(t => t.Utilizador_Id)
                .Index(t => t.Banco_Id);
            
            // Link table between permissions and users, built the same way as UtilizadorBanco. The
            // key starts with Permissao_Id, so the separate index on Utilizador_Id serves lookups
            // of all permissions for one user. Each pair can be stored only once.
            CreateTable(
                "dbo.PermissaoUtilizador",
                c => new
                    {
                        Permissao_Id = c.Int(nullable: false, identity: false),
                        Utilizador_Id = c.Int(nullable: false, identity: false),
                    })
                .PrimaryKey(t => new { t.Permissao_Id, t.Utilizador_Id })
                .ForeignKey("dbo.Permissao", t => t.Permissao_Id)
                .ForeignKey("dbo.Utilizador", t => t.Utilizador_Id)
                .Index(t => t.Permissao_Id)
                .Index(t => t.Utilizador_Id);
        }
    }
}

/*
 * Reverses the initial schema by removing every index, foreign key and table listed here from the
 * dbo schema, which deletes all data held in them. Entity Framework's DbMigration records each
 * call as an operation and turns them into SQL statements in the same order. The work runs in
 * three passes: single-column indexes first, then every foreign key constraint, then the tables.
 * Because every listed constraint is gone before the first table is dropped, the tables can be
 * dropped in any order, even where they reference each other in a cycle or reference themselves.
 */
namespace Syvelin.Model.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class InitDb : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// ResourceManager(Type) looks up resources in InitDb's assembly under the class's full
        /// name, Syvelin.Model.Migrations.InitDb, so the resource file must carry that base name.
        /// Nothing in Down reads this field.
        /// </summary>
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(InitDb));
        
        /// <summary>
        /// The migrator calls this when the database is moved back to before this migration, so it
        /// must undo the schema fully. A failed statement stops the sequence at that point.
        /// </summary>
        public override void Down()
        {
            // Given only a table and columns, EF builds the index name as "IX_" plus the column
            // names joined by underscores. This call therefore targets IX_Utilizador_Id on
            // PermissaoUtilizador. If no index with that exact name exists, the generated DROP
            // INDEX statement fails.
            DropIndex("dbo.PermissaoUtilizador", new[] { "Utilizador_Id" });
            DropIndex("dbo.PermissaoUtilizador", new[] { "Permissao_Id" });
            DropIndex("dbo.UtilizadorBanco", new[] { "Banco_Id" });
            DropIndex("dbo.UtilizadorBanco", new[] { "Utilizador_Id" });
            // Two tables can hold indexes with the same name, such as IX_PaisId here and on
            // Beneficiario, Ordenante and Banco. Each drop is scoped to its own table, so these
            // calls do not collide.
            DropIndex("dbo.Swift", new[] { "PaisId" });
            DropIndex("dbo.FicheiroTC", new[] { "CodigoRetornoId" });
            DropIndex("dbo.FicheiroTC", new[] { "OrdenanteID" });
            DropIndex("dbo.LoteTC", new[] { "CodigoRetornoId" });
            DropIndex("dbo.LoteTC", new[] { "FicheiroTCId" });
            DropIndex("dbo.LoteTC", new[] { "Moeda_Id" });
            DropIndex("dbo.LoteTC", new[] { "CategoriaMovimento_Id" });
            DropIndex("dbo.MandatoVersao", new[] { "MandatoId" });
            DropIndex("dbo.MandatoVersao", new[] { "UtilizadorId" });
            DropIndex("dbo.MandatoVersao", new[] { "CategoriaMotivoCobrancaId" });
            DropIndex("dbo.MandatoVersao", new[] { "TipoMovimentoMandatoId" });
            DropIndex("dbo.FicheiroRetorno", new[] { "EntidadeCredoraId" });
            DropIndex("dbo.FicheiroDD", new[] { "EntidadeCredoraId" });
            DropIndex("dbo.FicheiroDD", new[] { "CodigoRetornoId" });
            DropIndex("dbo.EntidadeCredora", new[] { "TipoServicoId" });
            DropIndex("dbo.EntidadeCredora", new[] { "BancoId" });
            DropIndex("dbo.Mandato", new[] { "UtilizadorId" });
            DropIndex("dbo.Mandato", new[] { "TipoMovimentoMandatoId" });
            DropIndex("dbo.Mandato", new[] { "TipoAtualizacaoId" });
            DropIndex("dbo.Mandato", new[] { "SituacaoAOSMandatoId" });
            DropIndex("dbo.Mandato", new[] { "OrigemAtualizacaoId" });
            // This index is on Mandato's link to MandatoVersao, which is one half of the two-way
            // reference between those tables.
            DropIndex("dbo.Mandato", new[] { "UltimoMandatoVersaoId" });
            DropIndex("dbo.Mandato", new[] { "EstadoMandatoId" });
            DropIndex("dbo.Mandato", new[] { "EntidadeCredoraId" });
            DropIndex("dbo.Mandato", new[] { "CategoriaMotivoCobrancaId" });
            DropIndex("dbo.Mandato", new[] { "Categoria2Id" });
            DropIndex("dbo.Mandato", new[] { "Categoria1Id" });
            DropIndex("dbo.Mandato", new[] { "TipoMovimentoProximaCobrancaId" });
            DropIndex("dbo.MovimentoDD", new[] { "TipoMovimentoCobrancaId" });
            DropIndex("dbo.MovimentoDD", new[] { "MandatoVersaoId" });
            DropIndex("dbo.MovimentoDD", new[] { "MandatoId" });
            DropIndex("dbo.MovimentoDD", new[] { "LoteId" });
            DropIndex("dbo.MovimentoDD", new[] { "EstadoMovimentoId" });
            DropIndex("dbo.MovimentoDD", new[] { "CodigoServicoId" });
            DropIndex("dbo.MovimentoDD", new[] { "CodigoRetornoId" });
            DropIndex("dbo.LoteDD", new[] { "FicheiroId" });
            DropIndex("dbo.LoteDD", new[] { "CategoriaMotivoCobranca_Id" });
            DropIndex("dbo.LoteDD", new[] { "TipoMovimentoCobranca_Id" });
            DropIndex("dbo.LoteDD", new[] { "CodigoRetornoId" });
            DropIndex("dbo.MovimentoTC", new[] { "MoedaId" });
            DropIndex("dbo.MovimentoTC", new[] { "CategoriaMotivoCobrancaId" });
            DropIndex("dbo.MovimentoTC", new[] { "EstadoMovimentoId" });
            DropIndex("dbo.MovimentoTC", new[] { "BeneficiarioId" });
            DropIndex("dbo.MovimentoTC", new[] { "LoteTCId" });
            DropIndex("dbo.MovimentoTC", new[] { "CodigoRetornoId" });
            DropIndex("dbo.MovimentoTC", new[] { "MovimentoTCPaiId" });
            DropIndex("dbo.Beneficiario", new[] { "OrdenanteId" });
            DropIndex("dbo.Beneficiario", new[] { "PaisId" });
            DropIndex("dbo.Beneficiario", new[] { "Categoria2Id" });
            DropIndex("dbo.Beneficiario", new[] { "Categoria1Id" });
            DropIndex("dbo.Beneficiario", new[] { "MoedaId" });
            DropIndex("dbo.Ordenante", new[] { "PaisId" });
            DropIndex("dbo.Ordenante", new[] { "MoedaId" });
            DropIndex("dbo.Ordenante", new[] { "BancoId" });
            DropIndex("dbo.Banco", new[] { "PaisId" });
            // Each foreign key is named by its dependent table, its column and the principal table
            // it points to. SQL Server refuses to drop a table that another table's constraint
            // still references, so this whole block must run before any DropTable. For example,
            // dbo.Pais is referenced by Swift, Beneficiario, Ordenante and Banco, and can be
            // dropped only once all four of those keys are gone.
            DropForeignKey("dbo.PermissaoUtilizador", "Utilizador_Id", "dbo.Utilizador");
            DropForeignKey("dbo.PermissaoUtilizador", "Permissao_Id", "dbo.Permissao");
            DropForeignKey("dbo.UtilizadorBanco", "Banco_Id", "dbo.Banco");
            DropForeignKey("dbo.UtilizadorBanco", "Utilizador_Id", "dbo.Utilizador");
            DropForeignKey("dbo.Swift", "PaisId", "dbo.Pais");
            DropForeignKey("dbo.FicheiroTC", "CodigoRetornoId", "dbo.CodigoRetorno");
            DropForeignKey("dbo.FicheiroTC", "OrdenanteID", "dbo.Ordenante");
            DropForeignKey("dbo.LoteTC", "CodigoRetornoId", "dbo.CodigoRetorno");
            DropForeignKey("dbo.LoteTC", "FicheiroTCId", "dbo.FicheiroTC");
            DropForeignKey("dbo.LoteTC", "Moeda_Id", "dbo.Moeda");
            DropForeignKey("dbo.LoteTC", "CategoriaMovimento_Id", "dbo.CategoriaMovimento");
            // MandatoVersao points to Mandato here, while Mandato points back to MandatoVersao
            // through UltimoMandatoVersaoId further down. With both constraints in place, neither
            // table could be dropped first. Removing both before any DropTable breaks the cycle.
            DropForeignKey("dbo.MandatoVersao", "MandatoId", "dbo.Mandato");
            DropForeignKey("dbo.MandatoVersao", "UtilizadorId", "dbo.Utilizador");
            DropForeignKey("dbo.MandatoVersao", "CategoriaMotivoCobrancaId", "dbo.CategoriaMovimento");
            DropForeignKey("dbo.MandatoVersao", "TipoMovimentoMandatoId", "dbo.TipoMovimentoMandato");
            DropForeignKey("dbo.FicheiroRetorno", "EntidadeCredoraId", "dbo.EntidadeCredora");
            DropForeignKey("dbo.FicheiroDD", "EntidadeCredoraId", "dbo.EntidadeCredora");
            DropForeignKey("dbo.FicheiroDD", "CodigoRetornoId", "dbo.CodigoRetorno");
            DropForeignKey("dbo.EntidadeCredora", "TipoServicoId", "dbo.TipoServico");
            DropForeignKey("dbo.EntidadeCredora", "BancoId", "dbo.Banco");
            DropForeignKey("dbo.Mandato", "UtilizadorId", "dbo.Utilizador");
            DropForeignKey("dbo.Mandato", "TipoMovimentoMandatoId", "dbo.TipoMovimentoMandato");
            DropForeignKey("dbo.Mandato", "TipoAtualizacaoId", "dbo.TipoAtualizacao");
            DropForeignKey("dbo.Mandato", "SituacaoAOSMandatoId", "dbo.SituacaoAOSMandato");
            DropForeignKey("dbo.Mandato", "OrigemAtualizacaoId", "dbo.OrigemAtualizacao");
            // This is the other half of the Mandato and MandatoVersao cycle. Once it is dropped,
            // the later drops of MandatoVersao and then Mandato both succeed.
            DropForeignKey("dbo.Mandato", "UltimoMandatoVersaoId", "dbo.MandatoVersao");
            DropForeignKey("dbo.Mandato", "EstadoMandatoId", "dbo.EstadoMandato");
            DropForeignKey("dbo.Mandato", "EntidadeCredoraId", "dbo.EntidadeCredora");
            DropForeignKey("dbo.Mandato", "CategoriaMotivoCobrancaId", "dbo.CategoriaMovimento");
            DropForeignKey("dbo.Mandato", "Categoria2Id", "dbo.Categoria2DD");
            DropForeignKey("dbo.Mandato", "Categoria1Id", "dbo.Categoria1DD");
            DropForeignKey("dbo.Mandato", "TipoMovimentoProximaCobrancaId", "dbo.TipoMovimentoCobranca");
            DropForeignKey("dbo.MovimentoDD", "TipoMovimentoCobrancaId", "dbo.TipoMovimentoCobranca");
            DropForeignKey("dbo.MovimentoDD", "MandatoVersaoId", "dbo.MandatoVersao");
            DropForeignKey("dbo.MovimentoDD", "MandatoId", "dbo.Mandato");
            DropForeignKey("dbo.MovimentoDD", "LoteId", "dbo.LoteDD");
            DropForeignKey("dbo.MovimentoDD", "EstadoMovimentoId", "dbo.EstadoMovimento");
            DropForeignKey("dbo.MovimentoDD", "CodigoServicoId", "dbo.CodigoServico");
            DropForeignKey("dbo.MovimentoDD", "CodigoRetornoId", "dbo.CodigoRetorno");
            DropForeignKey("dbo.LoteDD", "FicheiroId", "dbo.FicheiroDD");
            DropForeignKey("dbo.LoteDD", "CategoriaMotivoCobranca_Id", "dbo.CategoriaMovimento");
            DropForeignKey("dbo.LoteDD", "TipoMovimentoCobranca_Id", "dbo.TipoMovimentoCobranca");
            DropForeignKey("dbo.LoteDD", "CodigoRetornoId", "dbo.CodigoRetorno");
            DropForeignKey("dbo.MovimentoTC", "MoedaId", "dbo.Moeda");
            DropForeignKey("dbo.MovimentoTC", "CategoriaMotivoCobrancaId", "dbo.CategoriaMovimento");
            DropForeignKey("dbo.MovimentoTC", "EstadoMovimentoId", "dbo.EstadoMovimento");
            DropForeignKey("dbo.MovimentoTC", "BeneficiarioId", "dbo.Beneficiario");
            DropForeignKey("dbo.MovimentoTC", "LoteTCId", "dbo.LoteTC");
            DropForeignKey("dbo.MovimentoTC", "CodigoRetornoId", "dbo.CodigoRetorno");
            // MovimentoTC references itself through MovimentoTCPaiId. Dropping this constraint
            // keeps the table drop independent of how the parent and child rows are linked.
            DropForeignKey("dbo.MovimentoTC", "MovimentoTCPaiId", "dbo.MovimentoTC");
            DropForeignKey("dbo.Beneficiario", "OrdenanteId", "dbo.Ordenante");
            DropForeignKey("dbo.Beneficiario", "PaisId", "dbo.Pais");
            DropForeignKey("dbo.Beneficiario", "Categoria2Id", "dbo.Categoria2TC");
            DropForeignKey("dbo.Beneficiario", "Categoria1Id", "dbo.Categoria1TC");
            DropForeignKey("dbo.Beneficiario", "MoedaId", "dbo.Moeda");
            DropForeignKey("dbo.Ordenante", "PaisId", "dbo.Pais");
            DropForeignKey("dbo.Ordenante", "MoedaId", "dbo.Moeda");
            DropForeignKey("dbo.Ordenante", "BancoId", "dbo.Banco");
            DropForeignKey("dbo.Banco", "PaisId", "dbo.Pais");
            // At this point none of the foreign keys listed above remain, so the table order
            // matters only for constraints not listed here. Dropping a table also removes its data
            // and any indexes still on it.
            DropTable("dbo.PermissaoUtilizador");
            DropTable("dbo.UtilizadorBanco");
            DropTable("dbo.Swift");
            // FicheiroControlo has no index or foreign key dropped above, so nothing in this
            // method has to clear it before it is dropped.
            DropTable("dbo.FicheiroControlo");
            DropTable("dbo.FicheiroTC");
            DropTable("dbo.LoteTC");
            DropTable("dbo.TipoAtualizacao");
            DropTable("dbo.SituacaoAOSMandato");
            DropTable("dbo.OrigemAtualizacao");
            DropTable("dbo.Permissao");
            DropTable("dbo.Utilizador");
            DropTable("dbo.TipoMovimentoMandato");
            // MandatoVersao is dropped before Mandato, which is safe only because both keys in
            // their two-way cycle were already removed.
            DropTable("dbo.MandatoVersao");
            DropTable("dbo.EstadoMandato");
            DropTable("dbo.FicheiroRetorno");
            DropTable("dbo.FicheiroDD");
            DropTable("dbo.TipoServico");
            DropTable("dbo.EntidadeCredora");
            DropTable("dbo.CategoriaMovimento");
            DropTable("dbo.Categoria2DD");
            DropTable("dbo.Categoria1DD");
            // Mandato's outgoing keys to lookup tables such as EstadoMandato, TipoAtualizacao and
            // Categoria1DD were dropped above, so those lookup tables and Mandato can go in either
            // order.
            DropTable("dbo.Mandato");
            DropTable("dbo.EstadoMovimento");
            DropTable("dbo.CodigoServico");
            DropTable("dbo.MovimentoDD");
            DropTable("dbo.TipoMovimentoCobranca");
            DropTable("dbo.LoteDD");
            DropTable("dbo.CodigoRetorno");
            // The self-reference on MovimentoTC was removed earlier, so dropping the table does
            // not depend on any parent rows still existing.
            DropTable("dbo.MovimentoTC");
            DropTable("dbo.Categoria2TC");
            DropTable("dbo.Categoria1TC");
            DropTable("dbo.Beneficiario");
            DropTable("dbo.Moeda");
            DropTable("dbo.Ordenante");
            // Pais is dropped before Banco, even though Banco pointed to Pais. This works only
            // because the Banco to Pais key was removed at the end of the foreign key pass.
            DropTable("dbo.Pais");
            DropTable("dbo.Banco");
            // Lingua, LoginAudit and Traducao appear in no index or foreign key call above, so
            // they are dropped last with no prior steps needed.
            DropTable("dbo.Lingua");
            DropTable("dbo.LoginAudit");
            DropTable("dbo.Traducao");
        }
    }
}

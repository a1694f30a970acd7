/*
 * Seeds fixed lookup rows for the InitDb migration: service types, mandate movement types, mandate
 * states, AOS mandate situations, movement categories and movement states. Each Load method queues
 * literal INSERT statements through DbMigration.Sql. Entity Framework runs them in the order the
 * calls were made when the migration is applied. The methods take no input and share no state, so
 * every value is fixed in the source, and each method writes only to its own table. Every
 * Descricao column holds a token built from the table name and the row's code, not readable text.
 */
namespace Syvelin.Model.Migrations {
    using System.Data.Entity.Migrations;
    
    public sealed partial class InitDb : DbMigration {

        /// <summary>
        /// Two service types. IdentificacaoAplicacao pairs B2B with 'B' and COR with 'S', so the
        /// one-letter value is not the code's first letter and must be matched exactly as written.
        /// The N prefix sends each literal to SQL Server as Unicode text.
        /// </summary>
        private void LoadTipoServico() {
            // BD_TipoServico_B2B
            Sql("INSERT INTO [TipoServico] ([CodigoTipoServico],[Descricao],[IdentificacaoAplicacao]) VALUES (N'B2B',N'BD_TipoServico_B2B',N'B')");
            // BD_TipoServico_COR 
            Sql("INSERT INTO [TipoServico] ([CodigoTipoServico],[Descricao],[IdentificacaoAplicacao]) VALUES (N'COR',N'BD_TipoServico_COR',N'S')");
        }

        /// <summary>
        /// Two mandate movement types, keyed by the four-letter codes OOFF and RCUR. Each Descricao
        /// token ends with the same code, so a new type needs its code and token kept in step.
        /// </summary>
        private void LoadTipoMovimentoMandato() {
            // BD_TipoMovimentoMandato_OOFF
            Sql("INSERT INTO [TipoMovimentoMandato] ([CodigoTipoMovimentoMandato],[Descricao]) VALUES (N'OOFF',N'BD_TipoMovimentoMandato_OOFF')");
            // BD_TipoMovimentoMandato_RCUR
            Sql("INSERT INTO [TipoMovimentoMandato] ([CodigoTipoMovimentoMandato],[Descricao]) VALUES (N'RCUR',N'BD_TipoMovimentoMandato_RCUR')");
        }

        /// <summary>
        /// Eight mandate states with integer codes from 10 to 80 in steps of 10. Unlike the text
        /// codes in the other tables, these are unquoted. The gaps leave free values, such as 15,
        /// between existing rows. Code that reads a state must compare against these integers: for
        /// example, 30 for the row whose token ends in Ativo and 80 for Cancelado.
        /// </summary>
        private void LoadEstadoMandato() {
            //BD_EstadoMandato_PreInserido
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (10,N'BD_EstadoMandato_PreInserido')");
            //BD_EstadoMandato_Inserido
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (20,N'BD_EstadoMandato_Inserido')");
            //BD_EstadoMandato_Ativo
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (30,N'BD_EstadoMandato_Ativo')");
            //BD_EstadoMandato_Apagado
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (40,N'BD_EstadoMandato_Apagado')");
            //BD_EstadoMandato_Reativo
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (50,N'BD_EstadoMandato_Reativo')");
            //BD_EstadoMandato_VersaoBase
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (60,N'BD_EstadoMandato_VersaoBase')");
            //BD_EstadoMandato_Inativo
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (70,N'BD_EstadoMandato_Inativo')");
            //BD_EstadoMandato_Cancelado
            Sql("INSERT INTO [EstadoMandato] ([CodigoEstadoMandato],[Descricao]) VALUES (80,N'BD_EstadoMandato_Cancelado')");
        }

        /// <summary>
        /// Chave and CodigoSituacaoAOSMandato do not agree on both rows. The active row has Chave 1
        /// and code '1', but the inactive row has Chave 0 and code '8'. Chave is numeric and the
        /// code is text, so a lookup by Chave 0 yields code '8', not '0'.
        /// </summary>
        private void LoadSituacaoAOSMandato() {
            //BD_CodigoSituacaoAOSMandato_Ativa
            Sql("INSERT INTO [SituacaoAOSMandato] ([Chave],[CodigoSituacaoAOSMandato],[Descricao]) VALUES (1,N'1',N'BD_CodigoSituacaoAOSMandato_Ativa')");
            //BD_CodigoSituacaoAOSMandato_Inativa
            Sql("INSERT INTO [SituacaoAOSMandato] ([Chave],[CodigoSituacaoAOSMandato],[Descricao]) VALUES (0,N'8',N'BD_CodigoSituacaoAOSMandato_Inativa')");
        }

        /// <summary>
        /// Inserts 26 movement categories with one Sql call per row. Each row gives a Nome token,
        /// the code, a Descricao token and three 0/1 values for the Selecionavel columns for direct
        /// debits, transfers and salaries. Rows follow the alphabetical order of their codes,
        /// except ACRD, which comes last.
        /// </summary>
        private void LoadCategoriaMovimento() {
            // Each statement is built from concatenated constant strings, one column or value per
            // piece. The value list is matched to the column list by position, so the fourth to
            // sixth values go to SelecionavelDebitosDirectos, SelecionavelTransferencias and
            // SelecionavelSalarios. Moving a column piece without moving its value piece would
            // store a flag in the wrong column. The trailing spaces after the table name, after
            // the column list and after VALUES keep the joined text separated into SQL tokens.
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_BONU'" +
                    ",N'BONU'" +
                    ",N'BD_CatMov_Descricao_BONU'" +
                    ",1" +
                    ",1" +
                    ",0)");
            // From BONU through WHLD, every row except SALA carries the flags 1, 1, 0. That sets
            // the direct-debit and transfer columns and leaves the salary column clear.
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_CASH'" +
                    ",N'CASH'" +
                    ",N'BD_CatMov_Descricao_CASH'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_CCRD'" +
                    ",N'CCRD'" +
                    ",N'BD_CatMov_Descricao_CCRD'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_CORT'" +
                    ",N'CORT'" +
                    ",N'BD_CatMov_Descricao_CORT'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_DCRD'" +
                    ",N'DCRD'" +
                    ",N'BD_CatMov_Descricao_DCRD'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_DIVI'" +
                    ",N'DIVI'" +
                    ",N'BD_CatMov_Descricao_DIVI'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_EPAY'" +
                    ",N'EPAY'" +
                    ",N'BD_CatMov_Descricao_EPAY'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_GOVT'" +
                    ",N'GOVT'" +
                    ",N'BD_CatMov_Descricao_GOVT'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_HEDG'" +
                    ",N'HEDG'" +
                    ",N'BD_CatMov_Descricao_HEDG'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_ICCP'" +
                    ",N'ICCP'" +
                    ",N'BD_CatMov_Descricao_ICCP'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_IDCP'" +
                    ",N'IDCP'" +
                    ",N'BD_CatMov_Descricao_IDCP'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_INTC'" +
                    ",N'INTC'" +
                    ",N'BD_CatMov_Descricao_INTC'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_INTE'" +
                    ",N'INTE'" +
                    ",N'BD_CatMov_Descricao_INTE'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_LOAN'" +
                    ",N'LOAN'" +
                    ",N'BD_CatMov_Descricao_LOAN'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_OTHR'" +
                    ",N'OTHR'" +
                    ",N'BD_CatMov_Descricao_OTHR'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_PENS'" +
                    ",N'PENS'" +
                    ",N'BD_CatMov_Descricao_PENS'" +
                    ",1" +
                    ",1" +
                    ",0)");
            // SALA is the only category with SelecionavelSalarios set to 1, and the only one with
            // all three flags on. A query that filters on the salary column finds exactly this one
            // row among the seeded categories.
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_SALA'" +
                    ",N'SALA'" +
                    ",N'BD_CatMov_Descricao_SALA'" +
                    ",1" +
                    ",1" +
                    ",1)");
            // From SECU onward the flags return to 1, 1, 0.
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_SECU'" +
                    ",N'SECU'" +
                    ",N'BD_CatMov_Descricao_SECU'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_SSBE'" +
                    ",N'SSBE'" +
                    ",N'BD_CatMov_Descricao_SSBE'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_SUPP'" +
                    ",N'SUPP'" +
                    ",N'BD_CatMov_Descricao_SUPP'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_TAXS'" +
                    ",N'TAXS'" +
                    ",N'BD_CatMov_Descricao_TAXS'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_TRAD'" +
                    ",N'TRAD'" +
                    ",N'BD_CatMov_Descricao_TRAD'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_TREA'" +
                    ",N'TREA'" +
                    ",N'BD_CatMov_Descricao_TREA'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_VATX'" +
                    ",N'VATX'" +
                    ",N'BD_CatMov_Descricao_VATX'" +
                    ",1" +
                    ",1" +
                    ",0)");
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_WHLD'" +
                    ",N'WHLD'" +
                    ",N'BD_CatMov_Descricao_WHLD'" +
                    ",1" +
                    ",1" +
                    ",0)");
            // ACRD is inserted last, out of alphabetical order, and is the only row with all three
            // flags at 0. A filter on any Selecionavel column excludes it, even though it still
            // exists as a category with its own code and tokens.
            Sql("INSERT INTO [CategoriaMovimento] " +
                    "([Nome]" +
                    ",[CodigoCategoriaMovimento]" +
                    ",[Descricao]" +
                    ",[SelecionavelDebitosDirectos]" +
                    ",[SelecionavelTransferencias]" +
                    ",[SelecionavelSalarios]) " +
                "VALUES " +
                    "(N'BD_CatMov_Nome_ACRD'" +
                    ",N'ACRD'" +
                    ",N'BD_CatMov_Descricao_ACRD'" +
                    ",0" +
                    ",0" +
                    ",0)");
        }

        /// <summary>
        /// Seven movement states keyed by text codes, inserted in the order 0, 204, 301, 605, 403,
        /// 702, 408 rather than numerically. Codigo is a string, so the first row's key is '0' even
        /// though its token ends in 000, and comparing against '000' would not match it. Sorting
        /// these codes as text gives 0, 204, 301, 403, 408, 605, 702. That matches numeric order
        /// here only because '0' is the sole code that is not three digits long.
        /// </summary>
        private void LoadEstadoMovimento() {
            //BD_EstadoMovimento_000
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'0',N'BD_EstadoMovimento_000')");
            //BD_EstadoMovimento_204
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'204',N'BD_EstadoMovimento_204')");
            //BD_EstadoMovimento_301
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'301',N'BD_EstadoMovimento_301')");
            //BD_EstadoMovimento_605
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'605',N'BD_EstadoMovimento_605')");
            //BD_EstadoMovimento_403
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'403',N'BD_EstadoMovimento_403')");
            //BD_EstadoMovimento_702
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'702',N'BD_EstadoMovimento_702')");
            //BD_EstadoMovimento_408
            Sql("INSERT INTO [EstadoMovimento] ([Codigo],[Descricao]) VALUES (N'408',N'BD_EstadoMovimento_408')");
        }
    }
}

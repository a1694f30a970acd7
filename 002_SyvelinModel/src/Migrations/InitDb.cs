/*
 * Seeds reference data for the InitDb migration by queuing raw SQL through DbMigration.Sql, which
 * the migration runs in the order queued. It creates two user accounts and links them to every
 * bank and permission, loads SWIFT rows from a JSON resource embedded in the assembly, and fills
 * fixed lookup tables of service, update-type, update-origin and collection-movement codes. The
 * link inserts and the Swift insert read Banco, Permissao and Pais, so those tables must already
 * be populated when these statements run.
 */
namespace Syvelin.Model.Migrations
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using Syvelin.Utilities.Security;

    public sealed partial class InitDb : DbMigration
    {
        #region USERS

        private void LoadUtilizador()
        {

            // String columns are wrapped in N'…' and numeric flags are left unquoted, so every
            // argument must already be in SQL literal form; values containing a single quote are
            // not escaped here.
            string sSQL = @"INSERT INTO [Utilizador]([Sistema], [Login], [Salt], [Password], [Nome], [DataLogin], [EmSessao], [Activo], [PasswordExpirada]) "
                          + "VALUES({0}, N'{1}', N'{2}', N'{3}', N'{4}', '{5}', {6}, {7}, {8})";

            // System
            Sql(
                string.Format(sSQL,
                              1, "System", "<SYSTEM_USER_SALT>",
                              "<SYSTEM_USER_PASSWORD_HASH>",
                              "System", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 0, 1, 0));

            // Admin
            string salt = SaltEncoder.NewSalt();
            // Admin gets a fresh salt from SaltEncoder.NewSalt and a Password computed by
            // SaltEncoder.Encode from that salt and the text "Admin". It differs from System in
            // Sistema (0 instead of 1) and PasswordExpirada (1 instead of 0). Each call to
            // DateTime.Now is separate, so the two DataLogin values can differ.
            Sql(
                string.Format(sSQL,
                              0, "Admin", salt, SaltEncoder.Encode(3, salt, "Admin"), "Admin",
                              System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                              0, 1, 1));

            // The FROM with no join condition is a cross join, so each user is paired with each
            // bank: 2 users and 3 banks give 6 rows. Users or banks added after this statement
            // runs are not linked.
            Sql(
                @"INSERT INTO [UtilizadorBanco](Utilizador_Id, Banco_Id)
                    SELECT Utilizador.Id, Banco.Id
                    FROM Utilizador, Banco");

            // This uses the same cross join, so both users receive every Permissao row that exists
            // when the statement executes.
            Sql(
                @"INSERT INTO [PermissaoUtilizador](Utilizador_Id, Permissao_Id)
                    SELECT Utilizador.Id, Permissao.Id
                    FROM Utilizador, Permissao");

        }

        #endregion

        #region SWIFT

        private void LoadSwifts()
        {
            // The resource name must match the embedded JSON file's manifest name exactly, or no
            // stream is returned.
            Assembly _assembly = Assembly.GetExecutingAssembly();
            const string resourceName = "Syvelin.Model.Seeds.Swifts.json";

            string result;

            using (Stream stream = _assembly.GetManifestResourceStream(resourceName))
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    result = sr.ReadToEnd();
                }
            }

            // The JSON array is read into SwiftImport objects, so its property names must match
            // the data members of SwiftImport.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(List<SwiftImport>));
            List<SwiftImport> source = (List<SwiftImport>)ser.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(result ?? "")));


            // INSERT…SELECT resolves PaisId from the country code. If no Pais row matches, the
            // SWIFT row is skipped without error; if several match, one row is inserted per match.
            const string sSQL = @"INSERT INTO [Swift]([CodigoBanco],[Nome],[BIC],[PaisId])
                                SELECT N'{0}',N'{1}',N'{2}',Pais.Id
                                FROM Pais
                                WHERE Pais.Codigo = N'{3}'";

            // Single quotes are doubled so that a name like O'Brien becomes O''Brien inside the
            // N'…' literal. A null stays null, and string.Format renders null as an empty string,
            // so a missing field becomes N''.
            Func<string, string> quote = value => value == null ? null : value.Replace("'", "''");

            foreach (SwiftImport row in source)
            {
                string bic = row.BIC;

                // Each JSON entry is queued as its own statement, so the migration runs one INSERT
                // per entry.
                Sql(string.Format(sSQL,
                                  quote(row.CodigoBanco),
                                  quote(row.Nome),
                                  quote(bic),
                                  quote(row.CodigoPais)));
            }
        }

        #endregion

        #region SBA

        private void LoadCodigoServico()
        {
            // The codes are stored as string literals, so leading zeros such as 001 are kept.
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'001',N'BD_CodServico_001')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'003',N'BD_CodServico_003')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'204',N'BD_CodServico_204')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'301',N'BD_CodServico_301')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'403',N'BD_CodServico_403')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'408',N'BD_CodServico_408')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'605',N'BD_CodServico_605')");
            Sql(@"INSERT INTO [CodigoServico] ([CodServico],[Descricao]) VALUES (N'702',N'BD_CodServico_702')");            
        }

        private void LoadTipoAtualizacao()
        {
            // The letters I, A, C and E appear under both RAD and IAD. A row is therefore
            // identified by CodigoTipoAtualizacao together with TipoFicheiro, and a lookup by code
            // alone matches two rows.
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'B',N'RAD',N'BD_TipoAtualizacao_RAD_B')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'I',N'RAD',N'BD_TipoAtualizacao_RAD_I')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'A',N'RAD',N'BD_TipoAtualizacao_RAD_A')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'C',N'RAD',N'BD_TipoAtualizacao_RAD_C')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'E',N'RAD',N'BD_TipoAtualizacao_RAD_E')");

            // IAD has eight codes; D, G, K and M exist only here.
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'I',N'IAD',N'BD_TipoAtualizacao_IAD_I')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'A',N'IAD',N'BD_TipoAtualizacao_IAD_A')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'C',N'IAD',N'BD_TipoAtualizacao_IAD_C')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'D',N'IAD',N'BD_TipoAtualizacao_IAD_D')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'E',N'IAD',N'BD_TipoAtualizacao_IAD_E')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'G',N'IAD',N'BD_TipoAtualizacao_IAD_G')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'K',N'IAD',N'BD_TipoAtualizacao_IAD_K')");
            Sql(@"INSERT INTO [TipoAtualizacao] ([CodigoTipoAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'M',N'IAD',N'BD_TipoAtualizacao_IAD_M')");
        }

        private void LoadOrigemAtualizacao()
        {
            // IAD
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'1',N'IAD',N'BD_IAD_01')");
            // Codes 1, 2, 3, 7 and 8 are repeated under RAD, and 9 exists only for IAD, so
            // TipoFicheiro is needed to tell the rows apart.
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'2',N'IAD',N'BD_IAD_02')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'3',N'IAD',N'BD_IAD_03')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'7',N'IAD',N'BD_IAD_07')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'8',N'IAD',N'BD_IAD_08')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'9',N'IAD',N'BD_IAD_09')");

            // RAD
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'1',N'RAD',N'BD_RAD_01')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'2',N'RAD',N'BD_RAD_02')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'3',N'RAD',N'BD_RAD_03')");
            // Code 4 exists only for RAD.
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'4',N'RAD',N'BD_RAD_04')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'7',N'RAD',N'BD_RAD_07')");
            Sql(@"INSERT INTO [OrigemAtualizacao] ([CodigoOrigemAtualizacao],[TipoFicheiro],[Descricao]) VALUES (N'8',N'RAD',N'BD_RAD_08')");
        }

        private void LoadTipoMovimentoCobranca()
        {
            // These three codes make up the whole TipoMovimentoCobranca table that this migration
            // seeds.
            Sql(@"INSERT INTO [TipoMovimentoCobranca] ([CodigoTipoMovimentoCobranca],[Descricao]) VALUES (N'OOFF',N'BD_TipoMovimentoCobranca_OOFF')");
            Sql(@"INSERT INTO [TipoMovimentoCobranca] ([CodigoTipoMovimentoCobranca],[Descricao]) VALUES (N'RCUR',N'BD_TipoMovimentoCobranca_RCUR')");
            Sql(@"INSERT INTO [TipoMovimentoCobranca] ([CodigoTipoMovimentoCobranca],[Descricao]) VALUES (N'FRST',N'BD_TipoMovimentoCobranca_FRST')");
        }
        #endregion
    }
}

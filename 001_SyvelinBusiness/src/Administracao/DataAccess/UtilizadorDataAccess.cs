using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Utilities.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;


namespace Syvelin.Business.Administracao.DataAccess
{
    public class UtilizadorDataAccess
    {
        /// <summary>
        /// Number of passes given to SaltEncoder; changing it makes stored passwords stop matching.
        /// </summary>
        public const int PasswordEncodingPasses = 3;

        public static UtilizadorDataModel ObterUtilizador(string login)
        {
            // Logins over 20 characters are rejected before querying, with the same null result as
            // a wrong user or password.
            if (login != null && login.Length > 20)
            {
                //"Utilizador ou Password incorrecta!"
                return null;
            }

            // A null login passes the length check and throws here.
            string loginFiltro = login.ToUpper(); // string comparation with sql is in upper case
            // Comparison is on upper-cased logins, so "abc" and "ABC" find the same user.
            Utilizador result = SyvelinDb.Instance.Utilizadores
                .Where(u => u.Login.ToUpper() == loginFiltro)
                .FirstOrDefault();

            if (result != null)
                return new UtilizadorDataModel(result);
            else
                return null;
        }




        public static void Gravar()
        {
            SyvelinDb.Instance.SaveChanges();
        }
        /// <summary>
        /// Obtém todos os utilizadores excepto o utilizador de sistema
        /// </summary>
        /// <returns></returns>
        public static IList<Utilizador> ObtemTodos()
        {
            // The system user is never listed.
            var lista = from t in SyvelinDb.Instance.Utilizadores
                        where t.Sistema == false
                        select t;

            return lista.ToList();
        }

        /// <summary>
        /// Obtém os utilizadores pelos critérios indicados excepto o utilizador de sistema
        /// </summary>
        /// <param name="filtroLogin">Nulo para não filtrar por login</param>
        /// <param name="filtroPermissao">Null para não filtrar por permissões</param>
        /// <returns></returns>
        public static IList<Utilizador> ObtemPor(string filtroLogin, Permissao filtroPermissao, bool activo)
        {
            var lista = SyvelinDb.Instance.Utilizadores
                .Where(u => u.Activo == activo && u.Sistema == false);

            // Null and empty login filters both mean no login filter.
            string subFiltro = "";
            if (filtroLogin != null)
                subFiltro = filtroLogin.ToUpper();

            if (!String.IsNullOrEmpty(subFiltro))
                lista = lista.Where(u => u.Login.ToUpper() == subFiltro);

            // Keeps users holding a permission with the same Id as the filter.
            if (filtroPermissao != null)
                lista = lista.Where(u => u.Permissoes.Any(p => p.Id == filtroPermissao.Id));

            return lista.ToList();
        }
        /// <summary>
        /// Insere um novo utilizador
        /// </summary>
        /// <param name="utilizador">Instância do modelo de dados do utilizador</param>
        public static void Insere(UtilizadorDataModel utilizador)
        {
            Grava(utilizador, true);
        }
        /// <summary>
        /// Actualiza um utilizador
        /// </summary>
        /// <param name="utilizador">Instância do modelo de dados do utilizador</param>
        public static void Actualiza(UtilizadorDataModel utilizador)
        {
            Grava(utilizador, false);
        }

        /// <summary>
        /// Grava um utilizador
        /// </summary>
        /// <param name="utilizador">Instância do modelo de dados do utilizador</param>
        /// <param name="novo">Tipo de gravação: true("Insert") /false("Update")</param>
        private static void Grava(UtilizadorDataModel utilizador, bool novo)
        {
            if (novo)
            {
                // Only a new user is added; an update relies on changes already tracked by the
                // shared context.
                SyvelinDb.Instance.Utilizadores.Add(utilizador.Utilizador);
            }
            // Saves every pending change in the shared context, not just this user.
            SyvelinDb.Instance.SaveChanges();
        }
        /// <summary>
        /// Faz o cancelamento de alterações da instância da base de dados local.
        /// </summary>
        public static void Cancelar()
        {
            SyvelinDb.Instance.CancelChanges();
        }


        public static UtilizadorDataModel ObtemUtilizadorEmSessao(SyvelinDb db)
        {
            // SingleOrDefault throws if more than one user is marked in session.
            Utilizador result = db.Utilizadores
                .Where(u => u.EmSessao == true)
                .SingleOrDefault();

            if (result != null)
                return new UtilizadorDataModel(result);
            else
                return null;
        }

        public static UtilizadorDataModel ObtemUtilizadorEmSessao()
        {
            // Uses a fresh context so the result reflects the database, not the shared instance's
            // cached state.
            using (SyvelinDb db = new SyvelinDb())
            {
                return ObtemUtilizadorEmSessao(db);
            }
        }

        public static UtilizadorDataModel EfectuarLogin(string login, string passwordClaro)
        {
            if (login != null && login.Length > 20)
            {
                //"Utilizador ou Password incorrecta!"
                return null;
            }

            // SingleOrDefault throws if two logins differ only in case.
            Utilizador result = SyvelinDb.Instance.Utilizadores
                .Where(u => u.Login.ToUpper() == login.ToUpper())
                .SingleOrDefault();

            if (result == null) //"Utilizador ou Password incorrecta!"
                return null;

            // Password is checked by encoding the plain text with the stored salt and comparing to
            // the stored value.
            string passwordCodificada = SaltEncoder.Encode(PasswordEncodingPasses,
                result.Salt, passwordClaro);

            if (result.Password != passwordCodificada) // "Utilizador ou Password incorrecta!"
                return null;

            // A successful check does not mark the session; RegistarLogin does that.
            return new UtilizadorDataModel(result);
        }

        public static void EfectuarLogout(UtilizadorDataModel utilizador, bool discardChanges)
        {
            // discardChanges = true apenas na saída do aplicativo para não dar erro na base de dados 
            // com os registos bloqueados que nunca conseguimos gravar e ficam para sempre bloqueados.

            // Tenta fazer cancelamento para que não fique na consola mensagem de erro nos registos
            // que não foi possível gravar por serem incompletos ou incorrectos.
            SyvelinDb.Instance.CancelChanges();
            // Clears the flag through a separate context, since the shared one was just reset with
            // CancelChanges.
            using (SyvelinDb db = new SyvelinDb())
            {
                // Single throws if the user no longer exists.
                Utilizador result = db.Utilizadores
                    .Where(ut => ut.Id == utilizador.Id)
                    .Single();

                result.EmSessao = false;

                db.SaveChanges();

            }
            // The shared copy would still hold EmSessao = true, so a later RegistarLogin would not save it.
            SyvelinDb.Instance.Entry(utilizador.Utilizador).Reload();
        }

        /// <summary>
        /// Only marks the user; the caller must save the given context.
        /// </summary>
        public static void EfectuarLogout(SyvelinDb db, UtilizadorDataModel utilizador)
        {
            Utilizador result = db.Utilizadores
                .Where(ut => ut.Id == utilizador.Id)
                .Single();

            result.EmSessao = false;
        }


        public static void RegistarLogin(UtilizadorDataModel utilizador)
        {
            // Only one user may be in session, so any current one is logged out first.
            UtilizadorDataModel utilizadorLogado =
                ObtemUtilizadorEmSessao(SyvelinDb.Instance);
            if (utilizadorLogado != null)
            {
                EfectuarLogout(SyvelinDb.Instance, utilizadorLogado);
            }

            utilizador.EmSessao = true;
            // The user's DataLogin and the audit's DataLogin come from separate DateTime.Now calls
            // and can differ slightly.
            utilizador.DataLogin = DateTime.Now;

            LoginAudit audit = new LoginAudit()
            {
                DataLogin = DateTime.Now,
                Login = utilizador.Login,
                VersaoFrontEnd = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
            };

            SyvelinDb.Instance.LoginAudits.Add(audit);
            // One save commits the logout of the previous user, the new session flag and the audit
            // row together.
            SyvelinDb.Instance.SaveChanges();

        }

        public static bool TemAutorizacao(UtilizadorDataModel utilizador, Banco banco)
        {
            // Compares entity references, so the Banco must come from the same context as the
            // user's list.
            return utilizador.Banco.Any(b => b == banco);
        }

        public static bool TemAutorizacao(UtilizadorDataModel utilizador, Permissao permissao)
        {
            return utilizador.Permissoes.Any(b => b == permissao);
        }

        public static bool TemAutorizacao(UtilizadorDataModel utilizador, short permissao)
        {
            // Matches by permission code instead of entity reference.
            return utilizador.Permissoes.Any(b => b.CodigoPermissao == permissao);
        }

        /// <summary>
        /// Indica se o utilizador foi obrigado a sair por ter mudado de IP ou ter caído a tensão 
        /// no seu equipamento.
        /// </summary>
        /// <param name="utilizador"></param>
        /// <returns></returns>
        public static bool PerdeuLogin(UtilizadorDataModel utilizador)
        {
            // Queries a fresh context so a flag cleared by another session is seen.
            using (SyvelinDb db = new SyvelinDb())
            {
                IQueryable<Utilizador> result = db.Utilizadores
                    .Where(u => u.Id == utilizador.Id && u.EmSessao == true);

                // True when the user is no longer marked in session, including when the user row
                // is gone.
                return !result.Any();
            }
        }
    }
}

/*
 * Drives the login form. Inicializar closes any session still open, clearing the user and the
 * creditor and ordering context, then loads banks and languages and preselects the saved login,
 * the saved bank and a language matching the UI culture. Entrar checks the credentials, the active
 * flag and the bank authorisation in turn, stopping at the first failure with a translated
 * message. It then asks before taking over another user's session, registers the login, switches
 * the cultures, fills ContextoAplicacao and navigates according to password expiry. EntrarCommand
 * is enabled only with a login, a bank and a language, and the setters of those three values
 * re-evaluate it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Desktop.Properties;
using Syvelin.Desktop.View.Comum;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.Base.Utils;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Login with user, password, bank and language. A successful login is registered (taking
    /// over the session of a user still marked as logged in, if the operator agrees) and fills
    /// the application context.
    /// </summary>
    class LoginViewModel : AbstractViewModel
    {
        private string login;
        private string password;
        private List<Banco> bancos;
        private Banco bancoEscolhido;
        private List<Lingua> linguas;
        private Lingua linguaEscolhida;
        private string mensagemErro;
        private readonly DelegateCommand entrarCommand;

        /// <summary>
        /// Set by the view. Both are null-checked in Entrar, so without them a successful login
        /// simply stays on this page.
        /// </summary>
        public Action NavegarPaginaInicial;
        public Action NavegarPasswordExpirada;
        /// <summary>
        /// Shows the text and returns true when the operator forces the other session out.
        /// </summary>
        public Func<string, bool> ConfirmarForcarLogout;

        public string Login
        {
            get { return login; }
            set
            {
                if (login == value) return;
                login = value;
                OnPropertyChanged();
                // Login, BancoEscolhido and LinguaEscolhida are the values PodeEntrar reads, so
                // only their setters re-raise CanExecuteChanged. An empty password does not
                // disable the command.
                entrarCommand.RaiseCanExecuteChanged();
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if (password == value) return;
                password = value;
                OnPropertyChanged();
            }
        }

        public List<Banco> Bancos
        {
            get { return bancos; }
            set
            {
                if (bancos == value) return;
                bancos = value;
                OnPropertyChanged();
            }
        }

        public Banco BancoEscolhido
        {
            get { return bancoEscolhido; }
            set
            {
                if (bancoEscolhido == value) return;
                bancoEscolhido = value;
                OnPropertyChanged();
                entrarCommand.RaiseCanExecuteChanged();
            }
        }

        public List<Lingua> Linguas
        {
            get { return linguas; }
            set
            {
                if (linguas == value) return;
                linguas = value;
                OnPropertyChanged();
            }
        }

        public Lingua LinguaEscolhida
        {
            get { return linguaEscolhida; }
            set
            {
                if (linguaEscolhida == value) return;
                linguaEscolhida = value;
                OnPropertyChanged();
                entrarCommand.RaiseCanExecuteChanged();
            }
        }

        public string MensagemErro
        {
            get { return mensagemErro; }
            set
            {
                if (mensagemErro == value) return;
                mensagemErro = value;
                OnPropertyChanged();
            }
        }

        public ICommand EntrarCommand
        {
            get { return entrarCommand; }
        }

        public LoginViewModel()
        {
            entrarCommand = new DelegateCommand(Entrar, PodeEntrar);
        }

        /// <summary>
        /// Ends the session in course, if any, and preselects the login, bank and language saved at
        /// the last exit.
        /// </summary>
        public override void Inicializar()
        {
            var contexto = ContextoAplicacao.Instance;
            if (contexto.Utilizador != null)
            {
                // Done before the lists load, so returning to this page always closes the previous
                // user's session and clears the context it used.
                UtilizadorDataAccess.EfectuarLogout(contexto.Utilizador, true);
                contexto.EntidadeCredora = null;
                contexto.Ordenante = null;
                contexto.Utilizador = null;
            }

            Bancos = BancoDataAccess.Obter();
            Linguas = LinguaDataAccess.Obter();
            Login = Settings.Default.Login;
            // Clearing the password and the message keeps values from the previous visit out of
            // the form.
            Password = null;
            MensagemErro = null;
            // The Shell put the user out because the session was taken over elsewhere.
            if (contexto.ForcarSaidaAplicacao)
            {
                // Set after MensagemErro was cleared, so this notice survives. The flag is reset
                // so the notice appears only once.
                MensagemErro = Texto("View_Login_AplicacaoEmUso");
                contexto.ForcarSaidaAplicacao = false;
            }

            // Picks the bank whose Sigla equals the saved setting, else the first bank. With an
            // empty list the choice is null and EntrarCommand stays disabled.
            BancoEscolhido = Bancos.FirstOrDefault(b => b.Sigla == Settings.Default.Banco) ?? Bancos.FirstOrDefault();
            var cultura = Thread.CurrentThread.CurrentUICulture;
            // Tried in order: the exact culture name, then the two-letter language code, then the
            // first language. For example, UI culture pt-PT matches "pt-PT", otherwise "pt",
            // otherwise the first entry.
            LinguaEscolhida = Linguas.FirstOrDefault(l => l.CodigoIso == cultura.Name)
                ?? Linguas.FirstOrDefault(l => l.CodigoIso == cultura.TwoLetterISOLanguageName)
                ?? Linguas.FirstOrDefault();
            base.Inicializar();
        }

        private bool PodeEntrar()
        {
            return !string.IsNullOrEmpty(Login) && BancoEscolhido != null && LinguaEscolhida != null;
        }

        private void Entrar()
        {
            // The old message is cleared first, so at most one error is shown, and it always
            // belongs to this attempt.
            MensagemErro = null;

            // A null password is sent as an empty string.
            var utilizador = UtilizadorDataAccess.EfectuarLogin(Login, Password ?? string.Empty);
            if (utilizador == null)
            {
                MensagemErro = Texto("View_Login_ErroLoginCredenciais");
                return;
            }
            if (!utilizador.Activo)
            {
                MensagemErro = Texto("View_Login_ErroLoginInactivo");
                return;
            }
            if (!UtilizadorDataAccess.TemAutorizacao(utilizador, BancoEscolhido))
            {
                MensagemErro = Texto("View_Login_ErroFaltaAcessoBanco");
                return;
            }

            var emSessao = UtilizadorDataAccess.ObtemUtilizadorEmSessao();
            // Only a different user in session triggers the question. The same user logging in
            // again passes straight through.
            if (emSessao != null && emSessao.Id != utilizador.Id)
            {
                string texto = string.Format("{0}\n{1}: {2}\n{3}: {4}\n\n{5}?",
                    Texto("View_Login_AplicacaoEmUso"),
                    Texto("View_Login_EmUso_Por"), emSessao.Nome ?? emSessao.Login,
                    Texto("View_Login_EmUso_UltimoAcesso"), emSessao.DataLogin,
                    Texto("View_Login_ForcarLogout"));
                // Without a confirmation callback the takeover is refused, exactly as if the
                // operator had answered no.
                if (ConfirmarForcarLogout == null || !ConfirmarForcarLogout(texto))
                    return;
            }

            // Reached only after every check has passed and, when needed, the takeover was
            // confirmed.
            UtilizadorDataAccess.RegistarLogin(utilizador);

            // GetCultureInfo throws CultureNotFoundException for a CodigoIso that .NET does not
            // recognise.
            var cultura = CultureInfo.GetCultureInfo(LinguaEscolhida.CodigoIso);
            // Both thread cultures are set, so number and date formatting as well as resource
            // lookup follow the chosen language.
            Thread.CurrentThread.CurrentCulture = cultura;
            Thread.CurrentThread.CurrentUICulture = cultura;
            CulturaGestor.SetDefaultCulture(cultura, cultura);

            var contexto = ContextoAplicacao.Instance;
            contexto.Banco = BancoEscolhido;
            // A new session always starts with no creditor entity and no ordering party chosen.
            contexto.EntidadeCredora = null;
            contexto.Ordenante = null;
            contexto.Lingua = LinguaEscolhida;
            contexto.Utilizador = utilizador;
            // The password is dropped as soon as the login is registered, so it does not stay in
            // the view model.
            Password = null;

            // An expired password leads to the account page, even though the context is already
            // filled as a logged-in session.
            if (utilizador.PasswordExpirada)
            {
                if (NavegarPasswordExpirada != null) NavegarPasswordExpirada();
            }
            else
            {
                if (NavegarPaginaInicial != null) NavegarPaginaInicial();
            }
        }

        /// <summary>
        /// Resolves a resource key to the text of the current language through TranslationManager.
        /// </summary>
        private static string Texto(string chave)
        {
            return TranslationManager.Instance.Translate(chave);
        }
    }
}

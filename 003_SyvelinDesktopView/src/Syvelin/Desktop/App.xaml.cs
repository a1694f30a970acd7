/*
 * Handles application startup and shutdown. Before the first window opens, it migrates user
 * settings, applies the saved or system culture to the thread and to WPF, and optionally redirects
 * DataDirectory. It then picks InitShell or Shell as the start window and sets the theme and the
 * translation provider. Unhandled exceptions are written to a dump file under the roaming
 * application data folder, then shown in a report dialog, with a message box as fallback. On exit,
 * the current login, bank and language are written back to settings before logout.
 */
using System;
using System.Windows;
using Syvelin.Business;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Desktop.Properties;
using Syvelin.Desktop.View.Comum;
using Syvelin.Model;
using FirstFloor.ModernUI.Presentation;
using Syvelin.Model.Base.Utils;
using System.Windows.Markup;
using System.Globalization;
using Settings = Syvelin.Desktop.Properties.Settings;
using System.IO;
using Syvelin.Utilities;
using System.Threading;

namespace Syvelin.Desktop
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App 
	{
		/// <summary>
		/// OnStartup is overridden to provide an entry point for
		/// configuration before routing to the startup processes
		/// defined in XAML.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			// Runs before Lingua is read because the migration can rewrite it, turning "pt-PT"
			// into "pt".
			GerirAtualizacaoSettings();

			// An empty Lingua falls back to the OS culture; a saved code such as "pt" resolves to
			// that culture.
			var lingua = string.IsNullOrEmpty(Settings.Default.Lingua) ? System.Globalization.CultureInfo.CurrentCulture : CultureInfo.GetCultureInfo(Settings.Default.Lingua);
			Thread.CurrentThread.CurrentCulture = lingua;
			Thread.CurrentThread.CurrentUICulture = lingua;
			CulturaGestor.SetDefaultCulture(lingua, lingua);
			// Makes WPF bindings format numbers and dates with the chosen culture instead of
			// en-US; this metadata override can only be applied once per process.
			FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement), new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(lingua.IetfLanguageTag)));

			// Applied only when configured; otherwise DataDirectory keeps its default resolution.
			if (!string.IsNullOrEmpty(Settings.Default.LocalizacaoBD))
				AppDomain.CurrentDomain.SetData("DataDirectory", Settings.Default.LocalizacaoBD);

			// StartupUri still takes effect when set here, because the window is created after
			// OnStartup returns.
			if (SyvelinDbHelper.RequiresLongInitialization())
			{
				StartupUri = new Uri("InitShell.xaml", UriKind.Relative);
			}
			else
			{
				StartupUri = new Uri("Shell.xaml", UriKind.Relative);
			}

			AppearanceManager.Current.ThemeSource = new Uri("/ZalraTec;component/Assets/ModernUI.NB.xaml", UriKind.Relative);
			View.Comum.TranslationManager.Instance.TranslationProvider = new View.Comum.DbTranslationProvider();
		}

		/// <summary>
		/// Runs its body only when the stored VersaoSettings differs from the assembly version.
		/// Upgrade pulls the previous settings, then the current version is stamped and saved.
		/// Example: VersaoSettings empty or "1" with Lingua "pt-PT" is upgraded and Lingua becomes
		/// "pt". Any other mismatch is only upgraded and stamped.
		/// </summary>
		private static void GerirAtualizacaoSettings()
		{
			var versaoAtual = typeof(App).Assembly.GetName().Version.ToString();
			if (Settings.Default.VersaoSettings == versaoAtual)
				return;
			if ((string.IsNullOrEmpty(Settings.Default.VersaoSettings) || Settings.Default.VersaoSettings == "1") && Settings.Default.Lingua == "pt-PT")
			{
				Settings.Default.Upgrade();
				Settings.Default.Lingua = "pt";
				Settings.Default.VersaoSettings = versaoAtual;
				Settings.Default.Save();
			}
			else
			{
				Settings.Default.Upgrade();
				Settings.Default.VersaoSettings = versaoAtual;
				Settings.Default.Save();
			}
		}

		public string ErrorMessage { get; set; }

		void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			string message = ((Exception)e.ExceptionObject).ToString();

			//Ficheiro Log dentro da AppData
			try
			{
				// Each crash writes its own timestamped file in a folder that is created on
				// demand.
				string pastaDump = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalraTec", "Dump");

				if (!Directory.Exists(pastaDump))
					Directory.CreateDirectory(pastaDump);

				var ficheiro = new FileInfo(Path.Combine(pastaDump, string.Format("dump{0:yyyyMMddhhmmss}.txt", DateTime.Now)));
				using (StreamWriter writer = new StreamWriter(ficheiro.OpenWrite()))
				{
					writer.WriteLine(string.Format("{0:yyyy-MM-dd hh:mm:ss}", DateTime.Now));
					if (e.ExceptionObject is Exception)
						writer.WriteLine(message);
					
					writer.Flush();
					writer.Close();
				}
			}
			catch (Exception) { }

			// Runs even when the dump could not be written, because that failure is swallowed
			// above.
			try
			{
				// Stored on the App instance before the dialog opens, so the message is available
				// from App while the dialog is shown.
				ErrorMessage = message;
				var errorReporting = new ErrorReporting();
				errorReporting.ShowDialog();
			}						
			catch(Exception)
			{
				try
				{
					// Last resort if the report dialog itself fails; any error here is ignored.
					System.Windows.MessageBox.Show(string.Format("Erro fatal: {0}", message), "Erro fatal");
				}
				catch (Exception) { }			
			}				
		}

		protected override void OnExit(ExitEventArgs e)
		{
			// Each value is saved only when present, so a run that never logged in keeps the
			// previous Login, Banco and Lingua.
			if (ContextoAplicacao.Instance.Utilizador != null)
				Settings.Default.Login = ContextoAplicacao.Instance.Utilizador.Login;

			if (ContextoAplicacao.Instance.Banco != null)
				Settings.Default.Banco = ContextoAplicacao.Instance.Banco.Sigla;

			if (ContextoAplicacao.Instance.Lingua != null)
				Settings.Default.Lingua = ContextoAplicacao.Instance.Lingua.CodigoIso;

			// Runs after the values are copied, while the context still holds the user; Save
			// follows regardless.
			if (ContextoAplicacao.Instance.Utilizador != null)
				UtilizadorDataAccess.EfectuarLogout(ContextoAplicacao.Instance.Utilizador, true);
   
			Settings.Default.Save();
			base.OnExit(e);
		}
	}
}

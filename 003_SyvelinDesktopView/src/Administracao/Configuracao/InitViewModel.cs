/*
 * Runs the startup flow that picks a folder for a local SQL Server Compact database and then
 * checks it, creates it, backs it up or upgrades it before the application continues. The Fase
 * property tells the bound view which step to show. Commands move the flow between phases.
 * Database work runs on a BackgroundWorker whose completion handler either records an error in
 * MotivoErro or calls the TerminarInicializacao callback. The chosen folder is stored in
 * Settings.Default.LocalizacaoBD. Choosing a culture changes the current thread's cultures and
 * signals the owner through ActualizarCultura.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Syvelin.Business;
using Syvelin.Desktop.Properties;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Utilities;
using System.Windows.Threading;
using Mirovia.Fenvavel.Client.Common.DatabaseUtilities;

namespace Syvelin.Desktop.View.Administracao.Configuracao
{
    class InitViewModel : AbstractViewModel
    {
        /// <summary>
        /// These aliases name the screen steps, but the methods below assign the raw Fase values.
        /// For example, FaseIndisponibilidadeBd is Fase.Fase4, which TentarNovamente sets when the
        /// database still needs creating, so the two must be kept in agreement.
        /// </summary>
        public const Fase FaseConfiguracao = Fase.FaseInicio;
        public const Fase FaseCriacaoBd = Fase.Fase1;
        public const Fase FaseConfiguracaoBd = Fase.Fase2;
        public const Fase FaseCopiaSeguranca = Fase.Fase6;
        public const Fase FaseUpgradeBd = Fase.Fase7;
        public const Fase FaseIndisponibilidadeBd = Fase.Fase4;
        public const Fase FaseTentarNovamente = Fase.Fase5;
        public const Fase FaseErro = Fase.FaseErro;

        private string localizacaoBaseDados;
        private List<System.Globalization.CultureInfo> culturas;
        private System.Globalization.CultureInfo culturaEscolhida;
        private string motivoErro;
        private bool erroNoBackup;
        private DelegateCommand configurarCommand;
        private DelegateCommand tentarNovamenteCommand;
        private DelegateCommand reconfigurarCommand;
        private DelegateCommand prosseguirSemBackupCommand;
        private string localizacaoActualBd;
        private bool ficheiroBdExiste;
        /// <summary>
        /// FazUpgrade and InitDatabase each replace this with a fresh worker, so handlers attached
        /// for an earlier run are not raised again.
        /// </summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();

        private Fase fase;

        public string LocalizacaoBaseDados
        {
            get{return localizacaoBaseDados;}
            // Raising CanExecuteChanged makes the configure command re-run PodeConfigurar, which
            // checks that the new folder exists.
            set
            {
                if (localizacaoBaseDados == value) return;
                localizacaoBaseDados = value;
                this.OnPropertyChanged();
                configurarCommand.RaiseCanExecuteChanged();
            }
        }

        public List<System.Globalization.CultureInfo> Culturas
        {
            get { return culturas; }
            set
            {
                if (culturas == value) return;
                culturas = value;
                this.OnPropertyChanged();
            }
        }

        public System.Globalization.CultureInfo CulturaEscolhida
        {
            get { return culturaEscolhida; }
            set
            {
                if (culturaEscolhida == value) return;
                culturaEscolhida = value;
                this.OnPropertyChanged();
                // In the constructor this runs while ActualizarCultura is still unassigned, so
                // only the thread cultures change.
                AlteraCultura();
            }
        }

        private void AlteraCultura()
        {
            // Both the formatting culture and the UI culture get the same value, and only on the
            // calling thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CulturaEscolhida;
            if (ActualizarCultura != null) ActualizarCultura();
        }


        public string MotivoErro
        {
            get { return motivoErro; }
            set
            {
                if (motivoErro == value) return;
                motivoErro = value;
                this.OnPropertyChanged();
                // TemErro is derived from MotivoErro, so its change notification must be raised
                // here too.
                this.OnPropertyChanged(Member.NameOf(() => TemErro));
            }
        }

        public bool ErroNoBackup
        {
            get { return erroNoBackup; }
            set
            {
                if (erroNoBackup == value) 
                    return;
                erroNoBackup = value;
                this.OnPropertyChanged();
            }
        }

        public bool TemErro
        {
            // A null or empty reason counts as no error.
            get { return !string.IsNullOrEmpty(MotivoErro); }
        }

        public ICommand ConfigurarCommand
        {
            get { return configurarCommand; }
        }

        public ICommand TentarNovamenteCommand
        {
            get { return tentarNovamenteCommand; }
        }

        public ICommand ReconfigurarCommand
        {
            get { return reconfigurarCommand; }
        }

        public ICommand ProsseguirSemBackupCommand
        {
            get { return prosseguirSemBackupCommand; }
        }

        public string LocalizacaoActualBd
        {
            get { return localizacaoActualBd; }
            set
            {
                if (localizacaoActualBd == value) return;
                localizacaoActualBd = value;
                this.OnPropertyChanged();
            }
        }
        
        public bool FicheiroBdExiste
        {
            get { return ficheiroBdExiste; }
            set
            {
                if (ficheiroBdExiste == value) return;
                ficheiroBdExiste = value;
                this.OnPropertyChanged();
            }
        }

        public Fase Fase
        {
            get { return fase; }
            set
            {
                if(fase == value) return;
                fase = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Callbacks set by the owner after construction. Every call site checks them for null
        /// first.
        /// </summary>
        public Action TerminarInicializacao;
        public Action ActualizarCultura;


        public InitViewModel()
        {

            Culturas = new List<System.Globalization.CultureInfo>();
            Culturas.Add(System.Globalization.CultureInfo.GetCultureInfo("pt"));
            Culturas.Add(System.Globalization.CultureInfo.GetCultureInfo("en"));
            Culturas.Add(System.Globalization.CultureInfo.GetCultureInfo("es"));
            // The current UI culture may be a specific culture such as pt-PT, which is not
            // reference-equal to any of the three neutral entries above.
            CulturaEscolhida = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // The commands must exist before LocalizacaoBaseDados is assigned below, because its
            // setter calls configurarCommand.RaiseCanExecuteChanged and would otherwise throw.
            configurarCommand = new DelegateCommand(Configurar, PodeConfigurar);
            tentarNovamenteCommand = new DelegateCommand(TentarNovamente);
            reconfigurarCommand = new DelegateCommand(Reconfigurar);
            prosseguirSemBackupCommand = new DelegateCommand(ProsseguirSemBackup);
            LocalizacaoBaseDados = Settings.Default.LocalizacaoBD;

            // With no saved folder, show the setup phase. Otherwise re-check the database at the
            // saved folder, for example "C:\Dados" gives "C:\Dados\syvelinDb.sdf".
            if (string.IsNullOrEmpty (Settings.Default.LocalizacaoBD))
            {
                Fase = Fase.FaseInicio;
            }
            else
            {
                LocalizacaoActualBd = Path.Combine(Settings.Default.LocalizacaoBD, "syvelinDb.sdf");
                // Deferring the check through the dispatcher lets the constructor return first, so
                // the owner can assign TerminarInicializacao before TentarNovamente may call it.
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(TentarNovamente));
            }
        }

        /// <summary>
        /// Used after a failed backup. It moves to the upgrade phase, clears the backup error flag
        /// and runs initialization without a backup.
        /// </summary>
        private void ProsseguirSemBackup()
        {
            Fase = Fase.Fase7;
            this.ErroNoBackup = false;
            InitDatabase();   
        }

        private void Reconfigurar()
        {
            Fase = Fase.FaseInicio;
        }

        /// <summary>
        /// Takes a backup on a worker thread and then continues with InitDatabase. A backup failure
        /// sets ErroNoBackup instead, so the view can offer ProsseguirSemBackup.
        /// </summary>
        private void FazUpgrade()
        {
            this.Fase = Fase.Fase6;
            // The dispatcher is captured here, on the calling thread, because
            // Dispatcher.CurrentDispatcher read inside DoWork would belong to the worker thread.
            var uiDispatcher = Dispatcher.CurrentDispatcher;
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += (bgsender, bge) =>
            {
                var thisObj = bge.Argument as InitViewModel;
                SyvelinDbHelper.BackupBeforeUpgrade();
                System.Threading.Thread.Sleep(500);
                // If BackupBeforeUpgrade throws, this post is never reached, so the phase stays at
                // Fase6 while the error is reported.
                uiDispatcher.BeginInvoke(new Action ( () =>
                {
                    this.Fase = Fase.Fase7;
                }));
            };
            bgWorker.RunWorkerCompleted += (bgsender, bge) =>
            {
                // The completion handler is raised back on the thread that started the worker, so
                // it can set bound properties directly.
                if (bge.Error == null)
                {
                    InitDatabase();
                }
                else
                {
                    ErroNoBackup = true;
                    if (bge.Error is UnauthorizedAccessException)
                    {
                        MotivoErro = "Não tem permissões para criar a directoria";
                    }
                    else
                    {
                        // Any other failure shows the full exception text, stack trace included.
                        MotivoErro = bge.Error.ToString();

                    }
                }
            };
            bgWorker.RunWorkerAsync(this);
        }

        /// <summary>
        /// Re-checks a database at a previously saved folder. A database that needs creating is not
        /// created here; the unavailability phase is shown instead. A database that needs upgrading
        /// goes through the backup step. Otherwise initialization finishes at once.
        /// </summary>
        private void TentarNovamente()
        {
            if (SyvelinDbHelper.RequiresCreation())
            {
                Fase = Fase.Fase4;
            }
            else if (SyvelinDbHelper.RequiresUpgrade())
            {
                this.Fase = Fase.Fase6;
                FazUpgrade();
            }
            else
            {
                if (TerminarInicializacao != null) TerminarInicializacao();
            }
        }

        private void Configurar()
        {
            // DataDirectory is set before the checks, so anything resolved through it points at
            // the newly chosen folder.
            DefineBaseDados();
            if (SyvelinDbHelper.RequiresCreation())
            {
                Fase = Fase.Fase1;
                InitDatabase();    
            }
            else if (SyvelinDbHelper.RequiresUpgrade())
            {
                this.Fase = Fase.Fase6;
                FazUpgrade();
            }
            else
            {
                if (TerminarInicializacao != null) TerminarInicializacao();
            }

            // The folder is saved as soon as the work starts, not when it finishes. InitDatabase
            // saves it again on success.
            if (string.IsNullOrEmpty(Settings.Default.LocalizacaoBD) || Settings.Default.LocalizacaoBD != LocalizacaoBaseDados)
            {
                Settings.Default.LocalizacaoBD = LocalizacaoBaseDados;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Runs SyvelinDbHelper.Initialize on a worker thread. On success it saves the folder and
        /// finishes startup. On failure it switches to FaseErro with a readable reason.
        /// </summary>
        private void InitDatabase()
        {
            bgWorker = new BackgroundWorker();
            bgWorker.DoWork += (bgsender, bge) =>
            {
                SyvelinDbHelper.Initialize();
                System.Threading.Thread.Sleep(500);
            };
            bgWorker.RunWorkerCompleted += (bgsender, bge) =>
            {
                if (bge.Error == null)
                {
                    Settings.Default.LocalizacaoBD = LocalizacaoBaseDados;
                    Settings.Default.Save();
                    if (TerminarInicializacao != null) TerminarInicializacao();
                }
                else
                {
                    // The reason is chosen by exception type. An access failure gets a fixed
                    // message, and a SQL Server Compact error gets its detail when one is
                    // available.
                    Fase = Fase.FaseErro;
                    if (bge.Error is UnauthorizedAccessException)
                    {
                        MotivoErro = "Não tem permissões para criar a directoria";
                    }
                    else if (bge.Error is System.Data.SqlServerCe.SqlCeException)
                    {
                        var sqlEx = (System.Data.SqlServerCe.SqlCeException)bge.Error;

                        SqlCeErrorDetails.SqlCeErrorDetail errorWrapper = null;
                        try
                        {
                            // A failure while looking up the detail is swallowed, leaving
                            // errorWrapper null so the full exception text is shown instead.
                            errorWrapper = sqlEx.GetSqlCeErrorDetail();    
                        }
                        catch (Exception)
                        {
                            
                        }

                        // Order of preference: the detail's Description, then its Code joined to
                        // the exception text. For example, a detail with no Description but a Code
                        // gives "Sql Error Code :", the code, a line break and the exception text.
                        if (errorWrapper == null)
                            MotivoErro = sqlEx.ToString();
                        else if (errorWrapper.Description != null)
                            MotivoErro = errorWrapper.Description;
                        else if (errorWrapper.Code != null)
                            MotivoErro = "Sql Error Code :" + errorWrapper.Code + " \r\n => " + sqlEx.ToString();
                        else
                            MotivoErro = sqlEx.ToString();
                    }
                    else
                    {
                        MotivoErro = bge.Error.ToString();
                    }
                }
            };
            bgWorker.RunWorkerAsync();
        }

        private void DefineBaseDados()
        {
            // Puts the chosen folder in the AppDomain's "DataDirectory" slot, which connection
            // strings can reference as |DataDirectory|.
            AppDomain.CurrentDomain.SetData("DataDirectory", LocalizacaoBaseDados);
        }

        private bool PodeConfigurar()
        {
            // An empty or null folder makes Directory.Exists return false, so the command stays
            // disabled until a real folder is chosen.
            return Directory.Exists(LocalizacaoBaseDados);
        }
    }
}

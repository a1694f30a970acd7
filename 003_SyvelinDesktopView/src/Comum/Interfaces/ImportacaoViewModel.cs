/*
 * Imports a file in two background steps that share one importer instance. Importar creates a
 * TFicheiro, gives it the context object and the logged user, and loads the file. FimLeitura then
 * saves at once when there are no errors, waits for GravarCommand when there are only warnings, or
 * undoes the load after a critical error or an exception. FimGravacao finishes the import and
 * calls NavegarFinalizar, or lists the errors and undoes. AImportar and AlteracoesPendentes decide
 * which of the three commands are enabled, and every text is read under PrefixoTraducao.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Business.Ficheiros;
using Syvelin.Desktop.View.Comum;
using Syvelin.Desktop.View.Helpers.Command;

namespace Syvelin.Desktop.View.Commum.Interfaces
{
    /// <summary>
    /// What an import page (PaginaImportacao) uses of its view model.
    /// </summary>
    public interface IImportacaoViewModel
    {
        /// <summary>
        /// Lets PaginaImportacao work with any instantiation without knowing its type arguments.
        /// </summary>
        string Localizacao { get; set; }
        ICommand CancelarCommand { get; }
        Action NavegarFinalizar { get; set; }
        object ObjectoContexto { set; }
    }

    /// <summary>
    /// Imports one file through a TFicheiro importer for the context object (creditor or ordering
    /// entity). A file without errors is saved at once; a file with only warnings waits for the
    /// operator to save or cancel; a file with a critical error is undone. The texts come from the
    /// keys PrefixoTraducao + Titulo, Importando, Sucesso, ListaErros*, Coluna*, ...
    /// </summary>
    public class ImportacaoViewModel<TFicheiro, TContexto> : AbstractViewModel, IImportacaoViewModel
        where TFicheiro : IImportacaoFicheiro, new()
        where TContexto : class
    {
        /// <summary>
        /// At most this many errors are listed.
        /// </summary>
        public const int MaximoErrosApresentados = 1000;

        private string localizacao;
        private bool aImportar;
        private bool alteracoesPendentes;
        private int progresso;
        private string estado;
        /// <summary>
        /// The list is replaced, never changed in place, so the Erros setter's notifications
        /// refresh the bound grid.
        /// </summary>
        private List<MensagemErro> erros = new List<MensagemErro>();
        private bool errosDemasiados;
        /// <summary>
        /// The importer of the current run. Importar creates it and each later step uses it,
        /// including Cancelar.
        /// </summary>
        private TFicheiro ficheiro;
        private readonly DelegateCommand importarCommand;
        private readonly DelegateCommand gravarCommand;
        private readonly DelegateCommand cancelarCommand;

        /// <summary>
        /// Called after the file was imported and saved.
        /// </summary>
        public Action NavegarFinalizar { get; set; }

        public TContexto ObjectoContexto { get; set; }

        object IImportacaoViewModel.ObjectoContexto
        {
            // A value of another type throws InvalidCastException; null passes through unchanged.
            set { ObjectoContexto = (TContexto)value; }
        }

        /// <summary>
        /// Default: "View_DD_Imp" + the importer's name without "Ficheiro" + "_", e.g.
        /// View_DD_ImpIAD_ for FicheiroIAD.
        /// </summary>
        public string PrefixoTraducao { get; set; }

        public string Localizacao
        {
            get { return localizacao; }
            set
            {
                if (localizacao == value) return;
                localizacao = value;
                OnPropertyChanged();
                // Only ImportarCommand depends on the location.
                importarCommand.RaiseCanExecuteChanged();
            }
        }

        public bool AImportar
        {
            get { return aImportar; }
            private set
            {
                if (aImportar == value) return;
                aImportar = value;
                OnPropertyChanged();
                // A running job or a pending file changes the CanExecute of all three commands.
                ActualizarComandos();
            }
        }

        /// <summary>
        /// The file was read with warnings only and waits to be saved or cancelled.
        /// </summary>
        public bool AlteracoesPendentes
        {
            get { return alteracoesPendentes; }
            private set
            {
                if (alteracoesPendentes == value) return;
                alteracoesPendentes = value;
                OnPropertyChanged();
                ActualizarComandos();
            }
        }

        public int Progresso
        {
            get { return progresso; }
            private set
            {
                if (progresso == value) return;
                progresso = value;
                OnPropertyChanged();
            }
        }

        public string Estado
        {
            get { return estado; }
            private set
            {
                if (estado == value) return;
                estado = value;
                OnPropertyChanged();
            }
        }

        public List<MensagemErro> Erros
        {
            get { return erros; }
            private set
            {
                // The setter has no equality check, so every assignment notifies, TemErros
                // included, since TemErros is derived from the list.
                erros = value;
                OnPropertyChanged();
                OnPropertyChanged("TemErros");
            }
        }

        public bool TemErros
        {
            get { return erros != null && erros.Count > 0; }
        }

        public bool ErrosDemasiados
        {
            get { return errosDemasiados; }
            private set
            {
                if (errosDemasiados == value) return;
                errosDemasiados = value;
                OnPropertyChanged();
            }
        }

        public string Titulo { get { return Texto("Titulo"); } }
        public string TextoLocalizacao { get { return Texto("Localizacao"); } }
        public string TituloErros { get { return Texto("ListaErrosTitulo"); } }
        public string TextoErrosDemasiados { get { return Texto("ListaErrosDemasiados"); } }
        public string ColunaCodigo { get { return Texto("ColunaCodigo"); } }
        public string ColunaMensagem { get { return Texto("ColunaMensagem"); } }
        public string ColunaInfTecnica { get { return Texto("ColunaInfTecnica"); } }

        public ICommand ImportarCommand
        {
            get { return importarCommand; }
        }

        public ICommand GravarCommand
        {
            get { return gravarCommand; }
        }

        /// <summary>
        /// Undoes a file waiting to be saved and clears the page; it does not navigate, so the
        /// page can run it when it is left.
        /// </summary>
        public ICommand CancelarCommand
        {
            get { return cancelarCommand; }
        }

        public ImportacaoViewModel()
        {
            // Replace removes every "Ficheiro" in the type name. For example, FicheiroMandatos
            // gives "View_DD_ImpMandatos_", so Titulo reads the key "View_DD_ImpMandatos_Titulo".
            PrefixoTraducao = "View_DD_Imp" + typeof(TFicheiro).Name.Replace("Ficheiro", "") + "_";
            importarCommand = new DelegateCommand(Importar, PodeImportar);
            // Saving is offered only for a file read with warnings only, and never while a job is
            // running.
            gravarCommand = new DelegateCommand(Gravar, () => AlteracoesPendentes && !AImportar);
            cancelarCommand = new DelegateCommand(Cancelar, () => !AImportar);
        }

        private bool PodeImportar()
        {
            // A pending file blocks a new import until it is saved or cancelled, so the importer
            // that holds it is not replaced. File.Exists is checked each time the command is
            // queried.
            return !AImportar && !AlteracoesPendentes && !string.IsNullOrEmpty(Localizacao) && File.Exists(Localizacao);
        }

        private void Importar()
        {
            Erros = new List<MensagemErro>();
            ErrosDemasiados = false;
            Progresso = 0;
            Estado = Texto("Importando");

            ficheiro = new TFicheiro();
            ficheiro.ObjectoContexto = ObjectoContexto;
            if (ContextoAplicacao.Instance.Utilizador != null)
                ficheiro.UtilizadorContexto = ContextoAplicacao.Instance.Utilizador.Utilizador;
            // The importer's progress percentages drive Progresso.
            ficheiro.ProgressChanged += (s, e) => Progresso = e.ProgressPercentage;

            // The background work loads the path chosen at the start, even if Localizacao changes
            // meanwhile.
            string caminho = Localizacao;
            EmFundo(() => ficheiro.LoadFile(caminho), FimLeitura);
        }

        private void FimLeitura(bool lido, Exception erro)
        {
            MostrarErros(erro);
            // The run continues only when there was no exception, the file loaded and there is no
            // critical error. With zero errors it saves straight away, and with warnings it waits
            // for the operator. Every other outcome undoes the load.
            if (erro == null && lido && !ficheiro.ContemErroCritico)
            {
                if (ficheiro.Erros.Count == 0)
                {
                    // Gravar starts the next job from inside this completion. EmFundo has already
                    // reset AImportar, so the save is not blocked.
                    Gravar();
                    return;
                }
                // Warnings only: the operator decides.
                AlteracoesPendentes = true;
                Estado = Texto("ListaErrosAvisoAnomalia");
                return;
            }

            ficheiro.UndoChanges();
            Estado = Texto("ErroImportacaoTitulo");
        }

        private void Gravar()
        {
            AlteracoesPendentes = false;
            Estado = Texto("Processando");
            EmFundo(() => ficheiro.SaveChanges(), FimGravacao);
        }

        private void FimGravacao(bool gravado, Exception erro)
        {
            if (erro == null && gravado)
            {
                // Reached only after a successful save; a failed save undoes the changes instead.
                ficheiro.FinalizaImportacao();
                Estado = Texto("Sucesso");
                ModernDialog.ShowMessage(Texto("Sucesso"), Titulo, MessageBoxButton.OK);
                if (NavegarFinalizar != null) NavegarFinalizar();
                return;
            }

            // The list shown after a failed save replaces the one from the read.
            MostrarErros(erro);
            ficheiro.UndoChanges();
            Estado = Texto("ErroImportacaoTitulo");
        }

        private void Cancelar()
        {
            // Only a file read with warnings and not yet saved has changes to undo here. A failed
            // read was already undone in FimLeitura.
            if (AlteracoesPendentes)
            {
                ficheiro.UndoChanges();
                AlteracoesPendentes = false;
            }
            Erros = new List<MensagemErro>();
            ErrosDemasiados = false;
            Progresso = 0;
            Estado = null;
        }

        /// <summary>
        /// Lists the importer's errors and, when the work failed with an exception, a technical
        /// error for it.
        /// </summary>
        private void MostrarErros(Exception erro)
        {
            var lista = ficheiro.Erros.ToList();
            // The exception is inserted first as a critical technical error, so it stays visible
            // even when the list is cut.
            if (erro != null)
                lista.Insert(0, new MensagemErro { Erro = ErroImportacao.ErroTecnico(), Critico = true, Tecnico = erro.ToString(), DetalhesMensagem = new object[] { erro.Message } });
            // Example: 1000 importer errors plus an exception make 1001 items. ErrosDemasiados
            // becomes true and the last importer error is left out.
            ErrosDemasiados = lista.Count > MaximoErrosApresentados;
            Erros = lista.Take(MaximoErrosApresentados).ToList();
        }

        private void EmFundo(Func<bool> trabalho, Action<bool, Exception> fim)
        {
            // Set on the UI thread before the worker starts and cleared in the completion before
            // fim runs, so fim can start another job.
            AImportar = true;
            var worker = new BackgroundWorker();
            worker.DoWork += (s, e) => e.Result = trabalho();
            worker.RunWorkerCompleted += (s, e) =>
            {
                AImportar = false;
                // The && stops early, so e.Result, which throws when the work failed, is read only
                // when e.Error is null. After a failure fim receives false together with the
                // exception.
                fim(e.Error == null && (bool)e.Result, e.Error);
            };
            worker.RunWorkerAsync();
        }

        private void ActualizarComandos()
        {
            importarCommand.RaiseCanExecuteChanged();
            gravarCommand.RaiseCanExecuteChanged();
            cancelarCommand.RaiseCanExecuteChanged();
        }

        private string Texto(string sufixo)
        {
            return TranslationManager.Instance.Translate(PrefixoTraducao + sufixo);
        }
    }
}

/*
 * Backs the export-template page. It holds search filters, option lists and result collections
 * that raise change notifications, and it creates ExportarCommand. Running that command calls
 * ExportarBeneficiarios, which writes the export inputs into ApplicationBag and only then invokes
 * the NavegarExportacao callback. Those inputs are an object, a writer function chosen by the
 * salaries permission, and back-navigation commands. The view assigns the callback when it creates
 * this model, while SeleccionaRegistos and Dispose are called from outside.
 */
using Syvelin.Business.Comum;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Resources;
using Syvelin.Utilities.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Syvelin.Desktop.View.Transferencias.Interfaces
{
    class ExportarTemplateViewModel : AbstractViewModel
    {
        /// <summary>
        /// Set by the view to its navigation method. ExportarBeneficiarios calls it last, after
        /// every bag entry is stored.
        /// </summary>
        public Action NavegarExportacao { get; set; }

        #region Pesquisa

        public const int TarefaDemoradaQuantidadeRegistos = 100;
        public const int TamanhoPagina = 500;

        #region Propriedades de Pesquisa

        private bool modoExportacao;
        public bool ModoExportacao
        {
            get { return modoExportacao; }
            set
            {
                // Each setter in this class returns early on an equal value, so re-assigning the
                // same value raises no PropertyChanged; for collections this means the same
                // instance. Otherwise OnPropertyChanged() with no name takes the name from the
                // calling setter, e.g. set_ModoExportacao gives ModoExportacao.
                if (modoExportacao == value) return;
                modoExportacao = value;
                OnPropertyChanged();
            }
        }

        private string filtroNrMandato;
        public string FiltroNrMandato
        {
            get { return filtroNrMandato; }
            set
            {
                if (filtroNrMandato == value) return;
                filtroNrMandato = value;
                OnPropertyChanged();
            }
        }

        private EstadoMandato filtroEstadoMandato;
        public EstadoMandato FiltroEstadoMandato
        {
            get { return filtroEstadoMandato; }
            set
            {
                if (filtroEstadoMandato == value) return;
                filtroEstadoMandato = value;
                OnPropertyChanged();
            }
        }

        private string filtroIban;
        public string FiltroIban
        {
            get { return filtroIban; }
            set
            {
                if (filtroIban == value) return;
                filtroIban = value;
                OnPropertyChanged();
            }
        }

        private Categoria1DD filtroCategoria1;
        public Categoria1DD FiltroCategoria1
        {
            get { return filtroCategoria1; }
            set
            {
                if (filtroCategoria1 == value) return;
                filtroCategoria1 = value;
                OnPropertyChanged();
            }
        }

        private Categoria2DD filtroCategoria2;
        public Categoria2DD FiltroCategoria2
        {
            get { return filtroCategoria2; }
            set
            {
                if (filtroCategoria2 == value) return;
                filtroCategoria2 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Categoria1DD> categorias1;
        public ObservableCollection<Categoria1DD> Categorias1
        {
            get { return categorias1; }
            set
            {
                if (categorias1 == value) return;
                categorias1 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Categoria2DD> categorias2;
        public ObservableCollection<Categoria2DD> Categorias2
        {
            get { return categorias2; }
            set
            {
                if (categorias2 == value) return;
                categorias2 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<EstadoMandato> estadosMandato;
        public ObservableCollection<EstadoMandato> EstadosMandato
        {
            get { return estadosMandato; }
            set
            {
                if (estadosMandato == value) return;
                estadosMandato = value;
                OnPropertyChanged();
            }
        }
        #endregion

        private AsyncVirtualizingCollection<BeneficiarioPesquisaDataModel> mandatos;
        public AsyncVirtualizingCollection<BeneficiarioPesquisaDataModel> Mandatos
        {
            get { return mandatos; }
            set
            {
                if (mandatos == value) return;
                mandatos = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<DataWrapper<BeneficiarioPesquisaDataModel>> registosSeleccionados;
        public ObservableCollection<DataWrapper<BeneficiarioPesquisaDataModel>> RegistosSeleccionados
        {
            get { return registosSeleccionados; }
            set
            {
                if (registosSeleccionados == value) return;
                registosSeleccionados = value;
                OnPropertyChanged();
            }
        }

        private bool emAccaoDemorada;
        public bool EmAccaoDemorada
        {
            get { return emAccaoDemorada; }
            set
            {
                if (emAccaoDemorada == value) return;
                emAccaoDemorada = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        private DelegateCommand detalheCommand;
        public ICommand DetalheCommand { get { return detalheCommand; } }

        private DelegateCommand imprimirFormularioCommand;
        public ICommand ImprimirFormularioCommand { get { return imprimirFormularioCommand; } }

        private DelegateCommand criarMovimentosCommand;
        public ICommand CriarMovimentosCommand { get { return criarMovimentosCommand; } }

        /// <summary>
        /// Created in the constructor. ExportarCommand returns this field, so bindings get the
        /// instance made there.
        /// </summary>
        private DelegateCommand exportarCommand;
        public ICommand ExportarCommand { get { return exportarCommand; } }

        #endregion

        #region Métodos

        /// <summary>
        /// Stores, in order, the object, the writer function and the two completion commands in
        /// ApplicationBag, then navigates. The navigation must stay last so the next page finds
        /// every entry already set.
        /// </summary>
        public void ExportarBeneficiarios()
        {
            BusyManager.SetBusyState();
            // The object entry is a fresh wrapper built with 0, not a record from
            // RegistosSeleccionados, so the export does not read the current selection.
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", new DataWrapper<BeneficiarioPesquisaDataModel>(0));

                // With the salaries permission, the one the beneficiaries import reads, the template is
                // written in the salary layout; otherwise in the base layout. The save-file page reads
                // this function from the bag under "ExportarFuncao".
                if (ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.PoderSalarios))
                    ApplicationBag.Instance.SetBag<Action<TextWriter, object>>("ExportarFuncao", Syvelin.Business.Transferencias.DataAccess.BeneficiarioDataAccess.ExportarSalarios);
                else
                    ApplicationBag.Instance.SetBag<Action<TextWriter, object>>("ExportarFuncao", Syvelin.Business.Transferencias.DataAccess.BeneficiarioDataAccess.ExportarBase);

            // Both completion keys get BrowseBack, so whichever of the two is executed, navigation
            // returns to the previous page.
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            // If the view has not set the callback, the bag is still filled but no navigation
            // happens.
            if (NavegarExportacao != null) NavegarExportacao.Invoke();
        }

        public bool ExistemVariosRegistosSeleccionado()
        {
            // Always true, so this check never disables the export command, whatever is selected.
            return true;
        }
        #endregion

        #region Construtor

        public ExportarTemplateViewModel()
        {
            // Pairs ExportarBeneficiarios with ExistemVariosRegistosSeleccionado as its enabling
            // check.
            exportarCommand = new DelegateCommand(this.ExportarBeneficiarios, this.ExistemVariosRegistosSeleccionado);
        }

        #endregion

        internal void SeleccionaRegistos(IList lista)
        {
            // Cast throws InvalidCastException if any item is not a
            // DataWrapper<BeneficiarioPesquisaDataModel>, and it does so before the property
            // changes. Assigning through the property raises a change unless the same collection
            // instance comes back.
            RegistosSeleccionados = lista.Cast<DataWrapper<BeneficiarioPesquisaDataModel>>().ToObservableCollection();
        }

        internal void Dispose()
        {
            // Disposes Mandatos only when it is set. This class does not implement IDisposable, so
            // its owner has to call this method itself.
            if (Mandatos != null) Mandatos.Dispose();
        }
    }
}

/*
 * Supports the user search page. It loads the permission choices and the full user list, and
 * re-queries users by login, permission and active state. It tracks the selected user, and the
 * detail command is available only while one is selected. ObterDetalhe puts that user in the
 * ApplicationBag under DetalheViewModel.ChaveUtilizador, then calls the page's navigation
 * callback, so the edit page reads the user on arrival. The page sets the navigation callback, and
 * it may be null.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    /// <summary>
    /// Procura de utilizadores por login, permissão e estado; abre o escolhido para edição.
    /// </summary>
    class ProcuraViewModel : AbstractViewModel
    {
        private string filtroLogin;
        private Permissao filtroPermissao;
        /// <summary>
        /// The active filter starts as true, so the first search returns only active users unless
        /// the box is cleared.
        /// </summary>
        private bool filtroActivo = true;
        private ObservableCollection<Permissao> permissoes;
        private ObservableCollection<Utilizador> utilizadores;
        private Utilizador utilizadorSeleccionado;

        private DelegateCommand procurarCommand;
        private DelegateCommand detalheCommand;

        /// <summary>
        /// Set by the page. When it is null, ObterDetalhe still stores the user but stays on the
        /// page.
        /// </summary>
        public Action NavegarDetalhe { get; set; }

        public ProcuraViewModel()
        {
            this.procurarCommand = new DelegateCommand(this.Procurar);
            // The detail command is enabled only while a user is selected; the
            // UtilizadorSeleccionado setter re-queries it.
            this.detalheCommand = new DelegateCommand(this.ObterDetalhe, () => this.UtilizadorSeleccionado != null);
        }

        public string FiltroLogin
        {
            get { return this.filtroLogin; }
            set
            {
                if (this.filtroLogin == value)
                    return;
                this.filtroLogin = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null não filtra por permissão.
        /// </summary>
        public Permissao FiltroPermissao
        {
            get { return this.filtroPermissao; }
            set
            {
                if (this.filtroPermissao == value)
                    return;
                this.filtroPermissao = value;
                this.OnPropertyChanged();
            }
        }

        public bool FiltroActivo
        {
            get { return this.filtroActivo; }
            set
            {
                if (this.filtroActivo == value)
                    return;
                this.filtroActivo = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Permissões do filtro; a primeira entrada (null) é "todas".
        /// </summary>
        public ObservableCollection<Permissao> Permissoes
        {
            get { return this.permissoes; }
            set
            {
                if (this.permissoes == value)
                    return;
                this.permissoes = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<Utilizador> Utilizadores
        {
            get { return this.utilizadores; }
            set
            {
                if (this.utilizadores == value)
                    return;
                this.utilizadores = value;
                this.OnPropertyChanged();
            }
        }

        public Utilizador UtilizadorSeleccionado
        {
            get { return this.utilizadorSeleccionado; }
            set
            {
                if (this.utilizadorSeleccionado == value)
                    return;
                this.utilizadorSeleccionado = value;
                this.OnPropertyChanged();
                // Changing the selection re-evaluates the detail command, so double-click and
                // button follow the grid.
                this.detalheCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand ProcurarCommand
        {
            get { return this.procurarCommand; }
        }

        public ICommand DetalheCommand
        {
            get { return this.detalheCommand; }
        }

        /// <summary>
        /// Carrega as permissões e todos os utilizadores (excepto o de sistema).
        /// </summary>
        public override void Inicializar()
        {
            var lista = PermissaoDataAccess.Obter().ToObservableCollection();
            // The null at index 0 means no permission filter. Choosing it passes null to ObtemPor.
            lista.Insert(0, null);
            this.Permissoes = lista;
            // The first list comes from ObtemTodos, so it ignores all three filters, including the
            // default active one, until Procurar runs.
            this.Utilizadores = UtilizadorDataAccess.ObtemTodos().ToObservableCollection();
        }

        public void Procurar()
        {
            // The filters are passed as they stand, with null permission meaning no filter. A new
            // collection replaces Utilizadores and notifies the grid.
            this.Utilizadores = UtilizadorDataAccess.ObtemPor(this.FiltroLogin, this.FiltroPermissao, this.FiltroActivo).ToObservableCollection();
        }

        /// <summary>
        /// Põe o utilizador escolhido em contexto para a página de edição.
        /// </summary>
        public void ObterDetalhe()
        {
            // The user must be stored before navigating, because Editar's OnNavigatedTo loads it
            // from this entry.
            ApplicationBag.Instance.SetBag<Utilizador>(DetalheViewModel.ChaveUtilizador, this.UtilizadorSeleccionado);
            if (this.NavegarDetalhe != null)
                this.NavegarDetalhe();
        }
    }
}

/*
 * Loads the banks of the current user and preselects the bank already active in ContextoAplicacao.
 * The selection command is enabled only when a different bank is picked.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Administracao
{
    /// <summary>
    /// Chooses the working bank among the banks of the logged-in user. The creditor and ordering
    /// entities in context belong to the former bank, so they are cleared.
    /// </summary>
    class SeleccaoBancoViewModel : AbstractViewModel
    {
        private List<Banco> bancos;
        private Banco bancoSelecionado;
        private readonly DelegateCommand seleccionarCommand;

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

        public Banco BancoSelecionado
        {
            get { return bancoSelecionado; }
            set
            {
                if (bancoSelecionado == value) return;
                bancoSelecionado = value;
                OnPropertyChanged();
                // Re-evaluates PodeSeleccionar on every change of selection, so the command's
                // enabled state follows the selection.
                seleccionarCommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand SeleccionarCommand
        {
            get { return seleccionarCommand; }
        }

        public SeleccaoBancoViewModel()
        {
            seleccionarCommand = new DelegateCommand(Seleccionar, PodeSeleccionar);
        }

        public override void Inicializar()
        {
            Bancos = BancoDataAccess.Obter(ContextoAplicacao.Instance.Utilizador);
            BancoSelecionado = ContextoAplicacao.Instance.Banco;
            base.Inicializar();
        }

        private bool PodeSeleccionar()
        {
            // Example: with bank A active, selecting A or nothing disables the command, while
            // selecting B enables it. Because Inicializar preselects the active bank, the command
            // starts disabled.
            return BancoSelecionado != null && BancoSelecionado != ContextoAplicacao.Instance.Banco;
        }

        private void Seleccionar()
        {
            var contexto = ContextoAplicacao.Instance;
            // Cleared before the new bank is set, so the context never pairs the new bank with
            // entities of the former one.
            contexto.EntidadeCredora = null;
            contexto.Ordenante = null;
            contexto.Banco = BancoSelecionado;
            // BancoSelecionado now equals the context bank, so this disables the command until
            // another bank is picked.
            seleccionarCommand.RaiseCanExecuteChanged();
        }
    }
}

/*
 * Adapts the generic tipologia editing screen to Categoria2DD records. Each insert, delete, cancel
 * and save is passed on to Categoria2DDDataAccess, and the editable list is loaded from it in
 * Inicializar, which Cancelar also calls to reload.
 */
using System;
using System.Linq;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;

using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Utilities.Extensions;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    public class Categorias2DDViewModel : TipologiaViewModel<Categoria2DDDataModel, Categoria2DD>
    {
        protected override bool PodeEliminar()
        {
            return ObjetoSelecionado != null;
        }

        protected override void Inserir()
        {
            // The base step runs before the data access insert, which then takes the Categoria2DD
            // of whatever ObjetoSelecionado holds afterwards.
            base.Inserir();
            Categoria2DDDataAccess.Insere(this.ObjetoSelecionado.Categoria2DD);
        }

        public override bool Cancelar()
        {
            bool result = base.Cancelar();
            if (result == true)
            {

                Categoria2DDDataAccess.Cancelar();
                this.Inicializar();
            }

            return result;
        }

        public override void Inicializar()
        {
            var GenerosUI = Categoria2DDDataAccess.ObterParaEdicao();
            this.Objetos = GenerosUI.ToObservableCollection();

            base.Inicializar();
        }

        protected override void Eliminar()
        {
            // Removal goes to the data access before base.Eliminar, while ObjetoSelecionado still
            // refers to the item.
            Categoria2DDDataAccess.Elimina(this.ObjetoSelecionado.Categoria2DD);
            base.Eliminar();
        }

        protected override void Gravar()
        {
            var result = ObtemListaErros();
            // && binds before ||, so saving stops either when a set BindingIsValid returns false
            // or when ObtemListaErros returned any message.
            if (BindingIsValid != null && BindingIsValid() == false || result.Count > 0)
            {
                if (ApresentarErroFormulario != null)
                    ApresentarErroFormulario(string.Join(Environment.NewLine, result));
                return;
            }
            Categoria2DDDataAccess.Grava();
            base.Gravar();
        }
    }
}

using Syvelin.Business.DebitosDirectos.DataModel;
using System;
using System.Collections.Generic;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    ///  ViewModel para a tipologia Categoria1DD.
    /// </summary>
    public class Categorias1DDViewModel : TipologiaViewModel<Categoria1DDDataModel, Categoria1DD>
    {
        /// <summary>
        /// Função que verifica se é possivel eliminar o objeto selecionado.
        /// </summary>
        /// <returns>Valor Boolean que indica se é possivel ou não eliminar o objeto.</returns>
        /// <remarks></remarks>
        protected override bool PodeEliminar() {
            // Any selected category may be deleted. No further check is made here.
            return ObjetoSelecionado != null;
        }

        /// <summary>
        /// Função que insere um novo objeto na lista e nos repositorios.
        /// </summary>
        /// <remarks></remarks>
        protected override void Inserir() {
            // base.Inserir runs first, and the data access then receives the Categoria1DD of
            // ObjetoSelecionado as it stands afterwards.
            base.Inserir();
            Categoria1DDDataAccess.Insere(this.ObjetoSelecionado.Categoria1DD);
        }

        /// <summary>
        /// Rejeita as alterações feitas aos objetos
        /// </summary>
        /// <remarks></remarks>
        public override bool Cancelar() {
            // The data access is reset and the list reloaded only when the base allows cancelling.
            bool podeCancelar = base.Cancelar();
            if (podeCancelar) {
                Categoria1DDDataAccess.Cancelar();
                Inicializar();
            }
            return podeCancelar;

        }

        /// <summary>
        /// Função que procura a lista que será preenchida no combobox.
        /// </summary>
        /// <remarks></remarks>
        public override void Inicializar() {
            List<Categoria1DDDataModel> listaCategoria1DD = Categoria1DDDataAccess.ObterParaEdicao();
            
            this.Objetos = listaCategoria1DD.ToObservableCollection();
            base.Inicializar();
        }

        /// <summary>
        /// Função que elimina o objeto que esta em edição.
        /// </summary>
        /// <remarks></remarks>
        protected override void Eliminar() {
            // Removed from the data access before base.Eliminar, while ObjetoSelecionado still
            // refers to it.
            Categoria1DDDataAccess.Elimina(this.ObjetoSelecionado.Categoria1DD);
            base.Eliminar();
        }

        /// <summary>
        /// Função que grava o objeto que esta em edição.
        /// </summary>
        /// <remarks>Valida se os objetos estão corretos já que podem ter passado do 2 passo.</remarks>
        protected override void Gravar() {
            List<String> listaRegrasDeNegocio = this.ObtemListaErros();
            // && binds tighter than ||. Saving is refused when the binding check exists and fails,
            // or when any business rule fails. Rule errors are shown one per line.
            if (this.BindingIsValid != null && !this.BindingIsValid() || listaRegrasDeNegocio.Count > 0) {
                if (this.ApresentarErroFormulario != null)
                    this.ApresentarErroFormulario(String.Join(System.Environment.NewLine, listaRegrasDeNegocio));
                return;
            }
            // Persisted before base.Gravar runs.
            Categoria1DDDataAccess.Grava();
            base.Gravar();
        }
    }
}

/*
 * Links the Categoria2TC grid rows with Categoria2TCDataAccess. Insert, delete, save and cancel
 * each pair the base step with the data-access call in a set order. Saving is refused while the
 * model or the bindings report errors. A confirmed cancel discards the pending changes and reloads
 * the list.
 */
using System;
using System.Collections.Generic;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// ViewModel para a tipologia Categoria2TC.
    /// </summary>
    public class Categorias2TCViewModel : TipologiaViewModel<Categoria2TCDataModel, Categoria2TC>
    {
        protected override void Inserir()
        {
            // ObjetoSelecionado is read after the base step, so the row that step leaves selected
            // is the one registered.
            base.Inserir();
            Categoria2TCDataAccess.Insere(this.ObjetoSelecionado.Categoria2TC);
        }

        public override bool Cancelar()
        {
            // The base answer is returned unchanged. A false answer makes PaginaTipologia block
            // navigation.
            bool podeCancelar = base.Cancelar();
            if (podeCancelar)
            {
                Categoria2TCDataAccess.Cancelar();
                // The reload follows the discard, so the grid drops the rows that were never
                // saved.
                Inicializar();
            }
            return podeCancelar;
        }

        public override void Inicializar()
        {
            // The list is set before base.Inicializar, so the base works on the reloaded rows.
            this.Objetos = Categoria2TCDataAccess.ObterParaEdicao().ToObservableCollection();
            base.Inicializar();
        }

        protected override void Eliminar()
        {
            // Removed from the data access while ObjetoSelecionado still refers to it.
            Categoria2TCDataAccess.Elimina(this.ObjetoSelecionado.Categoria2TC);
            base.Eliminar();
        }

        protected override void Gravar()
        {
            List<string> erros = this.ObtemListaErros();
            // Saving is blocked by an invalid binding or by at least one error. A null
            // BindingIsValid leaves only the error count to decide.
            if (this.BindingIsValid != null && !this.BindingIsValid() || erros.Count > 0)
            {
                if (this.ApresentarErroFormulario != null)
                    this.ApresentarErroFormulario(String.Join(Environment.NewLine, erros));
                return;
            }
            Categoria2TCDataAccess.Grava();
            base.Gravar();
        }
    }
}

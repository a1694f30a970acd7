/*
 * Keeps the Swift lookup rows the grid edits in step with SwiftDataAccess. It also supplies the
 * sorted country list for the grid's country column. Each grid action runs the base step and the
 * data-access step in a fixed order. Saving happens only after validation passes, and cancelling
 * discards the pending changes and reloads both lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// ViewModel para a tipologia Swift.
    /// </summary>
    public class SwiftsViewModel : TipologiaViewModel<SwiftDataModel, Swift>
    {
        /// <summary>
        /// Backing field for Paises. The setter skips the notification when the same collection is
        /// assigned again.
        /// </summary>
        private ObservableCollection<Pais> paises;

        /// <summary>
        /// Países que a coluna País oferece.
        /// </summary>
        public ObservableCollection<Pais> Paises
        {
            get { return paises; }
            set
            {
                if (paises == value) return;
                paises = value;
                OnPropertyChanged();
            }
        }

        protected override void Inserir()
        {
            // The base runs first, and Insere then takes the Swift of whatever row
            // ObjetoSelecionado points to.
            base.Inserir();
            SwiftDataAccess.Insere(this.ObjetoSelecionado.Swift);
        }

        public override bool Cancelar()
        {
            bool podeCancelar = base.Cancelar();
            if (podeCancelar)
            {
                SwiftDataAccess.Cancelar();
                // Inicializar also reloads Paises, so a confirmed cancel refreshes both the
                // countries and the Swift rows.
                Inicializar();
            }
            return podeCancelar;
        }

        public override void Inicializar()
        {
            // Countries are loaded before the rows and sorted by Codigo. This way the column's
            // choices are in place when Objetos changes.
            this.Paises = PaisDataAccess.ObterTodos().OrderBy(p => p.Codigo).ToObservableCollection();
            this.Objetos = SwiftDataAccess.ObterParaEdicao().ToObservableCollection();
            base.Inicializar();
        }

        protected override void Eliminar()
        {
            // Removed from the data access while ObjetoSelecionado still refers to it.
            SwiftDataAccess.Elimina(this.ObjetoSelecionado.Swift);
            base.Eliminar();
        }

        protected override void Gravar()
        {
            List<string> erros = this.ObtemListaErros();
            // && binds before ||: any error, or a failed binding check, stops the save, and a null
            // BindingIsValid is simply not consulted.
            if (this.BindingIsValid != null && !this.BindingIsValid() || erros.Count > 0)
            {
                if (this.ApresentarErroFormulario != null)
                    this.ApresentarErroFormulario(String.Join(Environment.NewLine, erros));
                return;
            }
            // Grava runs only after validation passes, and base.Gravar runs after it.
            SwiftDataAccess.Grava();
            base.Gravar();
        }
    }
}

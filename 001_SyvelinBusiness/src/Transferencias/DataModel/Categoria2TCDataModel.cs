/*
 * Wraps a Categoria2TC entity for binding, forwarding each property to the wrapped entity and
 * raising a change notification only when the value actually changes. Besides the entity fields it
 * keeps one flag of its own, TemDadosAssociados, which is stored in the data model rather than in
 * the entity.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;

using LinqKit;

using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Transferencias.DataAccess;


namespace Syvelin.Business.Transferencias.DataModel
{
    public class Categoria2TCDataModel : DataModelBaseValidator<Categoria2TC>
    {
        #region Propriedades

        /// <summary>
        /// Backing field for TemDadosAssociados; it lives only in this data model and is never
        /// written to the entity.
        /// </summary>
        private bool temDadosAssociados;

        public Categoria2TC Categoria2TC
        {
            get { return Instance; }
            set
            {
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("Categoria2TC");
            }
        }

        #endregion

        #region Construtores

        /// <summary>
        /// cria datamodel com categoria2tc novo
        /// </summary>
        public Categoria2TCDataModel() : base(new Categoria2TC()) { InitNovo(); Init(); }

        /// <summary>
        /// cria datamodel com categoria2tc preenchido
        /// </summary>
        /// <param name="categoria2tc"></param>
        public Categoria2TCDataModel(Categoria2TC categoria2tc) : base(categoria2tc) { Init(); }

        #endregion

        #region propriedade categoria2tc
        /// <summary>
        /// Identificador único da Categoria2TC
        /// </summary>
        public int Id
        {
            get { return Categoria2TC.Id; }
          set
            {
                if (Categoria2TC.Id == value) return;
                Categoria2TC.Id = value;
                OnPropertyChanged("Id");
            }
        }

        public string Descricao
        {
            get { return Categoria2TC.Descricao; }
            set
            {
                if (Categoria2TC.Descricao == value) return;
                Categoria2TC.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }
        public ICollection<Beneficiario> Beneficiarios
        {
            get { return Categoria2TC.Beneficiarios; }
            set
            {
                // The comparison is on the collection reference, so changes to the items inside
                // the current collection raise no notification from this setter.
                if (Categoria2TC.Beneficiarios == value) return;
                Categoria2TC.Beneficiarios = value;
                OnPropertyChanged("Beneficiarios");
            }
        }
        public bool TemDadosAssociados
        {
            get { return temDadosAssociados; }
            set 
            {
                if (temDadosAssociados == value) return;
                temDadosAssociados = value;
                // This passes null instead of a property name, which under the
                // INotifyPropertyChanged convention tells bound views that every property may have
                // changed, not just this flag.
                OnPropertyChanged(null);
            }
        }
        #endregion 

    }
}

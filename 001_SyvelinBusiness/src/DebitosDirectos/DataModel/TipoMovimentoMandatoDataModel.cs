/*
 * Wraps a TipoMovimentoMandato entity in a data model that exposes its fields as bindable
 * properties. Each setter writes through to the wrapped entity and raises a change notification
 * only when the value differs. The entity itself lives in the base class's Instance, so replacing
 * it through TipoMovimentoMandato changes what every other property reads and writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Linq.Expressions;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using LinqKit;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class TipoMovimentoMandatoDataModel : DataModelBaseValidator<TipoMovimentoMandato>
    {
        /// <summary>
        /// Replacing the wrapped entity raises a notification under this property's name only; the
        /// other properties are not announced, even though they now read from the new instance.
        /// </summary>
        public TipoMovimentoMandato TipoMovimentoMandato
        {
            get { return Instance; }
            set
            {
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("TipoMovimentoMandato");
            }
        }
        /// <summary>
        /// cria datamodel com tipomovimentomandato novo
        /// </summary>
        public TipoMovimentoMandatoDataModel()
            : base(new TipoMovimentoMandato())
        {
            // InitNovo runs only for a newly created entity, and always before Init; the
            // constructor that wraps an existing entity calls Init alone.
            InitNovo();
            Init();
        }
        /// <summary>
        /// cria datamodel com tipomovimentomandato preenchido
        /// </summary>
        public TipoMovimentoMandatoDataModel(TipoMovimentoMandato tipomovimentomandato) : base(tipomovimentomandato) { Init(); }

        #region propriedade tipomovimentomandato

        public Int32 Id
        {
            get { return TipoMovimentoMandato.Id; }
            set
            {
                if (TipoMovimentoMandato.Id == value) return;
                TipoMovimentoMandato.Id = value;
                OnPropertyChanged("Id");
            }
        }
        public String CodigoTipoMovimentoMandato
        {
            get { return TipoMovimentoMandato.CodigoTipoMovimentoMandato; }
            set
            {
                if (TipoMovimentoMandato.CodigoTipoMovimentoMandato == value) return;
                TipoMovimentoMandato.CodigoTipoMovimentoMandato = value;
                OnPropertyChanged("CodigoTipoMovimentoMandato");
            }
        }
        public String Descricao
        {
            get { return TipoMovimentoMandato.Descricao; }
            set
            {
                if (TipoMovimentoMandato.Descricao == value) return;
                TipoMovimentoMandato.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }
        public ICollection<Mandato> Mandatos
        {
            get { return TipoMovimentoMandato.Mandatos; }
            set
            {
                // The comparison is on the collection reference, so assigning a different
                // collection with the same items still notifies. Adding or removing items inside
                // the current collection never passes through this setter.
                if (TipoMovimentoMandato.Mandatos == value) return;
                TipoMovimentoMandato.Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }
        #endregion propriedade tipomovimentomandato
    }
}

/*
 * View-side wrapper for a direct debit file that keeps a bindable collection of movement data
 * models and their running totals. Init loads the movements from the data access layer and
 * subscribes to the file's own, each movement's and the collection's change events. Whenever an
 * amount, a movement or the collection changes, the count and total amount are recomputed. Adding,
 * removing or clearing movements marks the model dirty, which TemDadosAlterados reports alongside
 * the base change check. PersistirMovimentos copies the current movements into the file's single
 * batch before saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Utilities;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class FicheiroDDDataModel : DataModelBaseValidator<FicheiroDD>, IDataErrorInfo
    {
        #region Dados

        /// <summary>
        /// Set by collection changes after Init and cleared by Init and LimparDirty; it sees only
        /// movements added or removed, not field edits inside a movement.
        /// </summary>
        private bool isDirty;
        private decimal montanteTotal;
        private string referenciaUtilizador;
        private int totalRegistos;
        private DateTime? dataUltimoRetorno;
        private ObservableCollection<MovimentoDDDataModel> movimentos;

        #endregion

        #region Propriedades e propriedades de execução

        /// <summary>
        /// Derived value written by CalculaTotalizadores; the equality check keeps repeated
        /// recalculations from raising change notifications.
        /// </summary>
        public decimal MontanteTotal
        {
            get { return montanteTotal; }
            set
            {
                if (montanteTotal == value) return;
                montanteTotal = value;
                OnPropertyChanged();
            }
        }

        [EspacoRedundanteAttribute(ErrorMessageResourceName = "Model_EspacoRedundante")]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        public string ReferenciaUtilizador
        {
            get { return referenciaUtilizador; }
            set
            {
                if (referenciaUtilizador == value) return;
                referenciaUtilizador = value;
                OnPropertyChanged();
            }
        }

        public int TotalRegistos
        {
            get { return totalRegistos; }
            set
            {
                if (totalRegistos == value) return;
                totalRegistos = value;
                OnPropertyChanged();
            }
        }

        public DateTime? DataUltimoRetorno
        {
            get { return dataUltimoRetorno; }
            set
            {
                if (dataUltimoRetorno == value) return;
                dataUltimoRetorno = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<MovimentoDDDataModel> Movimentos
        {
            get { return movimentos; }
            set
            {
                if (movimentos == value) return;
                movimentos = value;
                OnPropertyChanged();
            }
        }

        //Edição das referências. Faz-se desta forma por motivos de desempenho na BD.
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_FicheiroDD_ReferenciaCredor_Required", AllowEmptyStrings = true)]
        public string ReferenciaCredorEdicao
        {
            // Reads and writes ReferenciaCredor directly, so both properties share one stored
            // value; the PropertyChanged handler forwards the change notice to this name.
            get { return ReferenciaCredor; }
            set { ReferenciaCredor = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// The order matters: the property handler is attached before Movimentos is assigned, so
        /// assigning it triggers a first total, and the collection handler is attached last, so
        /// loading the stored movements does not mark the model dirty.
        /// </summary>
        internal override void Init()
        {
            isDirty = false;
            PropertyChanged += FicheiroDataModel_PropertyChanged;

            Movimentos = new ObservableCollection<MovimentoDDDataModel>();
            foreach (var movimento in FicheiroDDDataAccess.ObtemMovimentosConstrucao(FicheiroDD))
            {
                // Each loaded movement goes through AdicionaMovimento so its amount changes are
                // watched from the start.
                AdicionaMovimento(new MovimentoDDDataModel(movimento));
            }
            // Explicit recalculation, since the collection events were not yet being listened to
            // while the items were added.
            CalculaTotalizadores();

            Movimentos.CollectionChanged += Movimentos_CollectionChanged;
        }

        /// <summary>
        /// Any add, remove or clear after Init marks the file as changed and refreshes the count
        /// and total.
        /// </summary>
        void Movimentos_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            isDirty = true;
            CalculaTotalizadores();
        }

        private void FicheiroDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => Movimentos))
            {
                CalculaTotalizadores();
            }

            // Keeps bindings on ReferenciaCredorEdicao in step when ReferenciaCredor is set
            // directly.
            if (e.PropertyName == Member.NameOf(() => ReferenciaCredor))
            {
                OnPropertyChanged(Member.NameOf(() => ReferenciaCredorEdicao));
            }
        }

        /// <summary>
        /// Sums MontanteEdicao over all movements; for example, movements of 10.50 and 4.50 give
        /// MontanteTotal 15.00 and TotalRegistos 2.
        /// </summary>
        private void CalculaTotalizadores()
        {
            decimal montanteEdicao = 0;
            foreach (var movimento in Movimentos)
            {
                montanteEdicao += movimento.MontanteEdicao;
            }

            TotalRegistos = Movimentos == null ? 0 : Movimentos.Count;
            MontanteTotal = montanteEdicao;
        }

        public bool ExistemRegistos()
        {
            return Movimentos != null && Movimentos.Count > 0;
        }

        /// <summary>
        /// Subscribes to the movement's changes and adds it only if the collection does not already
        /// hold it; after Init the add fires CollectionChanged, which marks the model dirty.
        /// </summary>
        public void AdicionaMovimento(MovimentoDDDataModel m)
        {
            m.PropertyChanged += MovimentoDataModel_PropertyChanged;
            if (!Movimentos.Contains(m)) Movimentos.Add(m);
        }

        /// <summary>
        /// Only changes to Montante or MontanteEdicao affect the totals, so other movement
        /// properties are ignored.
        /// </summary>
        private void MovimentoDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var m = (MovimentoDDDataModel)sender;
            if (e.PropertyName == Member.NameOf(() => m.Montante) || e.PropertyName == Member.NameOf(() => m.MontanteEdicao))
            {
                CalculaTotalizadores();
            }
        }

        /// <summary>
        /// Detaches every movement handler and deletes the movements through the data access layer
        /// before clearing the collection, because the delete call receives that same collection;
        /// the clear then brings the totals to zero.
        /// </summary>
        public void LimpaMovimentos()
        {
            foreach (var m in Movimentos)
            {
                m.PropertyChanged -= MovimentoDataModel_PropertyChanged;
            }
            MovimentoDDDataAccess.Eliminar(Movimentos);
            Movimentos.Clear();
        }

        /// <summary>
        /// Unsubscribing first stops a removed movement from still updating this file's totals.
        /// </summary>
        public void RemoveMovimento(MovimentoDDDataModel m)
        {
            m.PropertyChanged -= MovimentoDataModel_PropertyChanged;
            Movimentos.Remove(m);
        }

        /// <summary>
        /// True when movements were added or removed, or when the base check finds changes in the
        /// wrapped entity.
        /// </summary>
        public override bool TemDadosAlterados
        {
            get
            {
                return isDirty || base.TemDadosAlterados;
            }
        }

        //Deve ser usado apenas numa lógica de persistência.
        public void PersistirMovimentos()
        {
            // Enumerable.Single throws unless the file has exactly one batch.
            LoteDD lote = Lotes.Single();

            //Atualiza os movimentos a processar
            lote.Movimentos.Clear();
            // The batch list is rebuilt from the current movements, so removed ones drop out and
            // each entity appears once.
            foreach (MovimentoDDDataModel m in Movimentos)
            {
                if (!lote.Movimentos.Contains(m.MovimentoDD)) lote.Movimentos.Add(m.MovimentoDD);
            }
        }

        //Para ser usado apenas numa lógica de criação.
        internal void LimparDirty()
        {
            // Lets creation code start from a clean state after adding its initial movements.
            isDirty = false;
        }

        /// <summary>
        /// Starts from the base errors for the named property and appends errors that belong to
        /// this wrapper.
        /// </summary>
        public override System.Collections.Generic.List<string> GetErrors(string parameter = null)
        {
            var l = base.GetErrors(parameter);
            // ReferenciaCredorEdicao carries no stored value of its own, so it also shows the
            // errors found for ReferenciaCredor.
            if (parameter == Member.NameOf(() => ReferenciaCredorEdicao)) l.AddRange(GetErrors(Member.NameOf(() => ReferenciaCredor)));

            // A full check with no property name, or one asking for Movimentos, also collects
            // every movement's own errors.
            if (string.IsNullOrEmpty(parameter) || parameter == Member.NameOf(() => Movimentos))
            {
                foreach (var movimento in Movimentos)
                {
                    l.AddRange(movimento.GetErrors());
                }
            }

            return l;
        }

        #endregion

        #region Dados e propriedades transpostos do modelo

        /// <summary>
        /// Exposes the wrapped entity held by the base class; replacing it raises the notice under
        /// this name.
        /// </summary>
        public FicheiroDD FicheiroDD
        {
            get { return Instance; }
            set
            {
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("FicheiroDD");
            }
        }

        /// <summary>
        /// The parameterless constructor wraps a new entity and runs InitNovo before the shared
        /// Init; the other constructor wraps an existing entity and runs Init only.
        /// </summary>
        public FicheiroDDDataModel()
            : base(new FicheiroDD())
        {
            InitNovo();
            Init();
        }

        public FicheiroDDDataModel(FicheiroDD ficheirodd)
            : base(ficheirodd)
        {
            Init();
        }

        /// <summary>
        /// Each property below reads and writes the wrapped entity directly and raises a notice
        /// only when the value really changes.
        /// </summary>
        public int Id
        {
            get { return FicheiroDD.Id; }
            set
            {
                if (FicheiroDD.Id == value) return;
                FicheiroDD.Id = value;
                OnPropertyChanged("Id");
            }
        }
        public int EntidadeCredoraId
        {
            get { return FicheiroDD.EntidadeCredoraId; }
            set
            {
                if (FicheiroDD.EntidadeCredoraId == value) return;
                FicheiroDD.EntidadeCredoraId = value;
                OnPropertyChanged("EntidadeCredoraId");
            }
        }
        public bool Gerado
        {
            get { return FicheiroDD.Gerado; }
            set
            {
                if (FicheiroDD.Gerado == value) return;
                FicheiroDD.Gerado = value;
                OnPropertyChanged("Gerado");
            }
        }
        public string ReferenciaFicheiro
        {
            get { return FicheiroDD.ReferenciaFicheiro; }
            set
            {
                if (FicheiroDD.ReferenciaFicheiro == value) return;
                FicheiroDD.ReferenciaFicheiro = value;
                OnPropertyChanged("ReferenciaFicheiro");
            }
        }
        public string ReferenciaCredor
        {
            get { return FicheiroDD.ReferenciaCredor; }
            set
            {
                if (FicheiroDD.ReferenciaCredor == value) return;
                FicheiroDD.ReferenciaCredor = value;
                OnPropertyChanged("ReferenciaCredor");
            }
        }
        public DateTime DataCriacao
        {
            get { return FicheiroDD.DataCriacao; }
            set
            {
                if (FicheiroDD.DataCriacao == value) return;
                FicheiroDD.DataCriacao = value;
                OnPropertyChanged("DataCriacao");
            }
        }
        public DateTime? DataEnvio
        {
            get { return FicheiroDD.DataEnvio; }
            set
            {
                if (FicheiroDD.DataEnvio == value) return;
                FicheiroDD.DataEnvio = value;
                OnPropertyChanged("DataEnvio");
            }
        }
        public int? CodigoRetornoId
        {
            get { return FicheiroDD.CodigoRetornoId; }
            set
            {
                if (FicheiroDD.CodigoRetornoId == value) return;
                FicheiroDD.CodigoRetornoId = value;
                OnPropertyChanged("CodigoRetornoId");
            }
        }
        public CodigoRetorno CodigoRetorno
        {
            get { return FicheiroDD.CodigoRetorno; }
            set
            {
                if (FicheiroDD.CodigoRetorno == value) return;
                FicheiroDD.CodigoRetorno = value;
                OnPropertyChanged("CodigoRetorno");
            }
        }
        public EntidadeCredora EntidadeCredora
        {
            get { return FicheiroDD.EntidadeCredora; }
            set
            {
                if (FicheiroDD.EntidadeCredora == value) return;
                FicheiroDD.EntidadeCredora = value;
                OnPropertyChanged("EntidadeCredora");
            }
        }
        /// <summary>
        /// PersistirMovimentos relies on this collection holding exactly one batch.
        /// </summary>
        public ICollection<LoteDD> Lotes
        {
            get { return FicheiroDD.Lotes; }
            set
            {
                if (FicheiroDD.Lotes == value) return;
                FicheiroDD.Lotes = value;
                OnPropertyChanged("Lotes");
            }
        }

        #endregion
    }
}

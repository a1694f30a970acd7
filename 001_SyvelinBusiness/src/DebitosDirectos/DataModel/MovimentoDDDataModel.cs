/*
 * Wraps a MovimentoDD entity for editing and data binding. Plain properties read and write the
 * wrapped instance directly and raise a change notification only when the value differs. The
 * Edicao properties carry the validation attributes, normalize input and then raise a notification
 * for every property. The model subscribes to its own change events in Init, so assigning a
 * mandate copies that mandate's next-collection amount into the amount. GetErrors adds the errors
 * of each underlying property to those of its Edicao counterpart.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syvelin.Model;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Utilities;

#endregion

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    /// <summary>
    /// Validation and error reporting build on the base validator over the wrapped instance; this
    /// class adds the attributes on the Edicao properties and the error mapping in GetErrors.
    /// </summary>
    public class MovimentoDDDataModel : DataModelBaseValidator<MovimentoDD>, IDataErrorInfo
    {
        #region Campos Complementares

        public MovimentoDD MovimentoDD
        {
            get { return Instance; }
            set
            {
                // Replacing the whole wrapped instance raises a notification only for MovimentoDD
                // itself, not for each property that reads from it, so bindings to those
                // properties are not refreshed by this setter alone.
                if (Instance == value) return;

                Instance = value;

                OnPropertyChanged("MovimentoDD");
            }
        }

        #endregion

        #region Construtores

        public MovimentoDDDataModel()
            : base(new MovimentoDD())
        {
            // Only a freshly created entity goes through InitNovo, and it runs before Init; the
            // constructor that takes an existing entity skips it.
            InitNovo();

            Init();
        }

        public MovimentoDDDataModel(MovimentoDD movimentodd)
            : base(movimentodd)
        {
            // Both constructors must reach Init, or the rule that assigning a mandate fills in the
            // amount would not run.
            Init();
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Each plain property follows the same pattern: read from and write to the wrapped entity,
        /// and return early on an equal value so that no notification is raised. For nullable types
        /// the lifted equality treats two nulls as equal.
        /// </summary>
        public int Id
        {
            get { return MovimentoDD.Id; }
            set
            {
                if (MovimentoDD.Id == value) return;

                MovimentoDD.Id = value;

                OnPropertyChanged("Id");
            }
        }

        public int MandatoId
        {
            get { return MovimentoDD.MandatoId; }
            set
            {
                if (MovimentoDD.MandatoId == value) return;

                MovimentoDD.MandatoId = value;

                OnPropertyChanged("MandatoId");
            }
        }

        public int? MandatoVersaoId
        {
            get { return MovimentoDD.MandatoVersaoId; }
            set
            {
                if (MovimentoDD.MandatoVersaoId == value) return;

                MovimentoDD.MandatoVersaoId = value;

                OnPropertyChanged("MandatoVersaoId");
            }
        }

        public int? LoteId
        {
            get { return MovimentoDD.LoteId; }
            set
            {
                if (MovimentoDD.LoteId == value) return;

                MovimentoDD.LoteId = value;

                OnPropertyChanged("LoteId");
            }
        }

        public int? CodigoServicoId
        {
            get { return MovimentoDD.CodigoServicoId; }
            set
            {
                if (MovimentoDD.CodigoServicoId == value) return;

                MovimentoDD.CodigoServicoId = value;

                OnPropertyChanged("CodigoServicoId");
            }
        }

        public int? TipoMovimentoCobrancaId
        {
            get { return MovimentoDD.TipoMovimentoCobrancaId; }
            set
            {
                if (MovimentoDD.TipoMovimentoCobrancaId == value) return;

                MovimentoDD.TipoMovimentoCobrancaId = value;

                OnPropertyChanged("TipoMovimentoCobrancaId");
            }
        }

        public decimal Montante
        {
            get { return MovimentoDD.Montante; }
            set
            {
                if (MovimentoDD.Montante == value) return;

                MovimentoDD.Montante = value;

                OnPropertyChanged("Montante");
            }
        }

        public DateTime? DataLancamento
        {
            get { return MovimentoDD.DataLancamento; }
            set
            {
                if (MovimentoDD.DataLancamento == value) return;

                MovimentoDD.DataLancamento = value;

                OnPropertyChanged("DataLancamento");
            }
        }

        public DateTime? DataUltimoRetorno
        {
            get { return MovimentoDD.DataUltimoRetorno; }
            set
            {
                if (MovimentoDD.DataUltimoRetorno == value) return;

                MovimentoDD.DataUltimoRetorno = value;

                OnPropertyChanged("DataUltimoRetorno");
            }
        }

        public DateTime? DataLiquidacao
        {
            get { return MovimentoDD.DataLiquidacao; }
            set
            {
                if (MovimentoDD.DataLiquidacao == value) return;

                MovimentoDD.DataLiquidacao = value;

                OnPropertyChanged("DataLiquidacao");
            }
        }

        public string ReferenciaMovimento
        {
            get { return MovimentoDD.ReferenciaMovimento; }
            set
            {
                if (MovimentoDD.ReferenciaMovimento == value) return;

                MovimentoDD.ReferenciaMovimento = value;

                OnPropertyChanged("ReferenciaMovimento");
            }
        }

        public string ReferenciaUtilizador
        {
            get { return MovimentoDD.ReferenciaUtilizador; }
            set
            {
                if (MovimentoDD.ReferenciaUtilizador == value) return;

                MovimentoDD.ReferenciaUtilizador = value;

                OnPropertyChanged("ReferenciaUtilizador");
            }
        }

        public string InfAdicional
        {
            get { return MovimentoDD.InfAdicional; }
            set
            {
                if (MovimentoDD.InfAdicional == value) return;

                MovimentoDD.InfAdicional = value;

                OnPropertyChanged("InfAdicional");
            }
        }

        public int? EstadoMovimentoId
        {
            get { return MovimentoDD.EstadoMovimentoId; }
            set
            {
                if (MovimentoDD.EstadoMovimentoId == value) return;

                MovimentoDD.EstadoMovimentoId = value;

                OnPropertyChanged("EstadoMovimentoId");
            }
        }

        public int? CodigoRetornoId
        {
            get { return MovimentoDD.CodigoRetornoId; }
            set
            {
                if (MovimentoDD.CodigoRetornoId == value) return;

                MovimentoDD.CodigoRetornoId = value;

                OnPropertyChanged("CodigoRetornoId");
            }
        }

        public CodigoRetorno CodigoRetorno
        {
            get { return MovimentoDD.CodigoRetorno; }
            set
            {
                if (MovimentoDD.CodigoRetorno == value) return;

                MovimentoDD.CodigoRetorno = value;

                OnPropertyChanged("CodigoRetorno");
            }
        }

        public CodigoServico CodigoServico
        {
            get { return MovimentoDD.CodigoServico; }
            set
            {
                if (MovimentoDD.CodigoServico == value) return;

                MovimentoDD.CodigoServico = value;

                OnPropertyChanged("CodigoServico");
            }
        }

        public EstadoMovimento EstadoMovimento
        {
            get { return MovimentoDD.EstadoMovimento; }
            set
            {
                if (MovimentoDD.EstadoMovimento == value) return;

                MovimentoDD.EstadoMovimento = value;

                OnPropertyChanged("EstadoMovimento");
            }
        }

        public LoteDD Lote
        {
            get { return MovimentoDD.Lote; }
            set
            {
                if (MovimentoDD.Lote == value) return;

                MovimentoDD.Lote = value;

                OnPropertyChanged("Lote");
            }
        }

        /// <summary>
        /// Because this setter raises "Mandato", assigning a mandate here also triggers the handler
        /// that resets the amount.
        /// </summary>
        public Mandato Mandato
        {
            get { return MovimentoDD.Mandato; }
            set
            {
                if (MovimentoDD.Mandato == value) return;

                MovimentoDD.Mandato = value;

                OnPropertyChanged("Mandato");
            }
        }

        public MandatoVersao MandatoVersao
        {
            get { return MovimentoDD.MandatoVersao; }
            set
            {
                if (MovimentoDD.MandatoVersao == value) return;

                MovimentoDD.MandatoVersao = value;

                OnPropertyChanged("MandatoVersao");
            }
        }

        public TipoMovimentoCobranca TipoMovimentoCobranca
        {
            get { return MovimentoDD.TipoMovimentoCobranca; }
            set
            {
                if (MovimentoDD.TipoMovimentoCobranca == value) return;

                MovimentoDD.TipoMovimentoCobranca = value;

                OnPropertyChanged("TipoMovimentoCobranca");
            }
        }

        /// <summary>
        /// The range starts at 0.01, so a zero or negative amount is reported as an error on this
        /// property.
        /// </summary>
        [LocalizedRange(0.01d, Double.MaxValue, ErrorMessageResourceName = "Business_MovimentoDDDataModel_Montante_Positivo")]
        public decimal MontanteEdicao
        {
            get { return Montante; }
            set
            {
                // Math.Round on a decimal with two places uses midpoint-to-even by default: 10.125
                // becomes 10.12 and 10.135 becomes 10.14.
                decimal valorArrendondado = Math.Round(value, 2);

                // The check uses the rounded value, so entering 5.001 when the amount is already
                // 5.00 changes nothing and raises no event.
                if (MontanteEdicao == valorArrendondado) return;

                Montante = valorArrendondado;

                // A null property name asks listeners to refresh every binding, so the validation
                // state of all fields is re-read. The handler below ignores a null name, so this
                // does not loop.
                OnPropertyChanged(null); // Todos
                OnPropertyChanged(Member.NameOf(() => Montante));
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Business_MovimentoDDDataModel_DataLancamento_Required", AllowEmptyStrings = false)]
        public DateTime? DataLancamentoEdicao
        {
            get { return DataLancamento; }
            set
            {
                if (DataLancamentoEdicao == value) return;

                // Only the date part is stored, so an input at 14:30 is saved as midnight of that
                // day.
                DataLancamento = value == null ? (DateTime?)null : value.Value.Date;

                // The earlier check compares the raw input, so a new time on the same day still
                // passes it. DataLancamento then sees an equal value and raises nothing, but the
                // two notifications here are still raised.
                OnPropertyChanged(null); // Todos
                OnPropertyChanged(Member.NameOf(() => DataLancamento));
            }
        }

        /// <summary>
        /// This property has no attribute; it exists so edits broadcast a full refresh and so
        /// GetErrors can map errors from ReferenciaUtilizador onto it.
        /// </summary>
        public string ReferenciaUtilizadorEdicao
        {
            get { return ReferenciaUtilizador; }
            set
            {
                if (ReferenciaUtilizadorEdicao == value) return;

                ReferenciaUtilizador = value;

                OnPropertyChanged(null); // Todos
                OnPropertyChanged(Member.NameOf(() => ReferenciaUtilizador));
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Business_MovimentoDDDataModel_Mandato_Required")]
        public Mandato MandatoEdicao
        {
            get { return Mandato; }
            set
            {
                if (MandatoEdicao == value) return;

                // The Mandato setter raises "Mandato", which makes the handler set the amount. The
                // explicit notification two lines down runs the handler again, and the second pass
                // returns early in MontanteEdicao because the value is already equal.
                Mandato = value;

                OnPropertyChanged(null); // Todos
                OnPropertyChanged(Member.NameOf(() => Mandato));
            }
        }

        #endregion

        #region Métodos Internos

        internal override void Init()
        {
            // The handler is added each time Init runs, so Init must run only once per instance,
            // or the handler would fire several times per change.
            PropertyChanged += MovimentoDDDataModel_PropertyChanged;
            
            base.Init();
        }

        #region Eventos

        /// <summary>
        /// The handler reacts only to the mandate names. The amount it sets is a default that the
        /// user may overwrite afterwards.
        /// </summary>
        private void MovimentoDDDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Alteração do mandato atualiza o montante
            if (e.PropertyName == Member.NameOf(() => Mandato) || e.PropertyName == Member.NameOf(() => MandatoEdicao))
            {
                // Clearing the mandate leaves the current amount as it is.
                if (Mandato != null)
                {
                    // A mandate without MontProxCobranca sets the amount to 0, which fails the
                    // range rule on MontanteEdicao until the user enters a positive value.
                    MontanteEdicao = Mandato.MontProxCobranca.HasValue ? Mandato.MontProxCobranca.Value : 0M; // Meter como por defeito (pode ser alterado pelo utilizador)
                }
            }
        }

        #endregion

        #endregion

        #region IDataErrorInfo

        public override List<string> GetErrors(string propertyName = null)
        {
            var errors = base.GetErrors(propertyName);

            // The recursive calls pass the underlying names, which match none of the three checks,
            // so each recursion stops after one level. With a null property name no check matches
            // and only the base errors are returned.
            if (propertyName == Member.NameOf(() => DataLancamentoEdicao)) errors.AddRange(GetErrors(Member.NameOf(() => DataLancamento)));
            if (propertyName == Member.NameOf(() => MontanteEdicao)) errors.AddRange(GetErrors(Member.NameOf(() => Montante)));
            if (propertyName == Member.NameOf(() => ReferenciaUtilizadorEdicao)) errors.AddRange(GetErrors(Member.NameOf(() => ReferenciaUtilizador)));

            return errors;
        }

        #endregion
    }
}

/*
 * Presents one or two credit-transfer movements as a single editable, validatable item. Movimento1
 * is the main movement and is read by most getters, while Movimento2 is optional and may be null.
 * Shared fields (Beneficiario, DataLancamento, ServicoUrgencia, ReferenciaUtilizador,
 * InfAdicional) are written to both movements. Moeda, CategoriaMotivoCobranca and Montante1 go
 * only to Movimento1, and Montante2 only to Movimento2. Validation merges the base attribute
 * checks, each movement's own errors and the cross-field rules in GetErrors, and exposes them
 * through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Business.Transferencias.DataModel
{
    /// <summary>
    /// The base wraps an EmptyModel, so this object keeps no data of its own; everything is held by
    /// the two movement fields.
    /// </summary>
    public class MovimentoTCAgregadoDataModel : DataModelBaseValidator<EmptyModel>, IDataErrorInfo
    {
        private MovimentoTCDataModel movimento1;
        private MovimentoTCDataModel movimento2;

        public MovimentoTCAgregadoDataModel()
            : base( new EmptyModel())
        {
            // Most getters dereference Movimento1 without a null check, so it must be non-null
            // before any property is read; Movimento2 may stay null.
            Movimento1 = new MovimentoTCDataModel();
            Movimento2 = null;
        }

        public MovimentoTCAgregadoDataModel(MovimentoTCDataModel movimento1, MovimentoTCDataModel movimento2)
            : base( new EmptyModel())
        {
            Movimento1 = movimento1;
            Movimento2 = movimento2;
        }

        public MovimentoTCAgregadoDataModel(MovimentoTCDataModel movimento1)
            : base( new EmptyModel())
        {
            Movimento1 = movimento1;
            Movimento2 = null;
        }

        #region [Properties]

        public MovimentoTCDataModel Movimento1
        {
            get { return movimento1; }
            set
            {
                if (movimento1 == value)
                    return;
                movimento1 = value;
                // Passes a null property name, which binding clients treat as "every property
                // changed". This is needed because nearly all other properties are read through
                // this movement.
                OnPropertyChanged(null);
            }
        }

        public MovimentoTCDataModel Movimento2
        {
            get { return movimento2; }
            set
            {
                if (movimento2 == value)
                    return;
                movimento2 = value;
                OnPropertyChanged(null);
            }
        }


        [LocalizedRequired(ErrorMessageResourceName="Business_MovimentoTCDataModel_Beneficiario_Required")]
        public Beneficiario Beneficiario
        {
            get { return Movimento1.Beneficiario; }
            set
            {
                // Only Movimento1 is compared; Movimento2 is overwritten whenever the value
                // differs from Movimento1's.
                if (Movimento1.Beneficiario == value)
                    return;
                Movimento1.Beneficiario = value;

                if (Movimento2 != null)
                {
                    Movimento2.Beneficiario = value;
                }

                OnPropertyChanged(null);
                // Montante2Suportado depends on Movimento2's beneficiary, so it is also notified
                // by name after the general null notification.
                OnPropertyChanged(Member.NameOf(() => Montante2Suportado));
            }
        }

        [LocalizedRequired(ErrorMessageResourceName="Business_MovimentoTCDataModel_DataLancamento_Required")]
        public DateTime? DataLancamento
        {
            get { return Movimento1.DataLancamento; }
            set
            {
                DateTime? dataLancamento = Movimento1.DataLancamento;
                if (dataLancamento == value)
                    return;

                Movimento1.DataLancamento = value;

                if (Movimento2 != null)
                    Movimento2.DataLancamento = value;

                OnPropertyChanged(null);
            }
        }

        [LocalizedRequired(ErrorMessageResourceName="Business_MovimentoTCDataModel_Moeda_Required")]
        public Moeda Moeda
        {
            get { return Movimento1.Moeda; }
            set
            {
                if (Movimento1.Moeda == value)
                    return;
                Movimento1.Moeda = value;
                OnPropertyChanged(null);
            }
        }

        
        [LocalizedRange(0, Double.MaxValue, ErrorMessageResourceName="Business_MovimentoTCDataModel_Montante1_Positivo")]
        public decimal Montante1 
        {
            get { return Movimento1.Montante; }
            set
            {
                if (Movimento1.Montante == value)
                    return;
                // The comparison uses the unrounded value, while the stored value is rounded
                // half-to-even. For example, 10.005 is stored as 10.00 and 10.015 as 10.02.
                // Setting 10.004 over a stored 10.00 passes the check, stores 10.00 again and
                // still notifies.
                Movimento1.Montante = Math.Round(value, 2);
                OnPropertyChanged(null);
            }
        }

        [LocalizedRequired(ErrorMessageResourceName="Business_MovimentoTCDataModel_CategoriaMotivoCobranca_Required")]
        public CategoriaMovimento CategoriaMotivoCobranca
        {
            get { return Movimento1.CategoriaMotivoCobranca; }
            set
            {
                if (Movimento1.CategoriaMotivoCobranca == value)
                    return;
                Movimento1.CategoriaMotivoCobranca = value;
                OnPropertyChanged(null);
            }
        }


        public decimal Montante2 
        { 
            get
            {
                // Without a second movement this reads as 0, which lets the zero-amount check in
                // GetErrors treat a missing Movimento2 as an empty amount.
                return Movimento2 == null? 0 : Movimento2.Montante;
            }
            set
            {
                // With no Movimento2 the assignment is silently dropped.
                if (Movimento2 == null || Movimento2.Montante == value)
                    return;
                
                Movimento2.Montante = Math.Round(value, 2);
                OnPropertyChanged(null);
            }        
        }

        public bool Montante2Suportado
        {
            get
            {
                // True only when a second movement exists and its beneficiary has a non-empty
                // IBANaLaCard.
                return
                    Movimento2 != null &&
                    Movimento2.Beneficiario != null &&
                    !string.IsNullOrEmpty(Movimento2.Beneficiario.IBANaLaCard);
            }
        }

        public bool ServicoUrgencia
        {
            get { return Movimento1.ServicoUrgencia; }
            set
            {
                if (Movimento1.ServicoUrgencia == value)
                    return;
                Movimento1.ServicoUrgencia = value;

                if (Movimento2 != null)
                    Movimento2.ServicoUrgencia = value;

                OnPropertyChanged(null);
            }
        }

        public string ReferenciaUtilizador
        {
            get { return Movimento1.ReferenciaUtilizador; }
            set
            {
                if (Movimento1.ReferenciaUtilizador == value)
                    return;
                Movimento1.ReferenciaUtilizador = value;

                if (Movimento2 != null)
                    Movimento2.ReferenciaUtilizador = value;

                OnPropertyChanged(null);
            }
        }

        public string InfAdicional
        {
            get { return Movimento1.InfAdicional; }
            set
            {
                if (Movimento1.InfAdicional == value)
                    return;
                Movimento1.InfAdicional = value;

                if (Movimento2 != null)
                    Movimento2.InfAdicional = value;

                OnPropertyChanged(null);
            }
        }
        #endregion

        #region [Validation]
        /// <summary>
        /// A null or empty propertyName runs every section below; a specific name runs only the
        /// sections that list it. Movimento1's own errors are requested only for the five names
        /// listed, using the same name.
        /// </summary>
        public override List<string> GetErrors(string propertyName = null)
        {
            List<string> errors = new List<string>();

            errors.AddRange(base.GetErrors(propertyName));
            #region [base.Movimento1.Errors]
            if (string.IsNullOrEmpty(propertyName) ||
                        propertyName == Member.NameOf(() => InfAdicional) ||
                        propertyName == Member.NameOf(() => ReferenciaUtilizador) ||
                        propertyName == Member.NameOf(() => DataLancamento) ||
                        propertyName == Member.NameOf(() => Montante1) ||
                        propertyName == Member.NameOf(() => ServicoUrgencia))
            {
                errors.AddRange(Movimento1.GetErrors(propertyName));
            }
            #endregion

            #region [base.Movimento2.Errors]
            if (string.IsNullOrEmpty(propertyName) ||
                propertyName == Member.NameOf(() => Montante2))
            {
                // The second movement is validated only when it exists.
                if (Movimento2 != null)
                    errors.AddRange(Movimento2.GetErrors(propertyName));
            }
            #endregion

            #region [Montante1 && Montante2]
            if (string.IsNullOrEmpty(propertyName) ||
                 propertyName == Member.NameOf(() => Montante1))
            {
                // Needs at least one non-zero amount. With Montante1 at 0 and no Movimento2,
                // Montante2 reads 0 and this error is added.
                if (Montante1 == 0 && Montante2 == 0)
                {
                    errors.Add(TranslationResourceManager.Instance.GetString("Business_MovimentoTCDataModel_Montante_Required"));
                }
            }
            #endregion

            #region [Montante2]
            if (string.IsNullOrEmpty(propertyName) ||
                propertyName == Member.NameOf(() => Montante2))
            {
                // Montante2 is capped at 300: 300.00 passes and 300.01 fails. The same 300 is put
                // into the message.
                if (Montante2 > (decimal)300)
                {
                    errors.Add(string.Format(TranslationResourceManager.Instance.GetString("Business_MovimentoTCDataModel_MontanteALaCard_InferiorLimite"), (decimal)300));
                }
            }
            #endregion

            #region [DataLancamento]
            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => DataLancamento))
            {
                // Only one date message is added, checked in order. With urgency on, a missing
                // date or one later than one workday after today fails first. A past date fails
                // the first test and falls to the second. A null date without urgency matches no
                // branch, because the comparisons with null are false.
                if (ServicoUrgencia && (DataLancamento == null || DataLancamento > DateTime.Today.AddWorkdays( 1)))
                {
                    errors.Add(TranslationResourceManager.Instance.GetString("Business_MovimentoTCDataModel_ServicoUrgencia_DataErrada"));
                }
                else if (DataLancamento < DateTime.Today)
                {
                    errors.Add(TranslationResourceManager.Instance.GetString("Business_MovimentoTCDataModel_DataLancamento_Limite"));
                }
                else if (DataLancamento.HasValue && (DataLancamento.Value.DayOfWeek == DayOfWeek.Saturday || DataLancamento.Value.DayOfWeek == DayOfWeek.Sunday))
                {
                    errors.Add(TranslationResourceManager.Instance.GetString("Business_MovimentoTCDataModel_DataLancamentoDiaUtil"));
                };

            }
            #endregion

            // Distinct drops repeated messages, since the base and a movement can report the same
            // text.
            return errors.Distinct().ToList();
        }

        public override string Error
        {
            get
            {
                // Joins every error with ";" and returns an empty string when there are none.
                var result = string.Join(";", GetErrors());
                return result;
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Validates only the named column, putting one message per line.
                var errors = GetErrors(columnName);
                var result = string.Join( System.Environment.NewLine, errors);
                return result;
            }
        }
        #endregion
    }
}

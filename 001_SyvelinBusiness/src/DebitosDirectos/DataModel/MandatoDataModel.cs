/*
 * Wraps a direct-debit mandate entity for an edit form and adds validation, change detection and
 * bank lookups on top of its fields. Init works out the category texts, splits the debtor IBAN,
 * resolves the matching Swift record and then subscribes to the model's own PropertyChanged. Edits
 * to the IBAN, BIC or categories then flow through that handler, which keeps the split IBAN, the
 * Swift record, the BIC lock flag and the category texts in step. GetErrors checks the IBAN, the
 * BIC and mandate-number uniqueness. TemDadosAlterados compares the entity's tracked state and the
 * category texts to decide whether there are unsaved changes.
 */
using Syvelin.Model;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text;
using System.ComponentModel;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.Comum;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class MandatoDataModel : DataModelBaseValidator<Mandato>, IDataErrorInfo
    {
        /// <summary>
        /// Result of splitting IBANDevedor into its parts; it stays null until a split succeeds.
        /// IbanPortugues, ValidaConteudoIban and the Swift lookups read it, and it is refreshed on
        /// every IBANDevedor change.
        /// </summary>
        private IBANDecomposto ibanDecomposto;
        /// <summary>
        /// Editable text for the first category; TemDadosAlterados compares it with
        /// Categoria1.Descricao to detect edits that have not been applied to the entity yet.
        /// </summary>
        private string categoria1Texto;
        private string categoria2Texto;
        /// <summary>
        /// Bank record resolved from the IBAN bank code or from the BIC. When set, ValidaBic checks
        /// its country instead of parsing the BIC text.
        /// </summary>
        private Swift swift;

        #region Update form logic

        /// <summary>
        /// Order matters: the IBAN is split before GereActualizacaoIBAN runs, because that method
        /// validates and looks up by the split parts. The handler is subscribed last, so the Swift
        /// and BIC assignments made here do not fire ObtemSwiftPorIban a second time.
        /// </summary>
        internal override void Init()
        {
            ActualizaCategoria1Texto();
            ActualizaCategoria2Texto();

            IBANDecompositor.TryDecompoe(IBANDevedor, out ibanDecomposto);

            GereActualizacaoIBAN();

            PropertyChanged += new PropertyChangedEventHandler(MandatoDataModel_PropertyChanged);
        }


        public string Categoria1Texto
        {
            get { return categoria1Texto; }
            set
            {
                if (categoria1Texto == value)
                    return;

                categoria1Texto = value;
                OnPropertyChanged();
            }
        }

        public string Categoria2Texto
        {
            get { return categoria2Texto; }
            set
            {
                if (categoria2Texto == value)
                    return;

                categoria2Texto = value;
                OnPropertyChanged();
            }
        }

        public Swift Swift
        {
            get { return swift; }
            set
            {
                if (swift == value)
                    return;

                swift = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Edit-friendly wrapper around MontProxCobranca that rounds to two decimals with
        /// Math.Round's default to-even midpoint rule. For example, 12.345 becomes 12.34 and 12.355
        /// becomes 12.36. Null is passed through unchanged. The rounded value is compared before
        /// assigning, so typing an extra digit that rounds to the stored value changes nothing.
        /// </summary>
        public Nullable<decimal> MontProxCobrancaEdicao
        {
            get { return Mandato.MontProxCobranca; }
            set
            {
                Nullable<decimal> newValue = value.HasValue ? Math.Round(value.Value, 2) : (decimal?)null;

                if (MontProxCobranca == newValue)
                    return;

                MontProxCobranca = newValue;
                OnPropertyChanged();
                // Raises a notification for the underlying property as well, so bindings on either
                // name refresh.
                OnPropertyChanged(Member.NameOf(() => MontProxCobranca));
            }
        }

        /// <summary>
        /// Reacts to this model's own property notifications. Because the forwarding setters below
        /// raise only on a real value change, each branch runs once per actual edit.
        /// </summary>
        void MandatoDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => IBANDevedor))
            {
                // A new IBAN invalidates the previous split, so it is redone before
                // GereActualizacaoIBAN validates the IBAN and looks up the bank.
                IBANDecompositor.TryDecompoe(IBANDevedor, out ibanDecomposto);

                GereActualizacaoIBAN();

                // BIC validity depends on the IBAN country prefix, so listeners are told to
                // re-read BICBancoDevedor even when its text did not change.
                OnPropertyChanged(Member.NameOf(() => BICBancoDevedor));
            }
            else if (e.PropertyName == Member.NameOf(() => BICBancoDevedor))
            {
                // Also reached when GereActualizacaoIBAN writes a BIC taken from the Swift record.
                // In that case the lookup by IBAN bank code is simply repeated.
                ObtemSwiftPorIban();
            }
            else if (e.PropertyName == Member.NameOf(() => Categoria1))
            {
                ActualizaCategoria1Texto();
            }
            else if (e.PropertyName == Member.NameOf(() => Categoria2))
            {
                ActualizaCategoria2Texto();
            }

        }

        /// <summary>
        /// True when the form holds unsaved edits. Scalar changes come from the Entity Framework
        /// entry state, category edits from the free text, and a new unattached mandate counts as
        /// changed once any field differs from its blank form.
        /// </summary>
        public override bool TemDadosAlterados
        {
            get
            {
                // Uses the shared SyvelinDb.Instance context. Modified covers edits to scalar
                // fields tracked by Entity Framework.
                DbEntityEntry<Mandato> mandatoEntry = SyvelinDb.Instance.Entry(Mandato);

                bool res = false;

                if (mandatoEntry.State == EntityState.Modified)
                {
                    res = true;
                }

                // Loads the category reference when it is not loaded yet, so Descricao can be
                // compared below. Reading this property can therefore query the database.
                if (Categoria1 != null && !SyvelinDb.Instance.Entry(Mandato).Reference(c => c.Categoria1).IsLoaded)
                    SyvelinDb.Instance.Entry(Mandato).Reference(c => c.Categoria1).Load();

                if (Categoria2 != null && !SyvelinDb.Instance.Entry(Mandato).Reference(c => c.Categoria2).IsLoaded)
                    SyvelinDb.Instance.Entry(Mandato).Reference(c => c.Categoria2).Load();

                // With && binding tighter than ||, the three cases are: text typed with no
                // category, category set with empty text, or both present with different values.
                // Example: Descricao "A" with text "B" counts as changed.
                if (!res && (Categoria1 == null && !string.IsNullOrEmpty(Categoria1Texto) || Categoria1 != null && string.IsNullOrEmpty(Categoria1Texto) || Categoria1 != null && !string.IsNullOrEmpty(Categoria1Texto) && Categoria1.Descricao != Categoria1Texto))
                {
                    res = true;
                }

                if (!res && (Categoria2 == null && !string.IsNullOrEmpty(Categoria2Texto) || Categoria2 != null && string.IsNullOrEmpty(Categoria2Texto) || Categoria2 != null && !string.IsNullOrEmpty(Categoria2Texto) && Categoria2.Descricao != Categoria2Texto))
                {
                    res = true;
                }

                // Single throws unless exactly one movement type has code RCUR, so this getter
                // fails if that row is missing or duplicated.
                TipoMovimentoMandato tmmRCUR = Syvelin.Business.DebitosDirectos.DataAccess.TipoMovimentoMandatoDataAccess.ObterTodas().Where(p => p.CodigoTipoMovimentoMandato == "RCUR").Single();


                // A detached entity has no tracked state, so it is compared with the blank pattern
                // instead: empty texts, signature dated today, RCUR movement type, no reason
                // category and no observations. Any difference, such as a name being typed, sets
                // the result to true.
                if (mandatoEntry.State == EntityState.Detached)
                    res |= !(
                        string.IsNullOrEmpty(NumeroMandato) &&
                        string.IsNullOrEmpty(NomeCliente) &&
                        string.IsNullOrEmpty(IBANDevedor) &&
                        string.IsNullOrEmpty(BICBancoDevedor) &&
                        string.IsNullOrEmpty(NIF) &&
                        string.IsNullOrEmpty(Morada) &&
                        DataAssinatura == DateTime.Today &&
                        TipoMovimentoMandato == tmmRCUR &&
                        CategoriaMotivoCobranca == null &&
                        string.IsNullOrEmpty(Observacoes));

                return res;
            }
        }

        #endregion

        #region Validações

        /// <summary>
        /// True only when a split IBAN exists with CountryCode "PT" and CountryISOCode "50". It
        /// turns on the NIB check-digit validation and the BIC lock.
        /// </summary>
        private bool IbanPortugues
        {
            get { return ibanDecomposto != null && ibanDecomposto.CountryCode == "PT" && ibanDecomposto.CountryISOCode == "50"; }
        }


        /// <summary>
        /// When true, the BIC was filled from a Portuguese IBAN's bank code; the form can read this
        /// to keep the BIC read-only.
        /// </summary>
        private bool bicBancoDevedorBloqueado;

        public bool BicBancoDevedorBloqueado
        {
            get { return bicBancoDevedorBloqueado; }
            set
            {
                if (bicBancoDevedorBloqueado == value)
                    return;

                bicBancoDevedorBloqueado = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A null or empty propertyName runs every check; otherwise only the checks for that
        /// property run, added to the base class errors. Messages come from the translation
        /// resources.
        /// </summary>
        public override List<string> GetErrors(string propertyName = null)
        {
            List<string> errors = base.GetErrors(propertyName);

            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => IBANDevedor))
            {
                if (!ValidaConteudoIban())
                    errors.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_MandatoDataModel_Iban_PtInvalido"));

                // The IBAN is required only when a mandate state is set and its code is not 10. A
                // mandate with no state may leave it empty.
                if (EstadoMandato != null && EstadoMandato.CodigoEstadoMandato != 10)
                {
                    if (string.IsNullOrEmpty(IBANDevedor))
                    {
                        errors.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_MandatoDataModel_Iban_Required"));
                    }
                 }
                
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => BICBancoDevedor))
            {
                if (!ValidaBic())
                    errors.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_MandatoDataModel_Bic_Invalid"));

                if (!ValidaBicIban())
                    errors.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_MandatoDataModel_Bic_IncoerenteIban"));
            }

            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => NumeroMandato))
            {
                // Uniqueness is checked only once a number has been typed, so an empty number adds
                // no error here.
                if (!string.IsNullOrEmpty(NumeroMandato) && !ValidaUnicidadeMandato())
                    errors.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_MandatoDataModel_NumeroMandato_Unique"));
            }

            return errors;
        }


        private bool ValidaBicIban()
        {
            return true;
        }


        /// <summary>
        /// Returns true when there is no IBAN to compare with. A resolved Swift record decides by
        /// its country code alone. Otherwise the BIC text must have 8 or 11 characters, and its
        /// country part must be a known country equal to the IBAN's leading two characters.
        /// </summary>
        private bool ValidaBic()
        {

            if (string.IsNullOrEmpty(IBANDevedor))
                return true;

            if (Swift != null)
                return Swift.Pais.Codigo == IBANDevedor.Left(2);

            if (string.IsNullOrEmpty(BICBancoDevedor))
                return false;

            if (BICBancoDevedor.Length != 8 && BICBancoDevedor.Length != 11)
                return false;

            // In a BIC the fifth and sixth characters are the country code. For example,
            // "ABCDPTPLXXX" gives "PT", which must then match an IBAN starting with "PT".
            string paisBicCode = BICBancoDevedor.Substring(4, 2);
            Pais paisBic = PaisDataAccess.ObterPorCodigo(paisBicCode);
            if (paisBic == null)
                return false;

            if (IBANDevedor.Left(2) != paisBicCode)
                return false;

            return true;
        }

        private bool ValidaUnicidadeMandato()
        {
            return MandatoDataAccess.ValidaUnicidadeNrMandato(Mandato);
        }

        /// <summary>
        /// Non-Portuguese IBANs pass here. For a Portuguese one, bank, branch, account and check
        /// digits are joined and passed to the NIB check-digit validator.
        /// </summary>
        private bool ValidaConteudoIban()
        {
            if (!IbanPortugues)
                return true;

            return NIBCheckDigitoValidador.Valida(ibanDecomposto.BankCode + ibanDecomposto.BranchCode + ibanDecomposto.AccountNumber + ibanDecomposto.CheckDigit);
        }

        #endregion

        #region Lógica

        /// <summary>
        /// Called from Init and after every IBAN change. An IBAN with any error unlocks the BIC and
        /// drops the Swift record. A valid one locks the BIC only when the IBAN is Portuguese, and
        /// overwrites the BIC with the bank's code when the lookup finds a Swift record.
        /// </summary>
        private void GereActualizacaoIBAN()
        {
            // The IBAN errors include the base class errors, not only the checks in GetErrors
            // above.
            bool ibanOk = GetErrors(Member.NameOf(() => IBANDevedor)).Count == 0;

            if (!ibanOk)
            {
                BicBancoDevedorBloqueado = false;
                Swift = null;
            }
            else
            {
                BicBancoDevedorBloqueado = IbanPortugues;

                if (ibanDecomposto != null)
                {
                    Swift = SwiftDataAccess.ObterPorCodigoBanco(ibanDecomposto.CountryCode, ibanDecomposto.BankCode);
                    if (Swift != null)
                    {
                        // This write goes through the forwarding setter. After Init it raises a
                        // BICBancoDevedor change, which the handler answers with
                        // ObtemSwiftPorIban.
                        BICBancoDevedor = Swift.BIC;
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the IBAN bank code when a split IBAN exists. Only without one does it look the
        /// bank up by the typed BIC, so a BIC edit does not replace a Swift record taken from the
        /// IBAN.
        /// </summary>
        private void ObtemSwiftPorIban()
        {
            if (ibanDecomposto != null)
                Swift = SwiftDataAccess.ObterPorCodigoBanco(ibanDecomposto.CountryCode, ibanDecomposto.BankCode);
            else
                Swift = SwiftDataAccess.ObterPorBIC(BICBancoDevedor);

        }

        #endregion

        /// <summary>
        /// Resets the editable text from the selected category, or to null when there is none. This
        /// makes TemDadosAlterados see no category edit.
        /// </summary>
        public void ActualizaCategoria1Texto()
        {
            Categoria1Texto = Categoria1 != null ? Categoria1.Descricao : null;
        }

        public void ActualizaCategoria2Texto()
        {
            Categoria2Texto = Categoria2 != null ? Categoria2.Descricao : null;
        }

        #region Construtores

        /// <summary>
        /// The wrapped entity is the base class Instance. Every forwarding property below reads and
        /// writes through it, so replacing it swaps all of their values at once.
        /// </summary>
        public Mandato Mandato
        {
            get { return Instance; }
            set
            {
                if (Instance == value)
                    return;

                Instance = value;
                OnPropertyChanged("Mandato");
            }
        }

        /// <summary>
        /// A new mandate runs InitNovo before Init, so Init's IBAN split and category texts see
        /// those starting values.
        /// </summary>
        public MandatoDataModel()
            : base(new Mandato())
        {
            InitNovo();
            Init();
        }

        /// <summary>
        /// An existing mandate keeps its stored values; only Init runs, to derive the texts, the
        /// split IBAN and the Swift record from them.
        /// </summary>
        public MandatoDataModel(Mandato mandato)
            :
            base(mandato)
        {
            Init();
        }

        #endregion

#region Propriedades copiadas do código gerado automático

            
            
            /// <summary>
            /// Each property below forwards to the same entity property and raises a change only
            /// when the value differs. Setting an equal value fires no handler and no validation
            /// refresh.
            /// </summary>
            public int Id { get { return Mandato.Id; }
                set { if (Mandato.Id == value) return; Mandato.Id = value; OnPropertyChanged("Id"); } }
            
        
            public int Sequencia { get { return Mandato.Sequencia; }
                set { if (Mandato.Sequencia == value) return; Mandato.Sequencia = value; OnPropertyChanged("Sequencia"); } }
            
        
            public string NumeroMandato { get { return Mandato.NumeroMandato; }
                set { if (Mandato.NumeroMandato == value) return; Mandato.NumeroMandato = value; OnPropertyChanged("NumeroMandato"); } }
            
        
            public int TipoMovimentoMandatoId { get { return Mandato.TipoMovimentoMandatoId; }
                set { if (Mandato.TipoMovimentoMandatoId == value) return; Mandato.TipoMovimentoMandatoId = value; OnPropertyChanged("TipoMovimentoMandatoId"); } }
            
        
            public int EntidadeCredoraId { get { return Mandato.EntidadeCredoraId; }
                set { if (Mandato.EntidadeCredoraId == value) return; Mandato.EntidadeCredoraId = value; OnPropertyChanged("EntidadeCredoraId"); } }
            
        
            /// <summary>
            /// Changing this raises IBANDevedor, which makes the handler redo the split, the
            /// validation, the Swift lookup and possibly the BIC.
            /// </summary>
            public string IBANDevedor { get { return Mandato.IBANDevedor; }
                set { if (Mandato.IBANDevedor == value) return; Mandato.IBANDevedor = value; OnPropertyChanged("IBANDevedor"); } }
            
        
            /// <summary>
            /// A change here makes the handler look up the Swift record again, and ValidaBic reads
            /// the new value.
            /// </summary>
            public string BICBancoDevedor { get { return Mandato.BICBancoDevedor; }
                set { if (Mandato.BICBancoDevedor == value) return; Mandato.BICBancoDevedor = value; OnPropertyChanged("BICBancoDevedor"); } }
            
        
            public string NomeCliente { get { return Mandato.NomeCliente; }
                set { if (Mandato.NomeCliente == value) return; Mandato.NomeCliente = value; OnPropertyChanged("NomeCliente"); } }
            
        
            public DateTime DataAssinatura { get { return Mandato.DataAssinatura; }
                set { if (Mandato.DataAssinatura == value) return; Mandato.DataAssinatura = value; OnPropertyChanged("DataAssinatura"); } }
            
        
            public string Morada { get { return Mandato.Morada; }
                set { if (Mandato.Morada == value) return; Mandato.Morada = value; OnPropertyChanged("Morada"); } }
            
        
            public bool EmAlteracao { get { return Mandato.EmAlteracao; }
                set { if (Mandato.EmAlteracao == value) return; Mandato.EmAlteracao = value; OnPropertyChanged("EmAlteracao"); } }
            
        
            public string NIF { get { return Mandato.NIF; }
                set { if (Mandato.NIF == value) return; Mandato.NIF = value; OnPropertyChanged("NIF"); } }
            
        
            public int? CategoriaMotivoCobrancaId { get { return Mandato.CategoriaMotivoCobrancaId; }
                set { if (Mandato.CategoriaMotivoCobrancaId == value) return; Mandato.CategoriaMotivoCobrancaId = value; OnPropertyChanged("CategoriaMotivoCobrancaId"); } }
            
        
            public decimal? MontanteLimite { get { return Mandato.MontanteLimite; }
                set { if (Mandato.MontanteLimite == value) return; Mandato.MontanteLimite = value; OnPropertyChanged("MontanteLimite"); } }
            
        
            public DateTime? DataLimiteUtilizacao { get { return Mandato.DataLimiteUtilizacao; }
                set { if (Mandato.DataLimiteUtilizacao == value) return; Mandato.DataLimiteUtilizacao = value; OnPropertyChanged("DataLimiteUtilizacao"); } }
            
        
            public int? TipoAtualizacaoId { get { return Mandato.TipoAtualizacaoId; }
                set { if (Mandato.TipoAtualizacaoId == value) return; Mandato.TipoAtualizacaoId = value; OnPropertyChanged("TipoAtualizacaoId"); } }
            
        
            public int? OrigemAtualizacaoId { get { return Mandato.OrigemAtualizacaoId; }
                set { if (Mandato.OrigemAtualizacaoId == value) return; Mandato.OrigemAtualizacaoId = value; OnPropertyChanged("OrigemAtualizacaoId"); } }
            
        
            public int? EstadoMandatoId { get { return Mandato.EstadoMandatoId; }
                set { if (Mandato.EstadoMandatoId == value) return; Mandato.EstadoMandatoId = value; OnPropertyChanged("EstadoMandatoId"); } }
            
        
            public DateTime? DataEstado { get { return Mandato.DataEstado; }
                set { if (Mandato.DataEstado == value) return; Mandato.DataEstado = value; OnPropertyChanged("DataEstado"); } }
            
        
            public int? Categoria1Id { get { return Mandato.Categoria1Id; }
                set { if (Mandato.Categoria1Id == value) return; Mandato.Categoria1Id = value; OnPropertyChanged("Categoria1Id"); } }
            
        
            public int? Categoria2Id { get { return Mandato.Categoria2Id; }
                set { if (Mandato.Categoria2Id == value) return; Mandato.Categoria2Id = value; OnPropertyChanged("Categoria2Id"); } }
            
        
            public string Observacoes { get { return Mandato.Observacoes; }
                set { if (Mandato.Observacoes == value) return; Mandato.Observacoes = value; OnPropertyChanged("Observacoes"); } }
            
        
            public int? UtilizadorId { get { return Mandato.UtilizadorId; }
                set { if (Mandato.UtilizadorId == value) return; Mandato.UtilizadorId = value; OnPropertyChanged("UtilizadorId"); } }
            
        
            public int? SituacaoAOSMandatoId { get { return Mandato.SituacaoAOSMandatoId; }
                set { if (Mandato.SituacaoAOSMandatoId == value) return; Mandato.SituacaoAOSMandatoId = value; OnPropertyChanged("SituacaoAOSMandatoId"); } }
            
        
            public DateTime? DataHoraAtualizacao { get { return Mandato.DataHoraAtualizacao; }
                set { if (Mandato.DataHoraAtualizacao == value) return; Mandato.DataHoraAtualizacao = value; OnPropertyChanged("DataHoraAtualizacao"); } }
            
        
            public bool Anulado { get { return Mandato.Anulado; }
                set { if (Mandato.Anulado == value) return; Mandato.Anulado = value; OnPropertyChanged("Anulado"); } }
            
        
            public decimal? MontProxCobranca { get { return Mandato.MontProxCobranca; }
                set { if (Mandato.MontProxCobranca == value) return; Mandato.MontProxCobranca = value; OnPropertyChanged("MontProxCobranca"); } }
            
        
            public int? TipoMovimentoProximaCobrancaId { get { return Mandato.TipoMovimentoProximaCobrancaId; }
                set { if (Mandato.TipoMovimentoProximaCobrancaId == value) return; Mandato.TipoMovimentoProximaCobrancaId = value; OnPropertyChanged("TipoMovimentoProximaCobrancaId"); } }
            
        
            public TipoMovimentoCobranca TipoMovimentoProximaCobranca { get { return Mandato.TipoMovimentoProximaCobranca; }
                set { if (Mandato.TipoMovimentoProximaCobranca == value) return; Mandato.TipoMovimentoProximaCobranca = value; OnPropertyChanged("TipoMovimentoProximaCobranca"); } }
            
        
            public DateTime? DataInicioPeriodoUtilizacao { get { return Mandato.DataInicioPeriodoUtilizacao; }
                set { if (Mandato.DataInicioPeriodoUtilizacao == value) return; Mandato.DataInicioPeriodoUtilizacao = value; OnPropertyChanged("DataInicioPeriodoUtilizacao"); } }
            
        
            public DateTime? DataFimPeriodoUtilizacao { get { return Mandato.DataFimPeriodoUtilizacao; }
                set { if (Mandato.DataFimPeriodoUtilizacao == value) return; Mandato.DataFimPeriodoUtilizacao = value; OnPropertyChanged("DataFimPeriodoUtilizacao"); } }
            
        
            /// <summary>
            /// A change here makes the handler reset Categoria1Texto from the new category's
            /// Descricao.
            /// </summary>
            public Categoria1DD Categoria1 { get { return Mandato.Categoria1; }
                set { if (Mandato.Categoria1 == value) return; Mandato.Categoria1 = value; OnPropertyChanged("Categoria1"); } }
            
        
            /// <summary>
            /// Same flow as Categoria1: a change resets Categoria2Texto.
            /// </summary>
            public Categoria2DD Categoria2 { get { return Mandato.Categoria2; }
                set { if (Mandato.Categoria2 == value) return; Mandato.Categoria2 = value; OnPropertyChanged("Categoria2"); } }
            
        
            /// <summary>
            /// TemDadosAlterados treats a non-null value as a change for a new, detached mandate.
            /// </summary>
            public CategoriaMovimento CategoriaMotivoCobranca { get { return Mandato.CategoriaMotivoCobranca; }
                set { if (Mandato.CategoriaMotivoCobranca == value) return; Mandato.CategoriaMotivoCobranca = value; OnPropertyChanged("CategoriaMotivoCobranca"); } }
            
        
            public EntidadeCredora EntidadeCredora { get { return Mandato.EntidadeCredora; }
                set { if (Mandato.EntidadeCredora == value) return; Mandato.EntidadeCredora = value; OnPropertyChanged("EntidadeCredora"); } }
            
        
            /// <summary>
            /// GetErrors reads its code to decide whether an empty IBAN is an error.
            /// </summary>
            public EstadoMandato EstadoMandato { get { return Mandato.EstadoMandato; }
                set { if (Mandato.EstadoMandato == value) return; Mandato.EstadoMandato = value; OnPropertyChanged("EstadoMandato"); } }
            
        
            public int? UltimoMandatoVersaoId { get { return Mandato.UltimoMandatoVersaoId; }
                set { if (Mandato.UltimoMandatoVersaoId == value) return; Mandato.UltimoMandatoVersaoId = value; OnPropertyChanged("UltimoMandatoVersaoId"); } }
            
        
            public MandatoVersao UltimoMandatoVersao { get { return Mandato.UltimoMandatoVersao; }
                set { if (Mandato.UltimoMandatoVersao == value) return; Mandato.UltimoMandatoVersao = value; OnPropertyChanged("UltimoMandatoVersao"); } }
            
        
            public OrigemAtualizacao OrigemAtualizacao { get { return Mandato.OrigemAtualizacao; }
                set { if (Mandato.OrigemAtualizacao == value) return; Mandato.OrigemAtualizacao = value; OnPropertyChanged("OrigemAtualizacao"); } }
            
        
            public SituacaoAOSMandato SituacaoAOSMandato { get { return Mandato.SituacaoAOSMandato; }
                set { if (Mandato.SituacaoAOSMandato == value) return; Mandato.SituacaoAOSMandato = value; OnPropertyChanged("SituacaoAOSMandato"); } }
            
        
            public TipoAtualizacao TipoAtualizacao { get { return Mandato.TipoAtualizacao; }
                set { if (Mandato.TipoAtualizacao == value) return; Mandato.TipoAtualizacao = value; OnPropertyChanged("TipoAtualizacao"); } }
            
        
            /// <summary>
            /// For a detached mandate, TemDadosAlterados compares this with the single RCUR
            /// movement type.
            /// </summary>
            public TipoMovimentoMandato TipoMovimentoMandato { get { return Mandato.TipoMovimentoMandato; }
                set { if (Mandato.TipoMovimentoMandato == value) return; Mandato.TipoMovimentoMandato = value; OnPropertyChanged("TipoMovimentoMandato"); } }
            
        
            public Utilizador Utilizador { get { return Mandato.Utilizador; }
                set { if (Mandato.Utilizador == value) return; Mandato.Utilizador = value; OnPropertyChanged("Utilizador"); } }
            
        
            /// <summary>
            /// Collection properties are swapped as a whole; changes inside the collection raise no
            /// notification from this model.
            /// </summary>
            public ICollection<MandatoVersao> MandatosVersao { get { return Mandato.MandatosVersao; }
                set { if (Mandato.MandatosVersao == value) return; Mandato.MandatosVersao = value; OnPropertyChanged("MandatosVersao"); } }
            
        
            public ICollection<MovimentoDD> Movimentos { get { return Mandato.Movimentos; }
                set { if (Mandato.Movimentos == value) return; Mandato.Movimentos = value; OnPropertyChanged("Movimentos"); } }
            
            #endregion
    }
}

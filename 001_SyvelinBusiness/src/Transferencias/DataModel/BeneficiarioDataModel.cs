/*
 * Wraps a Beneficiario entity for editing and validation, exposing every entity field through a
 * property that writes through to the entity and notifies on change. Extra state lives only in
 * this class: the decomposed IBAN, the category texts, the Swift record, the regulation flag and
 * the BIC lock. Init derives that state once and then subscribes
 * BeneficiarioDataModel_PropertyChanged. On later notifications the handler re-decomposes the
 * IBAN, looks up Swift, refreshes category texts or recomputes the regulation flag, and announces
 * the dependent properties. GetErrors adds IBAN, account, BIC and a-la-card rules to the base
 * errors, and TemDadosAlterados asks the Entity Framework context and the edited texts whether
 * anything changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.Comum;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Business.Transferencias.DataModel
{
    /// <summary>
    /// Class BeneficiarioDataModel implements (<see cref="INotifyPropertyChanged" />, <see cref="IDataErrorInfo" />)
    /// </summary>
    /// <seealso cref="System.ComponentModel.IDataErrorInfo" />
    public class BeneficiarioDataModel : DataModelBaseValidator<Beneficiario>, IDataErrorInfo
    {
        /// <summary>
        /// Parts of IBAN produced by IBANDecompositor.TryDecompoe. It is refreshed in Init and
        /// whenever IBAN or IBANEdicao changes, and is read by IbanPortugues, ValidaConteudoIban
        /// and both Swift lookups.
        /// </summary>
        private Syvelin.Business.DebitosDirectos.Comum.IBANDecomposto ibanDecomposto;
        /// <summary>
        /// Editable category texts kept apart from the entity; TemDadosAlterados compares them with
        /// Descricao of Categoria1 and Categoria2.
        /// </summary>
        private string categoria1Texto;
        private string categoria2Texto;
        /// <summary>
        /// The order matters: IBAN is decomposed before GereActualizacaoIBAN validates it and looks
        /// up Swift.
        /// </summary>
        internal override void Init()
        {
            ActualizaCategoria1Texto();
            ActualizaCategoria2Texto();

            IBANDecompositor.TryDecompoe(IBAN, out ibanDecomposto);
            GereActualizacaoIBAN();
            ActualizaPais();

            // The handler is attached last, so the BICBanco, Swift and ComRegulamento assignments
            // made above do not start its cascade of lookups and notifications.
            this.PropertyChanged += BeneficiarioDataModel_PropertyChanged;
        }
        public string Categoria1Texto
        {
            get { return categoria1Texto; }
            set
            {
                if (categoria1Texto == value) return;
                categoria1Texto = value;
                // A null property name tells bindings that every property changed.
                // BeneficiarioDataModel_PropertyChanged matches none of its branches on a null
                // name, so this starts no cascade.
                OnPropertyChanged(null);
            }
        }

        public string Categoria2Texto
        {
            get { return categoria2Texto; }
            set
            {
                if (categoria2Texto == value) return;
                categoria2Texto = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Swift record matched to the IBAN's country and bank code, or to BICBanco. When it is
        /// set, ValidaBic checks its country instead of parsing BICBanco.
        /// </summary>
        private Swift swift;
        public Swift Swift
        {
            get { return swift; }
            set
            {
                if (swift == value) return;
                swift = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Derived from Pais by ActualizaPais. It decides which of IBAN and Conta may be edited and
        /// which of them GetErrors requires.
        /// </summary>
        private bool? comRegulamento;
        public bool? ComRegulamento
        {
            get { return comRegulamento; }
            set
            {
                if (comRegulamento == value) return;
                comRegulamento = value;
                OnPropertyChanged(null);
            }
        }

        #region Campos dependentes

        public string IBANEdicao
        {
            get { return IBAN; }
            set
            {
                if (IBAN == value) return;

                IBAN = value;
                OnPropertyChanged(null);
                // Setting IBAN above already made the handler re-decompose it and refresh Swift.
                // These extra notifications refresh IBANaLaCard, which is compared with IBAN,
                // ContaEdicao, whose editability depends on IBAN, and BICBanco, which makes the
                // handler run ObtemSwiftPorIban.
                OnPropertyChanged(Member.NameOf(() => IBANaLaCard));
                OnPropertyChanged(Member.NameOf(() => ContaEdicao));
                OnPropertyChanged(Member.NameOf(() => BICBanco));
            }
        }

        public string ContaEdicao
        {
            get { return Conta; }
            set
            {
                if (Conta == value) return;

                Conta = value;
                OnPropertyChanged(null);
                // IBANEdicao is announced again because whether IBAN may be edited depends on
                // Conta being empty.
                OnPropertyChanged(Member.NameOf(() => IBANEdicao));
            }
        }
        #endregion

        public void BeneficiarioDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An IBAN change under either name re-decomposes it and re-runs GereActualizacaoIBAN
            // before announcing BICBanco. The BICBanco branch below then looks up Swift from the
            // fresh decomposition.
            if (e.PropertyName == Member.NameOf(() => IBAN) || e.PropertyName == Member.NameOf(() => IBANEdicao))
            {
                IBANDecompositor.TryDecompoe(IBAN, out ibanDecomposto);
                GereActualizacaoIBAN();
                OnPropertyChanged(Member.NameOf(() => BICBanco));
                OnPropertyChanged(Member.NameOf(() => IbanDisponivelEdicao));
                OnPropertyChanged(Member.NameOf(() => ContaDisponivelEdicao));
            }
            else if (e.PropertyName == Member.NameOf(() => Conta) || e.PropertyName == Member.NameOf(() => ContaEdicao))
            {
                OnPropertyChanged(Member.NameOf(() => IbanDisponivelEdicao));
                OnPropertyChanged(Member.NameOf(() => ContaDisponivelEdicao));
            }
            else if (e.PropertyName == Member.NameOf(() => BICBanco))
            {
                // Reached from direct BICBanco edits and from the IBAN branch. With a decomposed
                // IBAN the lookup ignores BICBanco and uses the country and bank code.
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
            else if (e.PropertyName == Member.NameOf(() => Pais))
            {
                ActualizaPais();
            }
            else if (e.PropertyName == Member.NameOf(() => ComRegulamento))
            {
                // A regulated country takes an IBAN only, so any account number is cleared; a null
                // flag leaves Conta alone.
                if (ComRegulamento.HasValue && ComRegulamento.Value)
                {
                    Conta = string.Empty;
                }
                OnPropertyChanged(Member.NameOf(() => IbanDisponivelEdicao));
                OnPropertyChanged(Member.NameOf(() => ContaDisponivelEdicao));
                OnPropertyChanged(Member.NameOf(() => IBANEdicao));
                OnPropertyChanged(Member.NameOf(() => ContaEdicao));
            }
            else if (e.PropertyName == Member.NameOf(() => aLaCard))
            {
                // Toggling the flag changes whether IBANaLaCard and MontanteaLaCard are required,
                // so their validation is refreshed.
                OnPropertyChanged(Member.NameOf(() => IBANaLaCard));
                OnPropertyChanged(Member.NameOf(() => MontanteaLaCard));
            }
        }

        private void ActualizaPais()
        {
            // Example: a Pais with ComRegulamento false and ComSEPA true gives true. No Pais gives
            // null, which IbanDisponivelEdicao reads as true and ContaDisponivelEdicao and
            // GetErrors read as false.
            ComRegulamento =  Pais == null ? (bool?)null : (Pais.ComRegulamento || Pais.ComSEPA);
        }

        public override bool TemDadosAlterados
        {
            get
            {
                // Starts from the Entity Framework entry state: a Modified entry counts as changed
                // whatever the checks below find.
                var entry = SyvelinDb.Instance.Entry(Beneficiario);
                var respostaBase = false;
                if (entry.State == EntityState.Modified)
                {
                    respostaBase = true;
                }

                // Loads the category reference when it is not yet loaded, so Descricao below is
                // read from the loaded entity.
                if (Categoria1 != null && !SyvelinDb.Instance.Entry(Beneficiario).Reference(c => c.Categoria1).IsLoaded)
                    SyvelinDb.Instance.Entry(Beneficiario).Reference(c => c.Categoria1).Load();
                if (Categoria2 != null && !SyvelinDb.Instance.Entry(Beneficiario).Reference(c => c.Categoria2).IsLoaded)
                    SyvelinDb.Instance.Entry(Beneficiario).Reference(c => c.Categoria2).Load();

                // A category counts as changed when exactly one of "category set" and "text
                // non-empty" holds, or when both hold and the text differs from Descricao.
                // Example: Categoria1 null and Categoria1Texto "X" make (false || false) false
                // inside the negation, so the result is true.
                respostaBase = respostaBase || !((Categoria1 != null || string.IsNullOrEmpty(Categoria1Texto)) &&
                                                 (Categoria1 == null || !string.IsNullOrEmpty(Categoria1Texto))) ||
                               (Categoria1 != null && !string.IsNullOrEmpty(Categoria1Texto) &&
                                Categoria1.Descricao != Categoria1Texto);
                // Same rule for the second category and its text.
                respostaBase = respostaBase || !((Categoria2 != null || string.IsNullOrEmpty(Categoria2Texto)) &&
                                                 (Categoria2 == null || !string.IsNullOrEmpty(Categoria2Texto))) ||
                               (Categoria2 != null && !string.IsNullOrEmpty(Categoria2Texto) && Categoria2.Descricao != Categoria2Texto);

                // A Detached entry is not tracked by the context, as with a new beneficiary. It
                // counts as changed unless every field still equals the listed values: Pais code
                // PT, Moeda IDDV EUR, empty texts, aLaCard false and no amounts. So an untouched
                // new form reports no changes.
                if (entry.State == EntityState.Detached)
                {
                    respostaBase = respostaBase || !(Pais != null && Pais.Codigo == "PT"
                    && Moeda != null && Moeda.IDDV == "EUR"
                    && string.IsNullOrEmpty(Nome)
                    && string.IsNullOrEmpty(Referencia)
                    && string.IsNullOrEmpty(IBAN)
                    && string.IsNullOrEmpty(BICBanco)
                    && string.IsNullOrEmpty(Morada1)
                    && string.IsNullOrEmpty(Morada2)
                    && string.IsNullOrEmpty(NIF)
                    && string.IsNullOrEmpty(Telefone)
                    && string.IsNullOrEmpty(Fax)
                    && string.IsNullOrEmpty(eMail)
                    && string.IsNullOrEmpty(Notas)
                    && aLaCard == false
                    && !MontanteTransferencia.HasValue
                    && !MontanteVencimento.HasValue
                    && !MontanteaLaCard.HasValue
                    );
                }

                return respostaBase;
            }
        }

        private bool IbanPortugues
        {
            // Requires a successful decomposition with both country codes matching; a null
            // decomposition counts as not Portuguese.
            get { return ibanDecomposto != null && ibanDecomposto.CountryCode == "PT" && ibanDecomposto.CountryISOCode == "50"; }
        }

        /// <summary>
        /// GereActualizacaoIBAN sets this true only for a valid IBAN that IbanPortugues accepts,
        /// and false in every other case.
        /// </summary>
        private bool bicBancoDevedorBloqueado;
        public bool BicBancoDevedorBloqueado
        {
            get { return bicBancoDevedorBloqueado; }
            set
            {
                if (bicBancoDevedorBloqueado == value) return;

                bicBancoDevedorBloqueado = value;
                OnPropertyChanged(null);
            }
        }

        public bool IbanDisponivelEdicao
        {
            // IBAN stays editable unless the country is known to be unregulated and an account is
            // already filled. Example: ComRegulamento false and Conta "123" give false || false,
            // so false.
            get { return (ComRegulamento ?? true) || string.IsNullOrEmpty(Conta); }
        }

        public bool ContaDisponivelEdicao
        {
            // Conta is editable only when the flag is not true (null counts as not) and IBAN is
            // empty.
            get { return !(ComRegulamento ?? false) && string.IsNullOrEmpty(IBAN); }
        }

        /// <summary>
        /// An empty or null name validates the whole object and runs every section below, while a
        /// specific name runs only the sections that list it. The edit aliases also pull in the
        /// base errors of the entity property they wrap.
        /// </summary>
        public override List<string> GetErrors(string propertyName = null)
        {
            var erros = base.GetErrors(propertyName);

            if (propertyName == Member.NameOf(() => IBANEdicao))
                erros.AddRange(base.GetErrors(Member.NameOf(() => IBAN)));

            if (propertyName == Member.NameOf(() => ContaEdicao))
                erros.AddRange(base.GetErrors(Member.NameOf(() => Conta)));

            if (string.IsNullOrEmpty(propertyName)                
                || propertyName == Member.NameOf(() => IBAN)
                || propertyName == Member.NameOf(() => IBANEdicao))
            {
                // ValidaConteudoIban rejects only Portuguese IBANs whose national check digits
                // fail; other IBANs pass here.
                if (!ValidaConteudoIban())
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBAN_PtInvalido"));

                // The beneficiary's IBAN must differ from the ordering customer's IBANCliente.
                if (Ordenante != null && IBAN == Ordenante.IBANCliente)
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBAN_DiferenteOrdenante"));

                // With a regulated country an IBAN is mandatory; otherwise either IBAN or Conta is
                // enough.
                if ((ComRegulamento ?? false) && string.IsNullOrEmpty(IBAN))
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBAN_Required"));

                if (!(ComRegulamento ?? false) && string.IsNullOrEmpty(IBAN) && string.IsNullOrEmpty(Conta))
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBAN_IbanContaRequired"));
            }

            if (string.IsNullOrEmpty(propertyName)
                || propertyName == Member.NameOf(() => Conta)
                || propertyName == Member.NameOf(() => ContaEdicao))
            {
                if (!(ComRegulamento ?? false) && string.IsNullOrEmpty(IBAN) && string.IsNullOrEmpty(Conta))
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBAN_IbanContaRequired"));
            }

            if (string.IsNullOrEmpty(propertyName)
                || propertyName == Member.NameOf(() => BICBanco))
            {
                // ValidaBic compares the BIC's country with the IBAN's first two letters.
                if (!ValidaBic())
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_BIC_Invalido"));
                if (!ValidaBicIban())
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_BIC_IncoerenteIban"));
            }

            if (string.IsNullOrEmpty(propertyName)
                || propertyName == Member.NameOf(() => IBANaLaCard))
            {
                // IBANaLaCard is required only with aLaCard, but its prefix and its difference
                // from IBAN are checked whenever it is filled.
                if (aLaCard && string.IsNullOrEmpty(IBANaLaCard))
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBANALaCard_Required"));

                if (!string.IsNullOrEmpty(IBANaLaCard) && !IBANaLaCard.StartsWith("PT500007"))
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBANALaCard_Invalido"));

                if (!string.IsNullOrEmpty(IBANaLaCard) && IBANaLaCard == IBAN)
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_IBANALaCard_DiferenteOrdenante"));
            }

            if (string.IsNullOrEmpty(propertyName)
                || propertyName == Member.NameOf(() => MontanteaLaCard))
            {
                // A missing amount counts as zero. Example: aLaCard with MontanteaLaCard null
                // fails the positive rule, and 350 fails the limit rule, whose message is
                // formatted with 300.
                if (aLaCard && (MontanteaLaCard ?? 0) <= 0)
                    erros.Add(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_MontanteALaCard_Positivo"));

                if (aLaCard && (MontanteaLaCard ?? 0) > 300.0M)
                    erros.Add(string.Format(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataModel_MontanteALaCard_InferiorLimite"), 300.0M));
            }

            return erros;
        }

        private bool ValidaBicIban()
        {
            var result = true;
            return result;
        }

        private bool ValidaBic()
        {
            // Without an IBAN there is nothing to compare, so the BIC passes.
            if (string.IsNullOrEmpty(IBANEdicao)) return true;
            // A known Swift record decides alone, by its country code.
            if (Swift != null) return Swift.Pais.Codigo == IBANEdicao.Left(2);

            // Without Swift the BIC must be 8 or 11 characters, so an empty BIC next to a filled
            // IBAN fails.
            if (string.IsNullOrEmpty(BICBanco) || (BICBanco.Length != 8 && BICBanco.Length != 11)) return false;

            // Characters at index 4 and 5 hold the country. For example, BIC "ABCDESMM" gives
            // "ES", which must exist through PaisDataAccess and equal the IBAN's first two
            // letters.
            var codigoPais = BICBanco.Substring(4, 2);
            var pais = PaisDataAccess.ObterPorCodigo(codigoPais);
            if (pais == null) return false;
            if (IBANEdicao.Left(2) != codigoPais) return false;
            return true;
        }

        /// <summary>
        /// Builds the national number from the bank, branch, account and check digit of the
        /// decomposition; non-Portuguese IBANs skip the check.
        /// </summary>
        private bool ValidaConteudoIban()
        {
            // Verifica integridade do NIB para descobrir se o IBAN é inválido
            return (!IbanPortugues || NIBCheckDigitoValidador.Valida(ibanDecomposto.BankCode + ibanDecomposto.BranchCode + ibanDecomposto.AccountNumber + ibanDecomposto.CheckDigit));
        }

        private void GereActualizacaoIBAN()
        {
            // Runs the IBAN section of GetErrors, so an empty IBAN with no Conta and the flag not
            // true also counts as invalid.
            bool ibanValido = GetErrors(Member.NameOf(() => IBAN)).Count == 0;

            // An invalid IBAN unlocks the BIC and clears Swift but leaves BICBanco as it was.
            if (!ibanValido)
            {
                BicBancoDevedorBloqueado = false;
                Swift = null;
                return;
            }

            // A valid Portuguese IBAN locks BICBanco, which is then filled from Swift.
            BicBancoDevedorBloqueado = IbanPortugues;

            if (ibanDecomposto != null)
            {
                // When a record is found, BICBanco is overwritten with its BIC. Outside Init that
                // assignment raises BICBanco, so the handler repeats the lookup through
                // ObtemSwiftPorIban.
                Swift = SwiftDataAccess.ObterPorCodigoBanco(ibanDecomposto.CountryCode, ibanDecomposto.BankCode);
                if (Swift != null)
                {
                    BICBanco = Swift.BIC;
                }
            }
        }

        private void ObtemSwiftPorIban()
        {
            // The lookup falls back to BICBanco only when no decomposition exists, so a typed BIC
            // does not replace the bank found from a decomposed IBAN.
            if (ibanDecomposto != null)
                Swift = SwiftDataAccess.ObterPorCodigoBanco(ibanDecomposto.CountryCode, ibanDecomposto.BankCode);
            else
                Swift = SwiftDataAccess.ObterPorBIC(BICBanco);
        }

        public void ActualizaCategoria1Texto()
        {
            // Resets the edited text to the category's Descricao, or to null when there is no
            // category, after which TemDadosAlterados sees no difference for it.
            Categoria1Texto = Categoria1 != null ? Categoria1.Descricao : null;
         
        }

        public void ActualizaCategoria2Texto()
        {
            Categoria2Texto = Categoria2 != null ? Categoria2.Descricao : null;
            
        }

        #region Beneficiario

        /// <summary>
        /// Gets or sets the Beneficiario.
        /// </summary>
        public Beneficiario Beneficiario
        {
            get { return Instance; }
            set
            {
                // Replacing the instance swaps the entity every wrapper below reads from.
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("Beneficiario");
            }
        }

        /// <summary>
        /// A new beneficiary runs InitNovo before Init, so Init derives its state from whatever
        /// InitNovo filled in.
        /// </summary>
        public BeneficiarioDataModel()
            : base(new Beneficiario())
        {
            InitNovo();
            Init();
        }

        /// <summary>
        /// An existing beneficiary keeps its stored values, and Init derives the dependent state
        /// from them.
        /// </summary>
        public BeneficiarioDataModel(Beneficiario beneficiario)
            : base(beneficiario)
        {
            Init();
        }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public int Id
        {
            get { return Beneficiario.Id; }
            set
            {
                if (Beneficiario.Id == value) return;
                Beneficiario.Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the PaisId
        /// </summary>
        public int? PaisId
        {
            get { return Beneficiario.PaisId; }
            set
            {
                if (Beneficiario.PaisId == value) return;
                Beneficiario.PaisId = value;
                OnPropertyChanged("PaisId");
            }
        }

        /// <summary>
        /// Gets or sets the OrdenanteId
        /// </summary>
        public int OrdenanteId
        {
            get { return Beneficiario.OrdenanteId; }
            set
            {
                if (Beneficiario.OrdenanteId == value) return;
                Beneficiario.OrdenanteId = value;
                OnPropertyChanged("OrdenanteId");
            }
        }

        /// <summary>
        /// Gets or sets the Nome
        /// </summary>
        public string Nome
        {
            get { return Beneficiario.Nome; }
            set
            {
                if (Beneficiario.Nome == value) return;
                Beneficiario.Nome = value;
                OnPropertyChanged("Nome");
            }
        }

        /// <summary>
        /// Gets or sets the Referencia
        /// </summary>
        public string Referencia
        {
            get { return Beneficiario.Referencia; }
            set
            {
                if (Beneficiario.Referencia == value) return;
                Beneficiario.Referencia = value;
                OnPropertyChanged("Referencia");
            }
        }

        /// <summary>
        /// Gets or sets the IBAN
        /// </summary>
        public string IBAN
        {
            get { return Beneficiario.IBAN; }
            set
            {
                // Like every wrapper here, this writes through to the entity and raises its own
                // name only when the value differs. The handler reacts to this name by
                // re-decomposing the IBAN.
                if (Beneficiario.IBAN == value) return;
                Beneficiario.IBAN = value;
                OnPropertyChanged("IBAN");
            }
        }

        /// <summary>
        /// Gets or sets the Conta
        /// </summary>
        public string Conta
        {
            get { return Beneficiario.Conta; }
            set
            {
                if (Beneficiario.Conta == value) return;
                // Raising Conta makes the handler re-announce IbanDisponivelEdicao and
                // ContaDisponivelEdicao.
                Beneficiario.Conta = value;
                OnPropertyChanged("Conta");
            }
        }

        /// <summary>
        /// Gets or sets the MoedaId
        /// </summary>
        public int? MoedaId
        {
            get { return Beneficiario.MoedaId; }
            set
            {
                if (Beneficiario.MoedaId == value) return;
                Beneficiario.MoedaId = value;
                OnPropertyChanged("MoedaId");
            }
        }

        /// <summary>
        /// Gets or sets the BICBanco
        /// </summary>
        public string BICBanco
        {
            get { return Beneficiario.BICBanco; }
            set
            {
                // Raising BICBanco makes the handler look Swift up again.
                if (Beneficiario.BICBanco == value) return;
                Beneficiario.BICBanco = value;
                OnPropertyChanged("BICBanco");
            }
        }

        /// <summary>
        /// Gets or sets the Morada1
        /// </summary>
        public string Morada1
        {
            get { return Beneficiario.Morada1; }
            set
            {
                if (Beneficiario.Morada1 == value) return;
                Beneficiario.Morada1 = value;
                OnPropertyChanged("Morada1");
            }
        }

        /// <summary>
        /// Gets or sets the Morada2
        /// </summary>
        public string Morada2
        {
            get { return Beneficiario.Morada2; }
            set
            {
                if (Beneficiario.Morada2 == value) return;
                Beneficiario.Morada2 = value;
                OnPropertyChanged("Morada2");
            }
        }

        /// <summary>
        /// Gets or sets the Categoria1Id
        /// </summary>
        public int? Categoria1Id
        {
            get { return Beneficiario.Categoria1Id; }
            set
            {
                if (Beneficiario.Categoria1Id == value) return;
                Beneficiario.Categoria1Id = value;
                OnPropertyChanged("Categoria1Id");
            }
        }

        /// <summary>
        /// Gets or sets the Categoria2Id
        /// </summary>
        public int? Categoria2Id
        {
            get { return Beneficiario.Categoria2Id; }
            set
            {
                if (Beneficiario.Categoria2Id == value) return;
                Beneficiario.Categoria2Id = value;
                OnPropertyChanged("Categoria2Id");
            }
        }

        /// <summary>
        /// Gets or sets the NIF
        /// </summary>
        public string NIF
        {
            get { return Beneficiario.NIF; }
            set
            {
                if (Beneficiario.NIF == value) return;
                Beneficiario.NIF = value;
                OnPropertyChanged("NIF");
            }
        }

        /// <summary>
        /// Gets or sets the Telefone
        /// </summary>
        public string Telefone
        {
            get { return Beneficiario.Telefone; }
            set
            {
                if (Beneficiario.Telefone == value) return;
                Beneficiario.Telefone = value;
                OnPropertyChanged("Telefone");
            }
        }

        /// <summary>
        /// Gets or sets the Fax
        /// </summary>
        public string Fax
        {
            get { return Beneficiario.Fax; }
            set
            {
                if (Beneficiario.Fax == value) return;
                Beneficiario.Fax = value;
                OnPropertyChanged("Fax");
            }
        }

        /// <summary>
        /// Gets or sets the eMail
        /// </summary>
        public string eMail
        {
            get { return Beneficiario.eMail; }
            set
            {
                if (Beneficiario.eMail == value) return;
                Beneficiario.eMail = value;
                OnPropertyChanged("eMail");
            }
        }

        /// <summary>
        /// Gets or sets the Notas
        /// </summary>
        public string Notas
        {
            get { return Beneficiario.Notas; }
            set
            {
                if (Beneficiario.Notas == value) return;
                Beneficiario.Notas = value;
                OnPropertyChanged("Notas");
            }
        }

        /// <summary>
        /// Gets or sets the MontanteTransferencia
        /// </summary>
        public decimal? MontanteTransferencia
        {
            get { return Beneficiario.MontanteTransferencia; }
            set
            {
                if (Beneficiario.MontanteTransferencia == value) return;
                Beneficiario.MontanteTransferencia = value;
                OnPropertyChanged("MontanteTransferencia");
            }
        }

        /// <summary>
        /// Gets or sets the MontanteVencimento
        /// </summary>
        public decimal? MontanteVencimento
        {
            get { return Beneficiario.MontanteVencimento; }
            set
            {
                if (Beneficiario.MontanteVencimento == value) return;
                Beneficiario.MontanteVencimento = value;
                OnPropertyChanged("MontanteVencimento");
            }
        }

        /// <summary>
        /// Gets or sets the aLaCard
        /// </summary>
        public bool aLaCard
        {
            get { return Beneficiario.aLaCard; }
            set
            {
                if (Beneficiario.aLaCard == value) return;
                // Raising aLaCard makes the handler re-announce IBANaLaCard and MontanteaLaCard.
                Beneficiario.aLaCard = value;
                OnPropertyChanged("aLaCard");
            }
        }

        /// <summary>
        /// Gets or sets the IBANaLaCard
        /// </summary>
        public string IBANaLaCard
        {
            get { return Beneficiario.IBANaLaCard; }
            set
            {
                if (Beneficiario.IBANaLaCard == value) return;
                Beneficiario.IBANaLaCard = value;
                OnPropertyChanged("IBANaLaCard");
            }
        }

        /// <summary>
        /// Gets or sets the MontanteaLaCard
        /// </summary>
        public decimal? MontanteaLaCard
        {
            get { return Beneficiario.MontanteaLaCard; }
            set
            {
                if (Beneficiario.MontanteaLaCard == value) return;
                Beneficiario.MontanteaLaCard = value;
                OnPropertyChanged("MontanteaLaCard");
            }
        }

        /// <summary>
        /// Gets or sets the Moeda
        /// </summary>
        public Moeda Moeda
        {
            get { return Beneficiario.Moeda; }
            set
            {
                // TemDadosAlterados expects IDDV EUR on an untouched new beneficiary.
                if (Beneficiario.Moeda == value) return;
                Beneficiario.Moeda = value;
                OnPropertyChanged("Moeda");
            }
        }

        /// <summary>
        /// Gets or sets the Categoria1
        /// </summary>
        public Categoria1TC Categoria1
        {
            get { return Beneficiario.Categoria1; }
            set
            {
                // Raising Categoria1 makes the handler reset Categoria1Texto, replacing any edited
                // text.
                if (Beneficiario.Categoria1 == value) return;
                Beneficiario.Categoria1 = value;
                OnPropertyChanged("Categoria1");
            }
        }

        /// <summary>
        /// Gets or sets the Categoria2
        /// </summary>
        public Categoria2TC Categoria2
        {
            get { return Beneficiario.Categoria2; }
            set
            {
                // Raising Categoria2 makes the handler reset Categoria2Texto in the same way.
                if (Beneficiario.Categoria2 == value) return;
                Beneficiario.Categoria2 = value;
                OnPropertyChanged("Categoria2");
            }
        }

        /// <summary>
        /// Gets or sets the Pais
        /// </summary>
        public Syvelin.Model.Pais Pais
        {
            get { return Beneficiario.Pais; }
            set
            {
                // Raising Pais makes the handler recompute ComRegulamento through ActualizaPais.
                if (Beneficiario.Pais == value) return;
                Beneficiario.Pais = value;
                OnPropertyChanged("Pais");
            }
        }

        /// <summary>
        /// Gets or sets the Ordenante
        /// </summary>
        public Ordenante Ordenante
        {
            get { return Beneficiario.Ordenante; }
            set
            {
                // GetErrors compares IBAN with this Ordenante's IBANCliente.
                if (Beneficiario.Ordenante == value) return;
                Beneficiario.Ordenante = value;
                OnPropertyChanged("Ordenante");
            }
        }

        /// <summary>
        /// Gets or sets the Movimentos
        /// </summary>
        public ICollection<MovimentoTC> Movimentos
        {
            get { return Beneficiario.Movimentos; }
            set
            {
                // A reference comparison on the collection, so changing its contents raises
                // nothing here.
                if (Beneficiario.Movimentos == value) return;
                Beneficiario.Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }

        #endregion
    }
}

/*
 * Wraps an EntidadeCredora entity for editing and validation; each property forwards to the
 * wrapped entity and raises PropertyChanged only when the value really changes. A PropertyChanged
 * handler wired in Init keeps derived state in step: a new IBAN is checked and split into parts,
 * the BIC is then looked up through SwiftDataAccess, and replacing the entity or its number
 * re-announces dependent properties. GetErrors adds rules the base validation lacks: creditor
 * number uniqueness, the IBAN's bank code against the chosen Banco, and the activation code for
 * new numbers starting with "PT". TemDadosAlterados asks the shared SyvelinDb context whether
 * anything was edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model;
using System.ComponentModel;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.Comum;
using Syvelin.Utilities.Validacao;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class EntidadeCredoraDataModel : DataModelBaseValidator<EntidadeCredora>, IDataErrorInfo
    {
        /// <summary>
        /// Replacing the wrapped instance raises "EntidadeCredora", which the handler below uses to
        /// drop the old IBAN decomposition and re-announce NovaEntidade.
        /// </summary>
        public EntidadeCredora EntidadeCredora
        {
            get { return Instance; }
            set
            {
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("EntidadeCredora");
            }
        }
        /// <summary>
        /// Only a freshly created entity goes through InitNovo, and it runs before Init so the
        /// handler is not yet attached while it works.
        /// </summary>
        public EntidadeCredoraDataModel() : base(new EntidadeCredora())
        {
            InitNovo();
            Init();
        }

        /// <summary>
        /// Wraps an existing entity without InitNovo; Init still decomposes its current IBAN so
        /// bank validation works immediately.
        /// </summary>
        public EntidadeCredoraDataModel(EntidadeCredora entidadecredora) : base(entidadecredora)
        {
            Init();
         }

		/// <summary>
		/// Every forwarding property below follows one pattern: an equal value is ignored,
		/// otherwise the entity field is written and only that property's name is raised.
		/// </summary>
		public int Id
        {
            get { return EntidadeCredora.Id; }
            set
            {
                if (EntidadeCredora.Id == value) return;
                EntidadeCredora.Id = value;
                OnPropertyChanged("Id");
            }
        }
        public int BancoId
        {
            get { return EntidadeCredora.BancoId; }
            set
            {
                if (EntidadeCredora.BancoId == value) return;
                EntidadeCredora.BancoId = value;
                OnPropertyChanged("BancoId");
            }
        }
        public string NumeroEntidadeCredora
        {
            get { return EntidadeCredora.NumeroEntidadeCredora; }
            set
            {
                if (EntidadeCredora.NumeroEntidadeCredora == value) return;
                EntidadeCredora.NumeroEntidadeCredora = value;
                OnPropertyChanged("NumeroEntidadeCredora");
            }
        }
        public string IBANCredor
        {
            get { return EntidadeCredora.IBANCredor; }
            set
            {
                if (EntidadeCredora.IBANCredor == value) return;
                EntidadeCredora.IBANCredor = value;
                OnPropertyChanged("IBANCredor");
            }
        }
        public string BICCredor
        {
            get { return EntidadeCredora.BICCredor; }
            set
            {
                if (EntidadeCredora.BICCredor == value) return;
                EntidadeCredora.BICCredor = value;
                OnPropertyChanged("BICCredor");
            }
        }
        public int TipoServicoId
        {
            get { return EntidadeCredora.TipoServicoId; }
            set
            {
                if (EntidadeCredora.TipoServicoId == value) return;
                EntidadeCredora.TipoServicoId = value;
                OnPropertyChanged("TipoServicoId");
            }
        }
        public string NomeEntidade
        {
            get { return EntidadeCredora.NomeEntidade; }
            set
            {
                if (EntidadeCredora.NomeEntidade == value) return;
                EntidadeCredora.NomeEntidade = value;
                OnPropertyChanged("NomeEntidade");
            }
        }
        public string NomeEmpresa
        {
            get { return EntidadeCredora.NomeEmpresa; }
            set
            {
                if (EntidadeCredora.NomeEmpresa == value) return;
                EntidadeCredora.NomeEmpresa = value;
                OnPropertyChanged("NomeEmpresa");
            }
        }
        public string Morada
        {
            get { return EntidadeCredora.Morada; }
            set
            {
                if (EntidadeCredora.Morada == value) return;
                EntidadeCredora.Morada = value;
                OnPropertyChanged("Morada");
            }
        }
        public string CodigoPostal
        {
            get { return EntidadeCredora.CodigoPostal; }
            set
            {
                if (EntidadeCredora.CodigoPostal == value) return;
                EntidadeCredora.CodigoPostal = value;
                OnPropertyChanged("CodigoPostal");
            }
        }
        public string Cidade
        {
            get { return EntidadeCredora.Cidade; }
            set
            {
                if (EntidadeCredora.Cidade == value) return;
                EntidadeCredora.Cidade = value;
                OnPropertyChanged("Cidade");
            }
        }
        public string Pais
        {
            get { return EntidadeCredora.Pais; }
            set
            {
                if (EntidadeCredora.Pais == value) return;
                EntidadeCredora.Pais = value;
                OnPropertyChanged("Pais");
            }
        }
        public string CodigoAtivacaoServico
        {
            get { return EntidadeCredora.CodigoAtivacaoServico; }
            set
            {
                if (EntidadeCredora.CodigoAtivacaoServico == value) return;
                EntidadeCredora.CodigoAtivacaoServico = value;
                OnPropertyChanged("CodigoAtivacaoServico");
            }
        }
        public bool CredorPorDefeito
        {
            get { return EntidadeCredora.CredorPorDefeito; }
            set
            {
                if (EntidadeCredora.CredorPorDefeito == value) return;
                EntidadeCredora.CredorPorDefeito = value;
                OnPropertyChanged("CredorPorDefeito");
            }
        }
        public bool Anulado
        {
            get { return EntidadeCredora.Anulado; }
            set
            {
                if (EntidadeCredora.Anulado == value) return;
                EntidadeCredora.Anulado = value;
                OnPropertyChanged("Anulado");
            }
        }
        public string Notas
        {
            get { return EntidadeCredora.Notas; }
            set
            {
                if (EntidadeCredora.Notas == value) return;
                EntidadeCredora.Notas = value;
                OnPropertyChanged("Notas");
            }
        }
        /// <summary>
        /// Banco and BancoId are separate properties; setting one does not update or announce the
        /// other here.
        /// </summary>
        public Banco Banco
        {
            get { return EntidadeCredora.Banco; }
            set
            {
                if (EntidadeCredora.Banco == value) return;
                EntidadeCredora.Banco = value;
                OnPropertyChanged("Banco");
            }
        }
        public TipoServico TipoServico
        {
            get { return EntidadeCredora.TipoServico; }
            set
            {
                if (EntidadeCredora.TipoServico == value) return;
                EntidadeCredora.TipoServico = value;
                OnPropertyChanged("TipoServico");
            }
        }
        public System.Collections.Generic.ICollection<FicheiroDD> Ficheiros
        {
            get { return EntidadeCredora.Ficheiros; }
            set
            {
                if (EntidadeCredora.Ficheiros == value) return;
                EntidadeCredora.Ficheiros = value;
                OnPropertyChanged("Ficheiros");
            }
        }
        public System.Collections.Generic.ICollection<FicheiroRetorno> FicheirosRetorno
        {
            get { return EntidadeCredora.FicheirosRetorno; }
            set
            {
                if (EntidadeCredora.FicheirosRetorno == value) return;
                EntidadeCredora.FicheirosRetorno = value;
                OnPropertyChanged("FicheirosRetorno");
            }
        }
        public System.Collections.Generic.ICollection<Mandato> Mandatos
        {
            get { return EntidadeCredora.Mandatos; }
            set
            {
                if (EntidadeCredora.Mandatos == value) return;
                EntidadeCredora.Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }

        /// <summary>
        /// Treats an entity as new when the context does not track it or tracks it as Added;
        /// GetErrors uses this to check the activation code only on creation.
        /// </summary>
        public bool NovaEntidade
        {
            get { var state = SyvelinDb.Instance.Entry(EntidadeCredora).State;
                return state == System.Data.Entity.EntityState.Detached || state == System.Data.Entity.EntityState.Added; }
        }
        /// <summary>
        /// DecompoeIban must run before the handler is attached so an existing IBAN is decomposed
        /// without triggering the BIC lookup.
        /// </summary>
        internal override void Init()
        {
            DecompoeIban();
            PropertyChanged += EntidadeCredoraDataModel_PropertyChanged;
        }
        void EntidadeCredoraDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A different entity must not keep the previous IBAN parts, so the cache is cleared
            // before decomposing the new entity's IBAN.
            if (e.PropertyName == Member.NameOf(() => EntidadeCredora))
            {
                ibanDecomposto = null;
                DecompoeIban();
                OnPropertyChanged(Member.NameOf(() => NovaEntidade));
            }
            // The activation code's validity depends on the creditor number, so bound views are
            // told to re-check CodigoAtivacaoServico.
            if (e.PropertyName == Member.NameOf(() => NumeroEntidadeCredora))
                OnPropertyChanged(Member.NameOf(() => CodigoAtivacaoServico));
            // Order matters: the IBAN is decomposed first so that PreencheBic's validation sees
            // the new bank code.
            if (e.PropertyName == Member.NameOf(() => IBANCredor))
            {
                DecompoeIban();
                PreencheBic();
            }

        }

        /// <summary>
        /// Writing BICCredor raises PropertyChanged again, but the handler has no branch for that
        /// name, so no loop follows.
        /// </summary>
        private void PreencheBic()
        {
            // An empty error list here also means ValidaIbanBanco passed, so the IBAN was
            // decomposed, Banco is set and its bank code matches the IBAN.
            if (GetErrors(Member.NameOf(() => IBANCredor)).Count == 0)
            {
                // Looks up the SWIFT record by the bank's country code and bank code and copies
                // its BIC.
                Swift s = Business.Administracao.DataAccess.SwiftDataAccess.ObterPorCodigoBanco(EntidadeCredora.Banco.Pais.Codigo, EntidadeCredora.Banco.CodigoBanco);
                BICCredor = s.BIC;
            }
            else
            {
                // An IBAN with errors clears the BIC instead of leaving one that belongs to a
                // different bank.
                BICCredor = string.Empty;
            }
        }

        /// <summary>
        /// A tracked entity counts as changed only in the Modified state; an Added entity returns
        /// false. A detached entity counts as changed when any field differs from a blank default.
        /// For example, a detached entity whose only value is Cidade set to a city name returns
        /// true.
        /// </summary>
        public override bool TemDadosAlterados
        {
            get
            {
                var entry = SyvelinDb.Instance.Entry(EntidadeCredora);
                bool temAlteracoes = false;
                if (entry.State == System.Data.Entity.EntityState.Modified)
                {
                    temAlteracoes = true;
                }
                // Runs a query on every read; Single throws unless exactly one service type has
                // the code "CORE".
                TipoServico tipoCORE = TipoServicoDataAccess.ObtemTodos().Where(c => c.CodigoTipoServico == "CORE").Single();
                // The blank default is: all text fields empty, TipoServico equal to the CORE type
                // and CredorPorDefeito false; a non-empty Notas counts as a change on its own.
                if (entry.State == System.Data.Entity.EntityState.Detached)
                    temAlteracoes |= !(string.IsNullOrEmpty(NumeroEntidadeCredora) && string.IsNullOrEmpty(IBANCredor) && string.IsNullOrEmpty(BICCredor) &&
                        TipoServico == tipoCORE &&
                        string.IsNullOrEmpty(NomeEntidade) && string.IsNullOrEmpty(NomeEmpresa) && string.IsNullOrEmpty(Morada) && string.IsNullOrEmpty(CodigoPostal) &&
                        string.IsNullOrEmpty(Cidade) && string.IsNullOrEmpty(Pais) && string.IsNullOrEmpty(CodigoAtivacaoServico) && !CredorPorDefeito) ||
                        !string.IsNullOrEmpty(Notas);
                return temAlteracoes;
            }
        }

        /// <summary>
        /// A null or empty propertyName validates every rule; otherwise only the rules for that
        /// property are added to the base errors.
        /// </summary>
        public override List<string> GetErrors(string propertyName = null)
        {
            var retorno = base.GetErrors(propertyName);
            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => NumeroEntidadeCredora))
            {
                // Uniqueness needs a database check through EntidadeCredoraDataAccess, so it runs
                // on each call for this property.
                if (!ValidaUnicidade())
                {
                    retorno.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_EntidadeCredoraDataModel_NumeroEntidadeCredora_Unique"));
                }
            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => IBANCredor))
            {
                // Fails when the IBAN was never decomposed, no bank is chosen, or the IBAN's bank
                // code differs from Banco.CodigoBanco.
                if (!ValidaIbanBanco())
                {
                    retorno.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_EntidadeCredoraDataModel_IBAN_InvalidoBancoCtx"));
                }
            }
            // BIC errors are hidden while the IBAN has base errors, because PreencheBic has
            // already cleared the BIC; the user sees only the IBAN problem.
            if (propertyName == Member.NameOf(() => BICCredor))
            {
                // Uses the base errors only, so a bank-code mismatch from ValidaIbanBanco does not
                // hide BIC errors.
                var errIban = base.GetErrors(Member.NameOf(() => IBANCredor));
                if (errIban.Count > 0)
                    return new List<string>();
            }
            if (string.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => CodigoAtivacaoServico))
            {
                // Applies only to new entities whose number starts with "PT"; existing entities
                // are never re-checked.
                if (NovaEntidade && NumeroEntidadeCredora != null && NumeroEntidadeCredora.StartsWith("PT") &&
                    !ValidaCodigoAtivacao())
                {
                    retorno.Add(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_EntidadeCredoraDataModel_CodigoActivacao_Invalido"));
                }
            }
            return retorno;
        }

        private bool ValidaUnicidade()
        {
            return EntidadeCredoraDataAccess.ValidaUnicidade(EntidadeCredora);
        }

        /// <summary>
        /// Cached parts of the last IBAN that passed the check digit test; null until one does, or
        /// after the entity is replaced.
        /// </summary>
        IBANDecomposto ibanDecomposto;
        void DecompoeIban()
        {
            // Only an IBAN that passes the ISO 7064 MOD 97-10 check is split; a failing one
            // returns early and leaves the cached parts as they were.
            if (!Iso7064Mod9710Validador.Valida(IBANCredor)) return;
            ibanDecomposto = IBANDecompositor.Decompoe(IBANCredor);
        }

        private bool ValidaIbanBanco()
        {
            return ibanDecomposto != null && Banco != null && ibanDecomposto.BankCode == Banco.CodigoBanco;
        }

        /// <summary>
        /// Returns false for an empty code. It returns true when the number has its own errors or
        /// does not start with "PT", so no code error is piled on top of those. Otherwise
        /// CodigoActivacaoValidador decides from the number and the code. For example, a "PT"
        /// number with no code adds the invalid-code message.
        /// </summary>
        private bool ValidaCodigoAtivacao()
        {
            // Calling GetErrors for NumeroEntidadeCredora here runs only the base and uniqueness
            // checks, so it does not recurse back into this method.
            if (String.IsNullOrEmpty(CodigoAtivacaoServico)) return false;
            else if (GetErrors(Member.NameOf(() => NumeroEntidadeCredora)).Count != 0) return true;
            else if (NumeroEntidadeCredora.Left(2) != "PT") return true;
            return CodigoActivacaoValidador.Valida(NumeroEntidadeCredora, CodigoAtivacaoServico);
        }
    }
}

/*
 * Bindable wrapper for an ordering party that adds IBAN handling and extra validation on top of
 * the base validator. Init splits a valid IBAN into parts, and every later IBAN change repeats
 * that split and refills BICBanco from the bank code lookup. GetErrors adds uniqueness, bank and
 * expense account rules to the base errors, and PreencheBic uses them to decide whether a BIC can
 * be derived. TemDadosAlterados asks the shared database context for the entity's state and, for
 * an entity not yet attached, compares its fields with the defaults of a new record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.Comum;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Business.Transferencias.DataModel
{
	public class OrdenanteDataModel : DataModelBaseValidator<Ordenante>, IDataErrorInfo
	{
		public Ordenante Ordenante
		{
			get { return Instance; }
			set
			{
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("Ordenante");
			}
		}

		/// <summary>
		/// The parameterless constructor wraps a new entity and runs InitNovo before Init; the
		/// other wraps an existing one and runs Init only.
		/// </summary>
		public OrdenanteDataModel() : base(new Ordenante())
		{
			InitNovo();
			Init();
		}

		public OrdenanteDataModel(Ordenante ordenante) : base(ordenante)
		{
			Init();
		}

		/// <summary>
		/// The properties below pass straight through to the wrapped entity and raise a notice only
		/// when the value changes.
		/// </summary>
		public int Id
		{
			get { return Ordenante.Id; }
			set
			{
				if (Ordenante.Id == value) return;
				Ordenante.Id = value;
				OnPropertyChanged("Id");
			}
		} 
		public int? BancoId
		{
			get { return Ordenante.BancoId; }
			set
			{
				if (Ordenante.BancoId == value) return;
                Ordenante.BancoId = value;
				OnPropertyChanged("BancoId");
			}
		} 
		public string IBANCliente
		{
			get { return Ordenante.IBANCliente; }
			set
			{
                if (Ordenante.IBANCliente == value) return;
                Ordenante.IBANCliente = value;
				OnPropertyChanged("IBANCliente");
			}
		} 
		public int? MoedaId
		{
			get { return Ordenante.MoedaId; }
			set
			{
				if (Ordenante.MoedaId == value) return;
                Ordenante.MoedaId = value;
				OnPropertyChanged("MoedaId");
			}
		} 
		public string BICBanco
		{
			get { return Ordenante.BICBanco; }
			set
			{
				if (Ordenante.BICBanco == value) return;
                Ordenante.BICBanco = value;
				OnPropertyChanged("BICBanco");
			}
		} 
		public string Nome
		{
			get { return Ordenante.Nome; }
			set
			{
				if (Ordenante.Nome == value) return;
                Ordenante.Nome = value;
				OnPropertyChanged("Nome");
			}
		} 
		public string Morada1
		{
			get { return Ordenante.Morada1; }
			set
			{
				if (Ordenante.Morada1 == value) return;
                Ordenante.Morada1 = value;
				OnPropertyChanged("Morada1");
			}
		} 
		public string Morada2
		{
			get { return Ordenante.Morada2; }
			set
			{
				if (Ordenante.Morada2 == value) return;
                Ordenante.Morada2 = value;
				OnPropertyChanged("Morada2");
			}
		} 
		public bool PorOmissao
		{
			get { return Ordenante.PorOmissao; }
			set
			{
				if (Ordenante.PorOmissao == value) return;
                Ordenante.PorOmissao = value;
				OnPropertyChanged("PorOmissao");
			}
		} 
		public int? PaisId
		{
			get { return Ordenante.PaisId; }
			set
			{
				if (Ordenante.PaisId == value) return;
                Ordenante.PaisId = value;
				OnPropertyChanged("PaisId");
			}
		} 
		public string ContaDespesa
		{
			get { return Ordenante.ContaDespesa; }
			set
			{
				if (Ordenante.ContaDespesa == value) return;
                Ordenante.ContaDespesa = value;
				OnPropertyChanged("ContaDespesa");
			}
		} 
		public string NIF
		{
			get { return Ordenante.NIF; }
			set
			{
				if (Ordenante.NIF == value) return;
                Ordenante.NIF = value;
				OnPropertyChanged("NIF");
			}
		} 
		public string Telefone
		{
			get { return Ordenante.Telefone; }
			set
			{
				if (Ordenante.Telefone == value) return;
                Ordenante.Telefone = value;
				OnPropertyChanged("Telefone");
			}
		} 
		public string Fax
		{
			get { return Ordenante.Fax; }
			set
			{
				if (Ordenante.Fax == value) return;
                Ordenante.Fax = value;
				OnPropertyChanged("Fax");
			}
		} 
		public string eMail
		{
			get { return Ordenante.eMail; }
			set
			{
				if (Ordenante.eMail == value) return;
                Ordenante.eMail = value;
				OnPropertyChanged("eMail");
			}
		} 
		public string Notas
		{
			get { return Ordenante.Notas; }
			set
			{
				if (Ordenante.Notas == value) return;
                Ordenante.Notas = value;
				OnPropertyChanged("Notas");
			}
		}
		public Banco Banco
		{
			get { return Ordenante.Banco; }
			set
			{
				if (Ordenante.Banco == value) return;
                Ordenante.Banco = value;
				OnPropertyChanged("Banco");
			}
		} 
		public Moeda Moeda
		{
			get { return Ordenante.Moeda; }
			set
			{
				if (Ordenante.Moeda == value) return;
                Ordenante.Moeda = value;
				OnPropertyChanged("Moeda");
			}
		} 
		public Pais Pais
		{
			get { return Ordenante.Pais; }
			set
			{
				if (Ordenante.Pais == value) return;
                Ordenante.Pais = value;
				OnPropertyChanged("Pais");
			}
		} 
		public ICollection<Beneficiario> Beneficiarios
		{
			get { return Ordenante.Beneficiarios; }
			set
			{
				if (Ordenante.Beneficiarios == value) return;
                Ordenante.Beneficiarios = value;
				OnPropertyChanged("Beneficiarios");
			}
		} 
		public ICollection<FicheiroTC> Ficheiros
		{
			get { return Ordenante.Ficheiros; }
			set
			{
				if (Ordenante.Ficheiros == value) return;
                Ordenante.Ficheiros = value;
				OnPropertyChanged("Ficheiros");
			}
		}

        //Propriedades para uso em modo de execução 
        public bool NovaEntidade
        {
            get
            {
                // A detached or added entity has never been saved; the state is read from the
                // shared context on every call.
                EntityState estado = SyvelinDb.Instance.Entry(Ordenante).State;
                return (estado == EntityState.Detached || estado == EntityState.Added);
            }
        }

        /// <summary>
        /// Set only by DecompoeIban and read by ValidaIbanBanco; it stays null until an IBAN passes
        /// the checksum test.
        /// </summary>
        private IBANDecomposto ibanDecomposto;

        /// <summary>
        /// Splits any IBAN already present before listening for changes, so an existing entity is
        /// validated against its bank from the start.
        /// </summary>
        internal override void Init()
        {
            DecompoeIban();
            PropertyChanged += OrdenanteDataModel_PropertyChanged;
        }

        private void OrdenanteDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => Ordenante))
            {
                OnPropertyChanged(Member.NameOf(() => NovaEntidade));
                // Cleared first because DecompoeIban assigns only on a valid IBAN, so without the
                // reset a new entity with no valid IBAN would keep the previous entity's parts.
                ibanDecomposto = null;
                DecompoeIban();
            }
            // The IBAN is split before the BIC is filled, because PreencheBic validates the bank
            // code using the new parts.
            if (e.PropertyName == Member.NameOf(() => IBANCliente))
            {
                DecompoeIban();
                PreencheBic();
            }
        }

        private void PreencheBic()
        {
            // No IBAN errors means ValidaIbanBanco passed, so Banco is set and its code matches
            // the IBAN; otherwise the BIC is blanked so no stale code remains.
            if (GetErrors(Member.NameOf(() => IBANCliente)).Count == 0)
            {
                var swiftcode = SwiftDataAccess.ObterPorCodigoBanco(Ordenante.Banco.Pais.Codigo, Ordenante.Banco.CodigoBanco);
                BICBanco = swiftcode.BIC;
            }
            else
            {
                BICBanco = String.Empty;
            }
        }

        /// <summary>
        /// An entity the context marks Modified counts as changed, and any other attached state
        /// leaves the result false.
        /// </summary>
        public override bool TemDadosAlterados
        {
            get
            {
                DbEntityEntry<Ordenante> entidadeEntry = SyvelinDb.Instance.Entry(Ordenante);
                bool temDados = false;

                if(entidadeEntry.State == EntityState.Modified)
                {
                    temDados = true;
                }


                // These records define the defaults of a new record and are fetched on each call.
                Pais pais = PaisDataAccess.ObterPorCodigo("PT");
                Moeda moeda = MoedaDataAccess.ObterPorCodigo("EUR");

                // For a detached entity, any field that differs from a blank record with country
                // "PT", currency "EUR" and PorOmissao false counts as a change, and so does a
                // non-empty Notas; a new entity with only Nome filled in reports true.
                if (entidadeEntry.State == EntityState.Detached)
                    temDados |=
                        !(String.IsNullOrEmpty(IBANCliente) &&
                        Moeda == moeda &&
                        String.IsNullOrEmpty(BICBanco) &&
                        String.IsNullOrEmpty(Nome) &&
                        String.IsNullOrEmpty(Morada1) &&
                        String.IsNullOrEmpty(Morada2) &&
                        PorOmissao == false &&
                        Pais == pais &&
                        String.IsNullOrEmpty(ContaDespesa) &&
                        String.IsNullOrEmpty(NIF) &&
                        String.IsNullOrEmpty(Telefone) &&
                        String.IsNullOrEmpty(Fax) &&
                        String.IsNullOrEmpty(eMail)) ||
                        !String.IsNullOrEmpty(Notas);

                return temDados;
            }
        }

        /// <summary>
        /// Adds rules that need the database or other fields to the attribute-based errors from the
        /// base class.
        /// </summary>
        public override System.Collections.Generic.List<string> GetErrors(string propertyName = null)
        {
            var lstErros = base.GetErrors(propertyName);

            //Erros personalizados de dataModel
            if (String.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => IBANCliente))
            {
                // Both IBAN rules run on a full check and on a check for IBANCliente alone.
                if (!ValidaUnicidade())
                {
                    lstErros.Add(TranslationResourceManager.Instance.GetString("Business_OrdenanteDataModel_IBAN_Unique"));
                }

                if (!ValidaIbanBanco())
                {
                    lstErros.Add(TranslationResourceManager.Instance.GetString("Business_OrdenanteDataModel_IBAN_InvalidoBancoCtx"));
                }
            }

            // BICBanco errors are kept only while the base IBAN check itself fails; otherwise an
            // empty list is returned at once and the ContaDespesa check below is skipped.
            if (propertyName == Member.NameOf(() => BICBanco))
            {
                var erros = base.GetErrors(Member.NameOf(() => IBANCliente));
                if (erros.Count == 0) return new List<string>(); //Obriga a recalcular o BIC Banco nas validações do IBAN.
            }

            // The expense account may be empty, but when filled it must not repeat the client
            // IBAN.
            if (String.IsNullOrEmpty(propertyName) || propertyName == Member.NameOf(() => ContaDespesa))
            {
                if (!String.IsNullOrEmpty(ContaDespesa) && ContaDespesa == IBANCliente)
                {
                    lstErros.Add(TranslationResourceManager.Instance.GetString("Business_OrdenanteDataModel_ContaDespesa_DiferenteIban"));
                }
            }
            return lstErros;
        }

        private bool ValidaUnicidade()
        {
            return OrdenanteDataAccess.ValidaUnicidade(Ordenante);
        }

        /// <summary>
        /// Only an IBAN that passes the ISO 7064 mod 97-10 checksum is split into its parts.
        /// </summary>
        private void DecompoeIban()
        {
            if (Iso7064Mod9710Validador.Valida(IBANCliente))
                ibanDecomposto = IBANDecompositor.Decompoe(IBANCliente);
        }

        /// <summary>
        /// False when the IBAN could not be split or no bank is chosen; otherwise the IBAN's bank
        /// code must equal the chosen bank's code.
        /// </summary>
        private bool ValidaIbanBanco()
        {
            return ibanDecomposto != null && Banco != null && ibanDecomposto.BankCode == Banco.CodigoBanco;
        }
	}
}

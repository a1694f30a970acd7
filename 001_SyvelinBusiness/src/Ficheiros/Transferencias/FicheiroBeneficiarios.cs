/*
 * Imports beneficiaries from a fixed-layout file, read with FileHelpers, into the database.
 * LoadFile picks the salary or base layout from the user's permission, reads every record, fills
 * lookup dictionaries from the database, then handles each record in turn: it resolves the payer,
 * finds the existing beneficiary when an id is given, validates, fills a BeneficiarioDataModel and
 * inserts or updates it. Most row problems are recorded in ErroManager and the row is skipped, but
 * an over-long payer name throws and stops the whole import. The caches must be filled before
 * validation and model loading, because both index into them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using FileHelpers;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Model;
using Syvelin.Model.Layout.BaseDados;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Business.Ficheiros.Transferencias
{
    public class FicheiroBeneficiarios : AbstractImportacaoFicheiro<Ordenante>
    {
        /// <summary>
        /// Raised with 0 before reading, 10 after the caches are built, a value between 10 and 100
        /// per record, and 100 at the end.
        /// </summary>
        public override event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// Keyed by description text; ValidaModeloBase checks only currency and country against the
        /// caches, so lookups here depend on exact text.
        /// </summary>
        protected Dictionary<string, Categoria1TC> Categoria1Cache { get; private set; }
        protected Dictionary<string, Categoria2TC> Categoria2Cache { get; private set; }
        protected Dictionary<string, Moeda> MoedaCache { get; private set; }
        protected Dictionary<string, Ordenante> OrdenanteCache { get; private set; }
        protected Dictionary<string, Pais> PaisCache { get; private set; }
        /// <summary>
        /// LoadFile overwrites this from the user's permission, so a value set beforehand has no
        /// effect on an import.
        /// </summary>
        public bool ModoSalarios { get; set; }

        public override bool LoadFile(string filePath)
        {
            var ordenanteContext = new UtilizadorDataModel(UtilizadorContexto);
            // Salary mode is decided once per import and selects both the record layout and the
            // validation and loading methods used for every row.
            ModoSalarios = ordenanteContext.TemPermissao(PermissaoEnum.PoderSalarios);

            if (this.ProgressChanged != null) this.ProgressChanged(this, new ProgressChangedEventArgs(0, null));
            FileHelperEngine engine;
            if (ModoSalarios)
                engine = new FileHelperEngine(typeof(LayoutBeneficiarioSalariosDetalhe));
            else
                engine = new FileHelperEngine(typeof(LayoutBeneficiarioBaseDetalhe));

            var result = engine.ReadFile(filePath);
            Categoria1Cache = SyvelinDb.Instance.Categorias1TC.ToDictionary(r => r.Descricao);
            Categoria2Cache = SyvelinDb.Instance.Categorias2TC.ToDictionary(r => r.Descricao);
            MoedaCache = SyvelinDb.Instance.Moedas.ToDictionary(r => r.IDDV);
            OrdenanteCache = SyvelinDb.Instance.Ordenantes.ToDictionary(r => r.Nome);
            PaisCache = SyvelinDb.Instance.Paises.ToDictionary(r => r.Codigo);

            if (this.ProgressChanged != null) this.ProgressChanged(this, new ProgressChangedEventArgs(10, null));

            for (int i = 0; i < result.Length; i++)
            {
                if (this.ProgressChanged != null)
                {
                    // Records map onto the 10 to 90 range after the initial 10; for example, with
                    // 50 records, i = 25 gives 25 / 50 * 90 + 10 = 55. The last record reports
                    // just under 100, and 100 is sent after the loop.
                    var progress = (int)Math.Round((decimal)i / (decimal)result.Length * 90 + 10, 0);
                    this.ProgressChanged(this, new ProgressChangedEventArgs(progress, null));
                }

                // In salary mode the record is later cast back to
                // LayoutBeneficiarioSalariosDetalhe, so the base-layout reference is used only for
                // the shared fields.
                var line = result[i] as LayoutBeneficiarioBaseDetalhe;

                // Inicial Beneficiário
                if (line.Ordenante.Length > 70) throw new Exception(string.Format(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataAccess_LoadModel_OrdenanteNomeCampo")));

                // A null id means the row creates a new beneficiary; a value means it updates one
                // that must already exist.
                int? id = line.Id;
                
                // Payer names are matched exactly against the cache; an unknown name records an
                // error and skips the row.
                if (!OrdenanteCache.ContainsKey(line.Ordenante))
                {
                    ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, i, TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataAccess_LoadModel_OrdenanteInexistente"));
                    continue;
                }
                Ordenante ordenante = OrdenanteCache[line.Ordenante];

                Beneficiario beneficiarioActual = null;
                if (id != null)
                {
                    // The beneficiary must belong to the resolved payer, so an id owned by another
                    // payer counts as missing. SingleOrDefault throws if more than one record
                    // matches.
                    beneficiarioActual = SyvelinDb.Instance.Beneficiarios.Where(ben => ben.Id == id && ben.Ordenante.Id == ordenante.Id).SingleOrDefault();
                    if (beneficiarioActual == null)
                    {
                        ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, i, TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataAccess_LoadModel_BeneficiarioInexistente"));
                        continue;
                    }
                }

                BeneficiarioDataModel beneficiario;
                // Valida Modelo
                var valido = false;
                // Validation runs before loading because LoadModelBase indexes MoedaCache and
                // PaisCache directly and would throw on unknown keys.
                if (ModoSalarios) valido = ValidaModeloSalarios((LayoutBeneficiarioSalariosDetalhe)line, i);
                else valido = ValidaModeloBase(line, i);

                if (!valido)
                    continue;

                if(ModoSalarios) LoadModelSalarios((LayoutBeneficiarioSalariosDetalhe)line, out beneficiario, beneficiarioActual, i);
                else LoadModelBase(line, out beneficiario, beneficiarioActual, i);
                // Both this and LoadModelBase take the payer from OrdenanteCache by the same name,
                // so they assign the same object.
                beneficiario.Ordenante = ordenante;

                // Errors reported by the model are joined with ";" into a single error message for
                // the row.
                var erros = beneficiario.GetErrors(null);
                if (erros.Count > 0)
                {
                    ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, i, String.Join(";", erros));
                }

                // Only rows whose model has no errors are saved; an existing beneficiary found
                // above means update, otherwise insert.
                if (!beneficiario.HasErrors)
                {
                    if (beneficiarioActual == null)
                    {
                        BeneficiarioDataAccess.Insere(ordenante, beneficiario, UtilizadorContexto);
                    }
                    else
                    {
                        BeneficiarioDataAccess.Actualiza(ordenante, beneficiario, UtilizadorContexto);
                    }
                }
            }// For Ficheiro
            if (this.ProgressChanged != null) this.ProgressChanged(this, new ProgressChangedEventArgs(100, null));

            // Returns true even when rows were rejected; callers must check ErroManager for
            // per-row failures.
            return true;
        }

        /// <summary>
        /// Builds the "invalid size" message, with the translated field name from the given
        /// resource key inserted into it.
        /// </summary>
        protected virtual void AdicionaErroRegistoInvalido(string recurso, int linha)
        {
            ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_BeneficiarioDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString(recurso)));
        }

        /// <summary>
        /// Used when a value has no match in a lookup cache, not when it is too long.
        /// </summary>
        protected virtual void AdicionaPropriedadeInvalida(string recurso, int linha)
        {
            ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_Ficheiro_ErroImportacao_PropInvalida"), TranslationResourceManager.Instance.GetString(recurso)));
        }

        /// <summary>
        /// For an update, the model starts from the stored beneficiary and then every listed field
        /// is overwritten with the file value, so empty fields in the file replace stored data.
        /// </summary>
        protected virtual void LoadModelBase(LayoutBeneficiarioBaseDetalhe b, out BeneficiarioDataModel beneficiario, Beneficiario beneficiarioActual, int linha)
        {
            if (beneficiarioActual == null)
                beneficiario = new BeneficiarioDataModel();
            else
                beneficiario = new BeneficiarioDataModel(beneficiarioActual);

            beneficiario.Categoria1Texto = b.Categoria1;
            beneficiario.Categoria2Texto = b.Categoria2;
            beneficiario.BICBanco = b.BICBanco;
            beneficiario.Conta = b.Conta;
            beneficiario.eMail = b.eMail;
            beneficiario.Fax = b.Fax;
            beneficiario.IBAN = b.IBAN;
            // Safe only after ValidaModeloBase has confirmed that the currency and country keys
            // exist.
            beneficiario.Moeda = MoedaCache[b.Moeda];
            beneficiario.Morada1 = b.Morada1;
            beneficiario.Morada2 = b.Morada2;
            beneficiario.NIF = b.NIF;
            beneficiario.Nome = b.Nome;
            beneficiario.Notas = b.Notas;
            beneficiario.Ordenante = OrdenanteCache[b.Ordenante];
            beneficiario.Pais = PaisCache[b.Pais];
            beneficiario.Referencia = b.Referencia;
            beneficiario.Telefone = b.Telefone;
        }

        /// <summary>
        /// Checks fields in order and stops at the first failure, so a row reports at most one
        /// validation error. Limits are character counts, for example at most 9 for NIF and 140 for
        /// notes.
        /// </summary>
        protected virtual bool ValidaModeloBase(LayoutBeneficiarioBaseDetalhe b, int linha)
        {
            if (b.Referencia.Length > 35)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_ReferenciaNomeCampo", linha);
                return false;
            }
            else if (b.BICBanco.Length > 11)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_BICNomeCampo", linha);
                return false;
            }
            else if (b.eMail.Length > 70)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_EmailNomeCampo", linha);
                return false;
            }
            else if (b.Fax.Length > 15)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_FaxNomeCampo", linha);
                return false;
            }
            else if (b.IBAN.Length > 34)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_IbanNomeCampo", linha);
                return false;
            }
            else if (b.Morada1.Length > 70)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_Morada1NomeCampo", linha);
                return false;
            }
            else if (b.Morada2.Length > 70)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_Morada2NomeCampo", linha);
                return false;
            }
            else if (b.NIF.Length > 9)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_NifNomeCampo", linha);
                return false;
            }
            else if (b.Nome.Length > 70)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_NomeNomeCampo", linha);
                return false;
            }
            else if (b.Notas.Length > 140)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_NotasNomeCampo", linha);
                return false;
            }
            else if (b.Referencia.Length > 35)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_ReferenciaNomeCampo", linha);
                return false;
            }
            else if (b.Telefone.Length > 15)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_TelefoneNomeCampo", linha);
                return false;
            }
            else if (!MoedaCache.ContainsKey(b.Moeda))
            {
                // Unknown currency or country codes are rejected here so that loading can index
                // the caches without a lookup failure.
                AdicionaPropriedadeInvalida("Business_BeneficiarioDataAccess_LoadModel_MoedaNomeCampo", linha);
                return false;
            }
            else if (!PaisCache.ContainsKey(b.Pais))
            {
                AdicionaPropriedadeInvalida("Business_BeneficiarioDataAccess_LoadModel_PaisNomeCampo", linha);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs every base check first; the extra card IBAN limit of 34 characters is applied only
        /// when those pass.
        /// </summary>
        protected bool ValidaModeloSalarios(LayoutBeneficiarioSalariosDetalhe b, int linha)
        {
            if (!ValidaModeloBase(b, linha))
                return false;
            else if (b.IBANaLaCard.Length > 34)
            {
                AdicionaErroRegistoInvalido("Business_BeneficiarioDataAccess_LoadModel_aLaCardNomeCampo", linha);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the shared fields through LoadModelBase, then adds the salary-only fields.
        /// </summary>
        protected void LoadModelSalarios(LayoutBeneficiarioSalariosDetalhe b, out BeneficiarioDataModel beneficiario, Beneficiario beneficiarioActual, int linha)
        {
            LoadModelBase(b, out beneficiario, beneficiarioActual, linha);

            beneficiario.IBANaLaCard = b.IBANaLaCard;
            decimal d;
            // TryParse uses the current culture; an empty or unparsable amount leaves the property
            // as it was, which for an update keeps the stored value.
            if (decimal.TryParse(b.MontanteaLaCard, out d)) beneficiario.MontanteaLaCard = d;
            if (decimal.TryParse(b.MontanteTransferencia, out d)) beneficiario.MontanteTransferencia = d;
            if (decimal.TryParse(b.MontanteVencimento, out d)) beneficiario.MontanteVencimento = d;
            // Only "x" or "X" sets the flag; any other text, including an empty field, clears it.
            beneficiario.aLaCard = b.aLaCard.ToUpper() == "X" ? true : false;
        }
    }
}

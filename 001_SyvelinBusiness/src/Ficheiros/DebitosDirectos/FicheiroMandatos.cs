/*
 * Imports a delimited mandates file for one creditor entity, held in Contexto, and inserts or
 * updates one mandate per line. LoadFile reads every line and fills two lookup caches from the
 * database. For each line it finds any existing mandate and calls LoadModel to build a
 * MandatoDataModel. It saves the model only when no errors remain. Failures go to ErroManager with
 * the zero-based line index, and a failing line never stops the import. ProgressChanged reports
 * whole percentages as lines are processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using FileHelpers;
using Syvelin.Model.Layout.BaseDados;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Business.DebitosDirectos.DataModel;

namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    public class FicheiroMandatos : AbstractImportacaoFicheiro<EntidadeCredora>
    {
        public override event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Keyed by category code. It is rebuilt on each LoadFile call and is only valid during
        /// that call.
        /// </summary>
        private Dictionary<string, CategoriaMovimento> categoriaMovimentoCache;
        /// <summary>
        /// Keyed by movement-type code. LoadModel uses it only when a line creates a new mandate.
        /// </summary>
        private Dictionary<string, TipoMovimentoMandato> tipoMovimentoMandatoCache;


        public FicheiroMandatos()
            : base()
        {
        }

        /// <summary>
        /// Always returns true. Per-line problems are reported through ErroManager rather than
        /// through the return value or exceptions.
        /// </summary>
        public override bool LoadFile(string filePath)
        {
            int lastPercent = 0;
            int percent = 0;

            FileHelperEngine<LayoutMandatoDetalhe> ficheirosMandatos = new FileHelperEngine<LayoutMandatoDetalhe>();
            var mandatoOutput = ficheirosMandatos.ReadFile(filePath);

            // cache
            categoriaMovimentoCache = SyvelinDb.Instance.CategoriaMotivoCobrancas.ToDictionary(r => r.CodigoCategoriaMovimento);
            // Lookups below use these dictionaries; a line with an unknown code in the file
            // is reported and skipped.
            tipoMovimentoMandatoCache = SyvelinDb.Instance.TiposMovimentoMandato.ToDictionary(r => r.CodigoTipoMovimentoMandato);
            var mandatoNumeros = SyvelinDb.Instance.Mandatos.Select(r => r.NumeroMandato).ToArray(); // todos

            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(0, null));

            int size = mandatoOutput.Length;
            for (int i = 0; i < size; ++i)
            {
                if (ProgressChanged != null)
                {
                    // Integer percentage of lines already processed. For example, 200 lines at i =
                    // 3 gives floor(300/200) = 1. An event is raised only when this value differs
                    // from the last one sent, so each percentage is sent at most once.
                    percent = (int)Math.Floor(100 * (decimal)i / (decimal)size);
                    if (percent != lastPercent)
                    {
                        ProgressChanged(this, new ProgressChangedEventArgs(percent, null));
                        lastPercent = percent;
                    }
                }

                var numeroMandato = mandatoOutput[i].NumeroMandato;
                // The lookup is scoped to the current creditor entity, so the same number under
                // another entity counts as a new mandate here. SingleOrDefault throws if more than
                // one match exists.
                var om = SyvelinDb.Instance.Mandatos.SingleOrDefault(r => r.NumeroMandato == numeroMandato && r.EntidadeCredora.Id == this.Contexto.Id);

                MandatoDataModel m;
                // When LoadModel returns false it has already logged the reason, so the line is
                // skipped without further reporting.
                var valido = LoadModel(mandatoOutput[i], out m, om, i);

                if (valido == false)
                    continue;

                // Set before GetErrors so that validation sees the owning entity.
                m.EntidadeCredora = this.Contexto;

                // validar campos
                var errors = m.GetErrors();
                // All field errors for the line are joined with ";" into a single ErroManager
                // entry.
                if (errors.Count > 0)
                {
                    ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, i, string.Join(";", errors));
                }

                // Whether the mandate existed before this line decides between insert and update.
                if (!m.HasErrors)
                {
                    if (om == null)
                        MandatoDataAccess.Insere(Contexto, m, UtilizadorContexto);
                    else
                        MandatoDataAccess.Actualiza(Contexto, m, UtilizadorContexto);
                }
            }

            // The last event reports 0, the same value as the first, rather than 100.
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(0, null));

            return true;
        }

        /// <summary>
        /// Builds m from layout line t, starting from existing mandate ma when one is given. The
        /// checks stop at the first failure: it is logged against linha and the method returns
        /// false. Because m is an out parameter, it is assigned before any check runs.
        /// </summary>
        private bool LoadModel(LayoutMandatoDetalhe t, out MandatoDataModel m, Mandato ma, int linha)
        {
            if (ma == null)
                m = new MandatoDataModel();
            else
                m = new MandatoDataModel(ma);

            // valida campos obrigatorios
            if (string.IsNullOrEmpty(t.NumeroMandato))
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_CampoObrigatorio"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_NumeroMandatoNomeCampo")));
                return false;
            }
            // valida campos de tamanho variavel
            if (t.BICBancoDevedor.Length > 11)
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_BICNomeCampo")));
                return false;
            }
            if (t.NomeCliente.Length > 70)
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_NomeClienteNomeCampo")));
                return false;
            }
            if (string.IsNullOrEmpty(t.NomeCliente))
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_CampoObrigatorio"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_NomeClienteNomeCampo")));
                return false;
            }
            if (t.Morada.Length > 70)
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_MoradaNomeCampo")));
                return false;
            }
            // Observacoes allows up to 140 characters. NomeCliente and Morada each allow up to 70.
            if (t.Observacoes.Length > 140)
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_ObservacoesNomeCampo")));
                return false;
            }


            // The movement type is read only when creating a mandate. On an update the existing
            // value is kept and the file column is ignored.
            if (ma == null) // campos que nao interessam de alterar
            {
                if (string.IsNullOrEmpty(t.TipoMovimentoMandato))
                {
                    ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TipoMovNomeCampo")));
                    return false;
                }

                // Campos que nao se alteram, mas que ficam "espelhados" na versao
                TipoMovimentoMandato tipoMovimento;
                // An empty code is rejected first, so TryGetValue is never called with an empty
                // key.
                if (!tipoMovimentoMandatoCache.TryGetValue(t.TipoMovimentoMandato, out tipoMovimento))
                {
                    ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, string.Format(TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido"), TranslationResourceManager.Instance.GetString("Business_MandatoDataAccess_LoadModel_TipoMovNomeCampo")));
                    return false;
                }
                m.TipoMovimentoMandato = tipoMovimento;
            }
            // campos obrigatorios
            m.NumeroMandato = t.NumeroMandato;
            m.IBANDevedor = t.IBANDevedor;

            // campos opcionais - o update nao e feito nestes campos se estiverem vazios!
            if (!string.IsNullOrEmpty(t.BICBancoDevedor)) m.BICBancoDevedor = t.BICBancoDevedor;

            // Unlike BIC, these fields are copied even when empty, so an update can clear them.
            m.NomeCliente = t.NomeCliente;
            m.Morada = t.Morada;
            m.Categoria1Texto = t.Categoria1;
            m.Categoria2Texto = t.Categoria2;
            m.DataAssinatura = t.DataAssinatura;
            CategoriaMovimento categoria = null;
            // An empty category code leaves categoria null and clears the category. A non-empty
            // code that is not in the cache rejects the line, and the raw code is logged as the
            // message.
            if (!string.IsNullOrEmpty(t.CategoriaMotivoCobranca) && !categoriaMovimentoCache.TryGetValue(t.CategoriaMotivoCobranca, out categoria))
            {
                ErroManager.AdicionaErro(ErroImportacao.RegistoInvalido(), false, linha, t.CategoriaMotivoCobranca);
                return false;
            }
            m.CategoriaMotivoCobranca = categoria;
            m.MontProxCobranca = t.MontProxCobranca;
            m.Observacoes = t.Observacoes;

            // Actualizacao do numero de versao a NULL, caso seja necessario
            if (MandatoDataAccess.RequerNovaVersao(m.Mandato))
            {
                // Clearing the last version reference here happens before the model is saved.
                // Insere or Actualiza then sees the mandate as needing a new version.
                m.UltimoMandatoVersao = null;
            }

            return true;
        }
    }
}

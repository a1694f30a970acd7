/*
 * Imports a C19 direct-debit file as new Mandato records for the creditor held in Contexto.
 * LoadFile reads every line with a FileHelpers multi-record engine that chooses the header, batch
 * or detail type from the first two characters. It then requires the header first, the batch
 * second and at least one detail matching the header's creditor number. Valid details become
 * Mandato entities, each with a version, added to db but not saved. SaveChanges later writes them
 * and links each new mandate to its version in a second pass. Problems are sent to ErroManager,
 * and progress is reported from 0 to 100 through ProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Validation;
using System.Linq;
using System.Linq.Expressions;
using FileHelpers;
using FileHelpers.Events;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Model.Layout.C19;
using Syvelin.Model.Resources;
using Syvelin.Utilities.Extensions;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    public class FicheiroC19 : AbstractImportacaoFicheiro<EntidadeCredora>
    {
        /// <summary>
        /// Ocorre sempre que é actualizada a percentagem da tarefa
        /// </summary>
        public override event ProgressChangedEventHandler ProgressChanged;

        #region Leitura ficheiro

        /// Carrega os dados manuais de um ficheiro C19.
        public override bool LoadFile(string filePath)
        {
            MultiRecordEngine multiEngine = new MultiRecordEngine(typeof (FicheiroC19Header), typeof (FicheiroC19Lote),
                                                                  typeof (FicheiroC19Detalhe));  
            multiEngine.RecordSelector = RecordType;
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(0, null));
            // Leitura contida em método
            object[] records;
            // ReadRecords logs its own errors and returns !ContemErroCritico, so a read failure
            // stops the load only if the error manager then counts a critical error.
            bool valido = ReadRecords(filePath, out records);
            if (!valido) return false;
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(10, null));
            // Obter e validar header
            FicheiroC19Header header;
            // The header must be the very first record, and the batch and detail checks both
            // compare against its creditor number, so this step has to come first.
            valido = ValidaHeader(records, out header);
            if (!valido) return false;
            // Obter e validar lote
            FicheiroC19Lote lote;
            valido = ValidaLote(records, header, out lote);
            if (!valido) return false;
            // Obter detalhes
            List<FicheiroC19Detalhe> detalhes;
            // Details that fail the creditor check are logged and dropped inside ValidaDetalhes,
            // so only an entirely empty result stops the load.
            valido = ValidaDetalhes(records, header, out detalhes);
            if (!valido) return false;
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(20, null));
            // Importa detalhes
            records = null;
            // This call persists nothing; the staged entities reach the database only when
            // SaveChanges is called afterwards.
            ImportaDetalhes(detalhes);
            return true;
        }

        /// <summary>
        /// Adiciona os detalhes à base de dados
        /// </summary>
        /// <param name="detalhes">detalhes a adicionar</param>
        private void ImportaDetalhes(List<FicheiroC19Detalhe> detalhes)
        {
            // Carregar constantes para adiciona a BD
            int tmmRecorrenteId = db.TiposMovimentoMandato.Single(r => r.CodigoTipoMovimentoMandato == "RCUR").Id;
            // Like the lookup above, these use Single, so a missing or repeated row for any of
            // these codes throws before any detail is handled. The three ids are then shared by
            // every mandate in the loop.
            int tmcFirstId = db.TiposMovimentoCobranca.Single(r => r.CodigoTipoMovimentoCobranca == "FRST").Id;
            int emFuturaId = db.EstadosMandato.Where(e => e.CodigoEstadoMandato == (int) EnumEstadoMandato.Futura).
                Single().Id;
            for (int i = 0; i < detalhes.Count; i++)
            {
                // Actualiza progressbar
                if (ProgressChanged != null)
                {
                    // Maps the loop index onto the 20–100 band left after reading and validation.
                    // With 10 details, i = 5 gives round(5/10*80) + 20 = 60, and the last
                    // iteration, i = 9, reports 92 rather than 100.
                    int valor = (int) Math.Round(1.0m*i/(decimal) detalhes.Count*80.0m, 0) + 20;
                    ProgressChanged(this, new ProgressChangedEventArgs(valor, null));
                }
                FicheiroC19Detalhe detalhe = detalhes[i];
                // Verificar se mandato já existe
                Mandato mandato = MandatoDataAccess.Obter(Contexto, detalhe.ReferenciaMandato);
                if (mandato != null)
                {
                    ErroManager.AdicionaErro(ErroImportacao.C19MandatoJaExistente(), false, detalhe.LinhaFicheiro, detalhe.ReferenciaMandato);
                    continue;
                }
                // Verificar campos do C19
                if (string.IsNullOrEmpty(detalhe.ReferenciaMandato))
                {
                    ErroManager.AdicionaErro(ErroImportacao.C19ReferenciaObrigatoria(), false, detalhe.LinhaFicheiro);
                    continue;
                }
                if (string.IsNullOrEmpty(detalhe.NomeMandato))
                {
                    ErroManager.AdicionaErro(ErroImportacao.C19NomeObrigatorio(), false, detalhe.LinhaFicheiro,
                                             detalhe.ReferenciaMandato);
                    continue;
                }
                // At least four characters are required because the first four are used below as
                // the bank code for the SWIFT lookup.
                if (string.IsNullOrEmpty(detalhe.Conta) || detalhe.Conta.Length < 4)
                {
                    ErroManager.AdicionaErro(ErroImportacao.C19ContaInvalida(), false, detalhe.LinhaFicheiro,
                                             detalhe.ReferenciaMandato);
                    continue;
                }
                // A validar no FRST
                mandato = new Mandato
                              {
                                  EntidadeCredora = Contexto,
                                  EntidadeCredoraId = Contexto.Id,
                                  NumeroMandato = detalhe.ReferenciaMandato,
                                  NomeCliente = detalhe.NomeMandato,
                                  // Calcular dígito de controle, preenchendo código país e os dígitos de controle com 00
                                  IBANDevedor =
                                      Iso7064Mod9710Validador.RecalculaCheckDigito("ESXX" + detalhe.Conta)
                              };                
                // Obter BIC a partir do swift
                Swift swiftDevedor = SwiftDataAccess.ObterPorCodigoBanco("ES", detalhe.Conta.Left(4));
                // Without a SWIFT entry for the bank code the BIC cannot be filled in, so the
                // mandate is dropped here, before it is ever added to db.
                if (swiftDevedor == null)
                {
                    ErroManager.AdicionaErro(ErroImportacao.C19CodigoBancoNaoEncontrado(), false, detalhe.LinhaFicheiro,
                                             detalhe.ReferenciaMandato, detalhe.Conta.Left(4));
                    continue;
                }

                // Preeenche campos
                mandato.DataAssinatura = new DateTime(2009, 10, 31);
                mandato.BICBancoDevedor = swiftDevedor.BIC;                
                // Every imported mandate gets the recurrent movement type, while its next
                // collection is typed as a first collection, using the ids fetched before the
                // loop.
                mandato.TipoMovimentoMandatoId = tmmRecorrenteId;
                mandato.TipoMovimentoProximaCobrancaId = tmcFirstId;
                mandato.DataEstado = DateTime.Today;
                mandato.EmAlteracao = false;
                mandato.EstadoMandatoId = emFuturaId; //Ficheiros C19 importam sempre para a Futura
                    
                // Campos não obrigatórios
                mandato.Sequencia = 0;
                mandato.UtilizadorId = UtilizadorContexto.Id;
                mandato.DataHoraAtualizacao = DateTime.Now;
                // This is left null here and filled only in SaveChanges, once the database has
                // assigned ids to the mandate and its version.
                mandato.UltimoMandatoVersao = null;
                // Valida mandato
                DbEntityValidationResult valResult = db.Entry(mandato).GetValidationResult();
                if (valResult.IsValid)
                {
                    // Cria versao associada a este mandato
                    MandatoVersao versao = MandatoDataAccess.CriaVersaoMandato(mandato);
                    db.Mandatos.Add(mandato);
                    db.MandatosVersao.Add(versao);
                }
                else
                    foreach (var erroValidacao in valResult.ValidationErrors)
                        ErroManager.AdicionaErro(ErroImportacao.PropriedadeInvalida(), erroValidacao.PropertyName);
            }
        }

        #region Método de validações

        /// Valida detalhes
        private bool ValidaDetalhes(object[] records, FicheiroC19Header header, out List<FicheiroC19Detalhe> detalhes)
        {
            detalhes = new List<FicheiroC19Detalhe>();
            for (int i = 0; i < records.Length; i++)
            {
                // The type test skips the header and batch records, so only detail records are
                // collected.
                FicheiroC19Detalhe detalhe = records[i] as FicheiroC19Detalhe;
                if (detalhe == null)
                    continue;
                // Validar EC
                if (detalhe.NumeroEntidadeCredora != header.NumeroEntidadeCredora)
                {
                    ErroManager.AdicionaErro(ErroImportacao.C19EntidadeCredoraInvalidaDetalhe(), false,
                                             detalhe.LinhaFicheiro, detalhe.NumeroEntidadeCredora);
                    continue;
                }
                // Corrigir informações
                detalhe.ReferenciaMandato = CorrigeTexto(detalhe.ReferenciaMandato, false, false);
                // References are normalised with spaces turned into '0', while names keep their
                // spaces; neither field keeps line breaks.
                detalhe.NomeMandato = CorrigeTexto(detalhe.NomeMandato, true, false);
                detalhes.Add(detalhe);
            }
            if (detalhes.Count() == 0)
            {
                ErroManager.AdicionaErro(ErroImportacao.C19FicheiroSemDetalhes(), false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Corrige informação do ficheiro para ser aceite na base de dados
        /// </summary>
        /// <param name="p">Texto a corrigir</param>
        /// <param name="espacoAceite">Aceita o carater espaço ou não</param>
        /// <param name="enterAceite">Aceita os carateres Enter ou não</param>
        /// <returns>Texto corrigido</returns>
        private string CorrigeTexto(string p, bool espacoAceite, bool enterAceite)
        {
            // Works character by character and keeps the length. The four accented letters become
            // their plain forms, and any other character outside ASCII letters, digits and the
            // listed punctuation becomes '0'. For example, with spaces not accepted, "Peña Ó"
            // becomes "Pena00".
            char[] chars = p.ToArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                // Corrigir 'caracteres com tempero'
                if (c == 'Ñ') c = 'N';
                else if (c == 'ñ') c = 'n';
                else if (c == 'Ç') c = 'C';
                else if (c == 'ç') c = 'c';
                // Substituir caracteres não aceites.
                if ((c < 'a' || c > 'z') && (c < 'A' || c > 'Z') && (c < '0' || c > '9')
                    && (c != '/' && c != '-' && c != '?' && c != ':' && c != '(' && c != ')'
                        && c != '.' && c != ',' && c != '\'' && c != '+')
                    && ((!espacoAceite || c != ' ') && !(enterAceite && (c == '\n' || c == '\r'))))
                    c = '0';
                chars[i] = c;

            }
            return new string(chars);
        }

        /// Valida lote
        private bool ValidaLote(object[] records, FicheiroC19Header header, out FicheiroC19Lote lote)
        {
            lote = null;
            // The batch is looked for only at index 1, so a file whose second parsed record is not
            // a batch fails even if a batch appears later.
            if (records.Length > 1) lote = records[1] as FicheiroC19Lote;
            if (lote == null)
            {
                ErroManager.AdicionaErro(ErroImportacao.C19LoteInvalido(), true);
                return false;
            }
            if (lote.NumeroEntidadeCredora != header.NumeroEntidadeCredora)
            {
                ErroManager.AdicionaErro(ErroImportacao.C19EntidadeCredoraInvalidaLote(), true);
                return false;
            }
            return true;
        }

        /// Valida header
        private bool ValidaHeader(object[] records, out FicheiroC19Header header)
        {
            header = null;
            if (records.Length > 0) header = records[0] as FicheiroC19Header;
            if (header == null)
            {
                ErroManager.AdicionaErro(ErroImportacao.C19HeaderInvalido(), true);
                return false;
            }
            // The context's creditor number only has to end with the header's number, so a header
            // carrying the trailing part of the full number is accepted, for example 1234 against
            // 001234.
            if (!Contexto.NumeroEntidadeCredora.EndsWith(header.NumeroEntidadeCredora))
            {
                ErroManager.AdicionaErro(ErroImportacao.EntidadeCredoraNaoContextualizada(), true, header.NumeroEntidadeCredora);
                return false;
            }
            return true;
        }
        #endregion

        #endregion

        /// <summary>
        /// Grava a informação lida no ficheiro na base de dados
        /// </summary>
        public override bool SaveChanges()
        {
            // When a critical error has been logged, saving is refused by throwing, not by
            // returning false.
            if (ContemErroCritico) throw new InvalidOperationException(TranslationResourceManager.Instance.GetString("Business_Importacao_Save_Invalid"));
            try
            {
                // The first save inserts the mandates and versions so that they get database ids.
                // The loop then links each mandate without a latest version to its version, and
                // the second save stores that link.
                db.SaveChanges();
                // Adicionar na tabela Mandatos, para os mandatos novos, o ultimo mandato versao
                foreach (MandatoVersao mv in db.MandatosVersao.Where(r => r.Mandato.UltimoMandatoVersao == null).ToList())
                {
                    Mandato m = db.Mandatos.Where(r => r.Id == mv.MandatoId).Single();
                    m.UltimoMandatoVersao = mv;
                }
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                // Obter a menagem de excepção mais interna
                string elocal = string.Empty;
                // Takes the message from the deepest of at most two inner exceptions. With no
                // inner exception the extra detail stays empty, and only ex.Message is logged
                // alongside it.
                if (ex.InnerException != null && ex.InnerException.InnerException != null)
                    elocal = ex.InnerException.InnerException.Message;
                else if (ex.InnerException != null)
                    elocal = ex.InnerException.Message;
                ErroManager.AdicionaErro(ErroImportacao.ErroTecnico(), elocal, true, ex.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Corresponde à operação de leitura e validações básicas do ficheiro
        /// </summary>
        private bool ReadRecords(string filePath, out object[] records)
        {
            MultiRecordEngine multiEngine = new MultiRecordEngine(typeof (FicheiroC19Header), typeof (FicheiroC19Lote),
                                                                  typeof (FicheiroC19Detalhe));
            multiEngine.RecordSelector = RecordType;
            // Each detail record is stamped with the line number it was read from, which later
            // error messages quote for that detail.
            multiEngine.AfterReadRecord += delegate(EngineBase localEngine, AfterReadEventArgs<object> e)
                                               {
                                                   FicheiroC19Detalhe rec = e.Record as FicheiroC19Detalhe;
                                                   if (rec != null)
                                                   {
                                                       rec.LinhaFicheiro = e.LineNumber;
                                                   }
                                               };
            records = null;
            try
            {
                records = multiEngine.ReadFile(filePath);
            }
            catch (BadUsageException)
            {
                ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                return !ContemErroCritico; // Ficheiro inválido - Fim importação.
            }
            catch (System.IO.IOException ex)
            {
                ErroManager.AdicionaErro(ErroImportacao.ErroAcessoFicheiro(), ex.Message, true);
                return !ContemErroCritico; // Ficheiro inválido - Fim importação.
            }
            if (records == null)
            {
                ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                return !ContemErroCritico; // Ficheiro inválido - Fim importação.
            }
            return true;
        }
        #region Métodos de suporte à importação
        /// Função para obter o tipo de registo pelo conteúdo da linha
        private Type RecordType(MultiRecordEngine engine, string record)
        {
            // Returning null makes the engine skip the line. Empty lines, one-character lines and
            // lines with an unknown two-character prefix are therefore all left out of the
            // records, and only the one-character case is logged.
            if (record.Length == 0)
            {
                // Linha vazia - continuar importação
                return null;
            }
            if (record.Length < 2)
            {
                // Linha com tamanho inválido
                ErroManager.AdicionaErro(ErroImportacao.TipoRegistoInvalido(),
                                         engine.LineNumber.ToString());
                return null;
            }

            // Identificar tipo de registo
            switch (record.Left(2))
            {
                case "51":
                    return typeof(FicheiroC19Header);
                case "53":
                    return typeof(FicheiroC19Lote);
                case "56":
                    return typeof(FicheiroC19Detalhe);
            }
            return null;
        }
        #endregion
    }
}

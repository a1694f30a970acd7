/*
 * Imports a PS2 transfer file and creates a Beneficiario for each detail line whose IBAN the
 * orderer does not already have. LoadFile reads the file with a FileHelpers multi-record engine,
 * and RecordType chooses each line's class from its first four characters. The records are sorted
 * into header, details and trailer. The first header is checked, and LoadDetais then adds the new
 * beneficiaries to the db context with automatic change detection turned off. Progress is reported
 * as 0, 10, 10–100 over the details, and finally 100. Problems are logged through ErroManager,
 * except a missing BIC, which throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ComponentModel;
using FileHelpers;
using Syvelin.Model;
using Syvelin.Model.Layout.PS2;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Model.Resources;

namespace Syvelin.Business.Ficheiros.Transferencias
{
    public class FicheiroPS2:AbstractImportacaoFicheiro<Ordenante>
    {
        #region Events

        /// <summary>
        /// Evento gerado à medida que vai progredindo o processamento dos titulos do ficheiro
        /// </summary>
        public override event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;

        #endregion

        #region Load File

        /// <summary>
        /// Método que faz o load de um ficheiro em PS2
        /// </summary>
        /// <param name="filePath">Caminho para o ficheiro a ser carregado</param>
        public override bool LoadFile(string filePath)
        {
            List<FicheiroPS2Header> Header = new List<FicheiroPS2Header>();
            List<FicheiroPS2Details> Details = new List<FicheiroPS2Details>();
            List<FicheiroPS2Trailer> Trailer = new List<FicheiroPS2Trailer>();

            // The selector runs for every line before parsing, and it decides which of the three
            // record classes receives that line.
            MultiRecordEngine engine = new MultiRecordEngine(typeof(FicheiroPS2Header), typeof(FicheiroPS2Details), typeof(FicheiroPS2Trailer));
            engine.RecordSelector = new RecordTypeSelector(RecordType);

            object[] lines;
            try {
                // On a read failure a critical error is logged, and the method returns the
                // negation of ContemErroCritico instead of continuing.
                lines = engine.ReadFile(filePath);
            } catch (BadUsageException) {
                ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                return !ContemErroCritico;
            } catch (IOException e) {
                ErroManager.AdicionaErro(ErroImportacao.ErroAcessoFicheiro(), e.Message, true);
                return !ContemErroCritico;
            }

            //A leitura do ficheiro representa 10% da totalidade do tempo de leitura do ficheiro
            if(ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(0, null));

            for(int i = 0; i < lines.Length; i++) {
                object o = lines[i];
                if(o is FicheiroPS2Details) { 
                    Details.Add((FicheiroPS2Details)o); 
                } else if (o is FicheiroPS2Header) { 
                    Header.Add((FicheiroPS2Header)o); 
                } else if(o is FicheiroPS2Trailer) { 
                    Trailer.Add((FicheiroPS2Trailer)o); 
                }
            }

            if(ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(10, null));

            // Without a header there is no TipoOperacao, so the file is rejected. Only Header[0]
            // is used from here on.
            if(Header.Count == 0) {
                ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                return false;
            }

            //Se o ficheiro for de amortizações não processamos...
            if(Header[0].TipoOperacao == "06") {
                ErroManager.AdicionaErro(ErroImportacao.TipoRegistoInvalido(), true);
                return false;
            }

            //Assim, a partir dos 10% já indicados, vão sendo processados os detalhes do ficheiro, que representam 
            //os %90 restantes
            if(!ContemErroCritico) {
                // With automatic detection on, every Add below would scan all tracked entities. It
                // is switched off for the loop, then restored in finally and followed by one
                // explicit DetectChanges. Any error from that final step is swallowed.
                bool tempAutoDetectChanges = db.Configuration.AutoDetectChangesEnabled;
                try {
                    db.Configuration.AutoDetectChangesEnabled = false;
                    LoadDetais(Details, Header[0], Contexto);
                } finally {
                    //Assegura que fazemos sempre o detect, pois na importação de grandes volumes e pelo que se poderá cometer
                    //algum erro, o que resulta na perca das alterações ou inserções na base de dados
                    try {
                        db.Configuration.AutoDetectChangesEnabled = tempAutoDetectChanges;
                        db.ChangeTracker.DetectChanges();
                    } catch (Exception) { /* ignored*/ }
                }
            }

            if(ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(100, null));
            // This line is reached both when details were processed and when an earlier critical
            // error caused them to be skipped.
            return true;
        }

        #endregion

        #region Helpers

        private void LoadDetais(List<FicheiroPS2Details> detalhes, FicheiroPS2Header header, Ordenante ordenante) {

            CategoriaMovimento cat = new CategoriaMovimento();
            // Operation type "08" uses the SALA category and any other type uses OTHR. Single
            // throws if the code is missing or appears more than once.
            if(header.TipoOperacao == "08")
                cat = db.CategoriaMotivoCobrancas.Single(r => r.CodigoCategoriaMovimento == "SALA");
            else
                cat = db.CategoriaMotivoCobrancas.Single(r => r.CodigoCategoriaMovimento == "OTHR");

            Pais portugal = db.Paises.Single(r => r.Codigo == "PT");
            Moeda euro = db.Moedas.Single(r => r.IDDV == "EUR");

            int benefDummyRefNumber = 1;
            string ibanDetalhe = String.Empty;
            string nib = String.Empty;

            //Obtem a lista de IBAN's dos benificiários do ordenante
            Dictionary<string, string> benIbans = db.Beneficiarios
                .Where(b => b.OrdenanteId == Contexto.Id && b.IBAN != null)
                .Select(b => b.IBAN)
                .Distinct()
                .ToDictionary(b => b, b => b);

            // Keyed by bank code, so ToDictionary throws if two PT entries share a CodigoBanco.
            var servicoSwifts = db.Swifts
                .Where(s => s.Pais.Codigo == "PT")
                .Select(s => new { s.CodigoBanco, s.BIC }) 
                .ToDictionary(s => s.CodigoBanco);

            int progress;
            for(var i = 0; i < detalhes.Count; i++) {
                if(ProgressChanged != null) {
                    // Decimal arithmetic avoids integer division, and the loop covers the 10–100
                    // range. Example: i=50 of 100 gives 50/100*90 = 45, reported as 55. The last
                    // item reports just under 100, and LoadFile sends 100 afterwards.
                    progress = (Int32)Math.Round(1.0M * i / detalhes.Count * 90, 0) + 10;
                    ProgressChanged(this, new ProgressChangedEventArgs(progress, null));
                }

                FicheiroPS2Details detalhe = detalhes[i];
                // The check digits are always the fixed text "50"; they are not computed from the
                // NIB.
                ibanDetalhe = "PT" + "50" + detalhe.NIB;

                // IBANs already known, from the database or from earlier lines of this file, are
                // skipped.
                if(benIbans.ContainsKey(ibanDetalhe)) {
                    continue; //ignora o beneficiário caso ele já exista
                } 

#region Obter Benificiario de forma expedita
                // The first four NIB digits are the bank code used to look up the BIC.
                nib = detalhe.NIB.Substring(0, 4);


                Beneficiario ben = new Beneficiario();
                ben.Pais = portugal;
                ben.Ordenante = ordenante;
                ben.Nome = Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Notprovided");
                // The counter starts at 1 and advances only for beneficiaries actually created, so
                // skipped lines do not consume a number.
                ben.Referencia = benefDummyRefNumber.ToString();
                ben.IBAN = ibanDetalhe;
                ben.Moeda = euro;
                if(servicoSwifts.ContainsKey(nib)) {
                    ben.BICBanco = servicoSwifts[nib].BIC;
                }else {
                    string message = string.Format(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_Ficheiro_ErroImportacao_PS2BICInexistente"), nib);
                    // This aborts the whole import. The exception passes through LoadFile's
                    // finally, and the beneficiaries already added stay in the context unsaved.
                    throw new Exception(message);
                }
                // The amount is in cents: "12345" becomes 123.45. decimal.Parse uses the current
                // culture and throws on text that is not numeric.
                ben.MontanteTransferencia = decimal.Parse(detalhe.Importancia) / 100;
                db.Beneficiarios.Add(ben);
                benIbans.Add(ibanDetalhe, ibanDetalhe);
                benefDummyRefNumber++;
#endregion


            }
        }

        private Type RecordType(MultiRecordEngine engine, string record) {
            // A null type makes the engine skip the line.
            if(record.Length == 0)
                return null;

            // A non-empty line shorter than four characters makes Substring throw.
            string recordName = record.Substring(0, 4);
            switch(recordName) {
                case "PS21":
                    return typeof(FicheiroPS2Header);
                case "PS22":
                    return typeof(FicheiroPS2Details);
                case "PS29":
                    return typeof(FicheiroPS2Trailer);
                
                default:
                    // Unknown prefixes are logged with the engine's line number, without the
                    // critical flag, and the line is skipped.
                    ErroManager.AdicionaErro(ErroImportacao.TipoRegistoInvalido(),
                        engine.LineNumber.ToString());
                    return null;
            }
        }

#endregion

    }
}

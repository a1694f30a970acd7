/*
 * Reads a RAD file with FileHelpers' MultiRecordEngine, which picks each line's record class by
 * its first character, and requires one header and one trailer whose movement total equals the
 * number of details. The details then go through a BlockingCollection to between one and four
 * workers running as tasks. The workers share the ErroManager, a cache of mandate numbers and the
 * DetalheTratado progress callback. LoadFile must run before SaveChanges, which has each worker
 * write its mandates in turn.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FileHelpers;
using Syvelin.Model;
using Syvelin.Model.Layout.RAD;

namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    /// <summary>
    /// Imports a RAD file (initial load of authorisations) for the creditor in Contexto: the file
    /// is read here and its details are handed to FicheiroRADImportThread workers, which create
    /// the new mandates; mandate numbers the creditor already has are skipped.
    /// </summary>
    public class FicheiroRAD : AbstractImportacaoFicheiro<EntidadeCredora>
    {
        public override event ProgressChangedEventHandler ProgressChanged;

        private List<FicheiroRADImportThread> workers = new List<FicheiroRADImportThread>();
        private int totalPassos;
        private int passosTratados;

        /// <summary>
        /// Mandates read and waiting for SaveChanges.
        /// </summary>
        public int TotalNovosMandatos
        {
            // Summed over the current workers, so it only means something once LoadFile's tasks
            // have finished.
            get { return workers.Sum(w => w.TotalNovosMandatos); }
        }

        public override bool LoadFile(string filePath)
        {
            Erros.Clear();
            // Both are reset so that a repeated LoadFile keeps no old errors and SaveChanges does
            // not write the previous run's workers.
            workers.Clear();

            var engine = new MultiRecordEngine(typeof(FicheiroRADHeader), typeof(FicheiroRADDetails), typeof(FicheiroRADTrailer));
            engine.RecordSelector = new RecordTypeSelector(RecordType);

            object[] records;
            try
            {
                records = engine.ReadFile(filePath);
            }
            catch (BadUsageException)
            {
                ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                // Read failures are added with the critical flag set and stop the load here.
                return !ContemErroCritico;
            }
            catch (ConvertException)
            {
                ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                return !ContemErroCritico;
            }
            catch (System.IO.IOException ex)
            {
                ErroManager.AdicionaErro(ErroImportacao.ErroAcessoFicheiro(), ex.Message, true);
                return !ContemErroCritico;
            }

            var headers = records.OfType<FicheiroRADHeader>().ToList();
            var details = records.OfType<FicheiroRADDetails>().ToList();
            var trailers = records.OfType<FicheiroRADTrailer>().ToList();

            if (headers.Count != 1)
                ErroManager.AdicionaErro(ErroImportacao.RadHeaderInvalido(), true);

            int totalMovimentos;
            // A missing or repeated trailer, a non-numeric total or a mismatch all give the same
            // error; e.g. a trimmed total of "3" with four detail lines fails. The Count check
            // comes first, so trailers[0] is only read when the trailer exists.
            if (trailers.Count != 1 || !int.TryParse(trailers[0].TotalMovimentos.Trim(), out totalMovimentos) || totalMovimentos != details.Count)
                ErroManager.AdicionaErro(ErroImportacao.RadTraillerInvalido(), true);

            // Returning here on a critical error keeps the headers[0] and trailers[0] reads below
            // in range.
            if (ContemErroCritico)
                return false;

            // The creditor's existing mandate numbers are claimed first, so the workers skip them.
            int idEntidade = Contexto.Id;
            var mandatoCache = new ConcurrentDictionary<string, Mandato>();
            foreach (var numero in db.Mandatos.Where(m => m.EntidadeCredoraId == idEntidade).Select(m => m.NumeroMandato).ToList())
                mandatoCache.TryAdd(numero, null);

            // Each detail is reported once when handled and each new mandate once more when saved.
            totalPassos = Math.Max(1, details.Count * 2);
            passosTratados = 0;
            Notifica(0);

            var fila = new BlockingCollection<FicheiroRADDetails>();
            // Between one and four workers: eight processors give 4, two give 2.
            int nrWorkers = Math.Max(1, Math.Min(4, Environment.ProcessorCount));
            for (int i = 0; i < nrWorkers; i++)
                workers.Add(new FicheiroRADImportThread(idEntidade, headers[0], fila, trailers[0], ErroManager, mandatoCache, DetalheTratado));

            // The tasks start before any detail is queued, so handling overlaps with queueing;
            // CompleteAdding marks that no more details will come.
            var tarefas = workers.Select(w => Task.Run(() => w.DoWork())).ToArray();
            foreach (var d in details)
                fila.Add(d);
            fila.CompleteAdding();
            try
            {
                Task.WaitAll(tarefas);
            }
            catch (AggregateException ex)
            {
                // Only the first inner exception is recorded, as a critical technical error.
                var erro = ex.InnerExceptions.First();
                ErroManager.AdicionaErro(ErroImportacao.ErroTecnico(), erro.Message, true, erro.Message);
            }

            // Only the new mandates are reported again when saved.
            totalPassos = Math.Max(1, details.Count + TotalNovosMandatos);
            // Re-notifies against the new total; e.g. 10 details and 4 new mandates give 14 steps,
            // so 10 handled steps show 71%.
            Notifica(passosTratados);

            return !ContemErroCritico;
        }

        /// <summary>
        /// Writes the mandates of every worker; a critical error forbids saving.
        /// </summary>
        public override bool SaveChanges()
        {
            if (ContemErroCritico)
                throw new InvalidOperationException(Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("Business_Importacao_Save_Invalid"));

            foreach (var w in workers)
            {
                // Checked before each worker, so an error raised while one worker writes stops the
                // workers after it.
                if (ContemErroCritico)
                    break;
                w.Grava();
            }

            return !ContemErroCritico;
        }

        private void DetalheTratado()
        {
            // Interlocked because several worker threads report at the same time.
            Notifica(Interlocked.Increment(ref passosTratados));
        }

        private void Notifica(int passos)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(Math.Min(100, passos * 100 / totalPassos), null));
        }

        /// <summary>
        /// Record type by the first character: '0' header, '1' detail, '9' trailer; empty lines are
        /// skipped.
        /// </summary>
        private Type RecordType(MultiRecordEngine engine, string record)
        {
            // Returning null makes the engine skip the line.
            if (record.Length == 0)
                return null;

            switch (record[0])
            {
                case FicheiroRADHeader.IdentificadorRegisto:
                    return typeof(FicheiroRADHeader);
                case FicheiroRADDetails.IdentificadorRegisto:
                    return typeof(FicheiroRADDetails);
                case FicheiroRADTrailer.IdentificadorRegisto:
                    return typeof(FicheiroRADTrailer);
                default:
                    // The unknown line is skipped, and its error records the engine's current line
                    // number.
                    ErroManager.AdicionaErro(ErroImportacao.TipoRegistoInvalido(), engine.LineNumber.ToString());
                    return null;
            }
        }
    }
}

/*
 * Builds the data of the collection file report from the file stored in the application bag.
 * Inicializar fills a summary with the creditor entity's name, bank, IBAN and address and asks the
 * data layer for the per-batch lines. It translates each line's reason, adds the lines' record
 * counts and amounts into the summary, and then publishes summary and lines through Contexto and
 * Lotes, which notify the bindings. Printing goes through ImprimirCommand to the ImprimirRelatorio
 * action supplied by the view.
 */
using System;
using System.Collections.Generic;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// Summary report of the collection file stored in the bag under "DDFicheiro": the creditor
    /// entity in context, one line per batch, and the file's totals.
    /// </summary>
    public class RelatorioFicheiroViewModel : AbstractViewModel
    {
        private RelatorioFicheiroResumoDataModel contexto;
        private List<RelatorioFicheiroLotesDataModel> lotes;
        private readonly DelegateCommand imprimirCommand;

        public RelatorioFicheiroResumoDataModel Contexto
        {
            get { return contexto; }
            set
            {
                // Reference comparison: only a different instance raises PropertyChanged.
                if (contexto == value) return;
                contexto = value;
                OnPropertyChanged(() => this.Contexto);
            }
        }

        public List<RelatorioFicheiroLotesDataModel> Lotes
        {
            get { return lotes; }
            set
            {
                if (lotes == value) return;
                lotes = value;
                OnPropertyChanged(() => this.Lotes);
            }
        }

        /// <summary>
        /// Set by the view to do the printing.
        /// </summary>
        public Action ImprimirRelatorio { get; set; }

        public System.Windows.Input.ICommand ImprimirCommand
        {
            get { return imprimirCommand; }
        }

        public RelatorioFicheiroViewModel()
        {
            // Created without a can-execute delegate, so the print command is always enabled.
            imprimirCommand = new DelegateCommand(Imprimir);
        }

        protected void Imprimir()
        {
            // With no action set by the view, the command does nothing.
            if (ImprimirRelatorio != null)
                ImprimirRelatorio();
        }

        /// <summary>
        /// Totals are summed over the report lines. A file not yet sent takes its creation date.
        /// </summary>
        public override void Inicializar()
        {
            BusyManager.SetBusyState();

            // Relies on the page that navigated here having stored the file under this key.
            var ficheiro = ApplicationBag.Instance.GetBag<FicheiroDD>(DebitosDirectosChaves.FicheiroEdicao);
            // The entity in context wins. The file's own creditor entity is used only when none is
            // in context.
            EntidadeCredora ent = ContextoAplicacao.Instance.EntidadeCredora ?? ficheiro.EntidadeCredora;

            // Null address parts count as empty before trimming. For example, CodigoPostal "1000"
            // with Cidade null gives "1000 ", trimmed to "1000".
            var resumo = new RelatorioFicheiroResumoDataModel
            {
                DataFicheiro = ficheiro.DataEnvio ?? ficheiro.DataCriacao,
                NomeEntidade = ent.NomeEntidade,
                Iban = ent.IBANCredor,
                NomeBanco = ent.Banco != null ? ent.Banco.DescricaoBanco : string.Empty,
                NomeCliente = ent.NomeEmpresa,
                MoradaEmpresa = (ent.Morada ?? "").Trim(),
                Morada2Empresa = ((ent.CodigoPostal ?? "") + " " + (ent.Cidade ?? "")).Trim(),
                NomeEmpresa = ent.NomeEmpresa,
                ReferenciaFicheiro = ficheiro.ReferenciaFicheiro,
                TelefoneEmpresa = "",
                NumeroLotes = ficheiro.Lotes.Count
            };

            // One row per batch. The summary totals below come only from these rows, not from the
            // file object.
            var linhas = FicheiroDDDataAccess.ObtemRelatorio(ficheiro);
            foreach (var linha in linhas)
            {
                // The description arrives as a resource key.
                if (!string.IsNullOrEmpty(linha.MotivoCobrancaDescricao))
                    linha.MotivoCobrancaDescricao = TranslationResourceManager.Instance.GetString(linha.MotivoCobrancaDescricao);
                // Accumulates on top of whatever the new summary starts with. For example, rows
                // with 3 and 5 records add 8 to NumeroRegistos.
                resumo.NumeroRegistos += linha.NumeroRegistos;
                resumo.MontanteTotal += linha.MontanteTotal;
            }

            // The summary is a new instance on every call, so Contexto always notifies even when
            // the same file is shown again.
            Contexto = resumo;
            Lotes = linhas;

            base.Inicializar();
        }
    }
}

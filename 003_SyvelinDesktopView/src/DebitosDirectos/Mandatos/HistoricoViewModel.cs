/*
 * Shows the version history of the mandate stored in the application bag. CarregarDados reads the
 * mandate. Setting it, or either date bound, fires the view model's own PropertyChanged handler.
 * That handler queries MandatoDataAccess again and replaces Versoes with a new collection sorted
 * by update time, newest first. Assigning a property its current value raises nothing, so no query
 * runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    class HistoricoViewModel : AbstractViewModel
    {
        Mandato mandato;
        ObservableCollection<MandatoVersao> versoes;
        DateTime? dataDe;
        DateTime? dataAte;


        public HistoricoViewModel()
        {
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(HistoricoViewModel_PropertyChanged);
        }

        private void HistoricoViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each change to Mandato, DataDe or DataAte runs one query, so setting both dates in
            // turn queries twice.
            if (e.PropertyName == Member.NameOf(() => Mandato)
                || e.PropertyName == Member.NameOf(() => DataDe)
                || e.PropertyName == Member.NameOf(() => DataAte))
                FiltrarHistorico();
        }

        void FiltrarHistorico()
        {
            var dd = dataDe;
            var da = dataAte;
            var versoes = MandatoDataAccess.ObtemVersoes(Mandato, dd, da);
            // Sorting descending by DataHoraAtualizacao puts the latest version first. A new
            // collection is assigned rather than the old one refilled, so bindings see a single
            // Versoes change.
            this.Versoes = versoes.OrderByDescending(m => m.DataHoraAtualizacao).ToObservableCollection();
        }

        public void CarregarDados()
        {
            Mandato m;
            // The mandate must already be in the bag under "DDMandato", and without it this throws
            // InvalidOperationException.
            if (!ApplicationBag.Instance.TryGetBag("DDMandato", out m))
            {
                throw new InvalidOperationException("Não há mandato em contexto");
            }

            // This assignment triggers the first load of versions.
            Mandato = m;
        }

        public Mandato Mandato
        {
            get { return mandato; }
            set
            {
                if (mandato == value) return;
                mandato = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<MandatoVersao> Versoes
        {
            get { return versoes; }
            set
            {
                if (versoes == value) return;
                versoes = value;
                OnPropertyChanged();
            }
        }

        public DateTime? DataDe
        {
            get { return dataDe; }
            set
            {
                if (dataDe == value) return;
                dataDe = value;
                OnPropertyChanged();
            }
        }

        public DateTime? DataAte
        {
            get { return dataAte; }
            set
            {
                if (dataAte == value) return;
                dataAte = value;
                OnPropertyChanged();
            }
        }

    }
}

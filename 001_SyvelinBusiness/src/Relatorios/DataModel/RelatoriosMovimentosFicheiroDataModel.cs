/*
 * Holds one row of a file-movements report: send date, file and client references, file status and
 * last return date, as plain get/set properties with no validation or change notification.
 */
using System;
using Syvelin.Model;

namespace Syvelin.Business.Relatorios.DataModel {
    public class RelatoriosMovimentosFicheiroDataModel {
        /// <summary>
        /// Both dates are nullable, so a row can lack a send date or a return date.
        /// </summary>
        private DateTime? dataEnvio;
        public DateTime? DataEnvio {
            get { return dataEnvio; }
            set { dataEnvio = value; }
        }

        private String refFicheiro;
        public String RefFicheiro {
            get { return refFicheiro; }
            set { refFicheiro = value; }
        }

        private String refCliente;
        public String RefCliente {
            get { return refCliente; }
            set { refCliente = value; }
        }

        private String estadoFicheiro;
        public String EstadoFicheiro {
            get { return estadoFicheiro; }
            set { estadoFicheiro = value; }
        }

        private DateTime? dtUltRetorno;
        public DateTime? DtUltRetorno {
            get { return dtUltRetorno; }
            set { dtUltRetorno = value; }
        }


    }

}

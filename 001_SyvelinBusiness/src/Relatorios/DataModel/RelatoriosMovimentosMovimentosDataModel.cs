/*
 * Holds one movement row for a report as plain get/set properties over private fields. It has no
 * validation, no change notification and no link to an entity instance.
 */
using System;
using Syvelin.Model;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model.Resources;

namespace Syvelin.Business.Relatorios.DataModel
{
    public class RelatoriosMovimentosMovimentosDataModel
    {
     
        private string numeroMandato;
        private string nomeCliente;
        private string iBANDevedor;
        /// <summary>
        /// A value type, so it defaults to 0 when nothing is assigned.
        /// </summary>
        private decimal montante;
        private string refMovimento;
        /// <summary>
        /// The three dates are nullable, so a movement that has not been processed, settled or
        /// returned keeps null rather than a default date.
        /// </summary>
        private Nullable<System.DateTime> dtProcessamento;
        private Nullable<System.DateTime> dtLiquidacao;
        private Nullable<System.DateTime> dtUltRetorno;
        /// <summary>
        /// The status, return code and currency are held as text here, not as entity references.
        /// </summary>
        private string estadoMovimento;
        private string codRetorno;
        private string moeda;

        public string NumeroMandato
        {
            get { return numeroMandato; }
            set { numeroMandato = value; }
        }

        public string NomeCliente
        {
            get { return nomeCliente; }
            set { nomeCliente = value; }
        }

        public string IBANDevedor
        {
            get { return iBANDevedor; }
            set { iBANDevedor = value; }
        }

        public decimal Montante
        {
            get { return montante; }
            set { montante = value; }
        }

        public string RefMovimento
        {
            get { return refMovimento; }
            set { refMovimento = value; }
        }

        public Nullable<System.DateTime> DtProcessamento
        {
            get { return dtProcessamento; }
            set { dtProcessamento = value; }
        }

        public Nullable<System.DateTime> DtLiquidacao
        {
            get { return dtLiquidacao; }
            set { dtLiquidacao = value; }
        }

        public Nullable<System.DateTime> DtUltRetorno
        {
           get { return dtUltRetorno; }
           set { dtUltRetorno = value; }
        }


        public string EstadoMovimento
        {
            get { return estadoMovimento; }
            set { estadoMovimento = value; }
        }

        public string CodRetorno
        {
            get { return codRetorno; }
            set { codRetorno = value; }
        }

        public string Moeda
        {
            get { return moeda;}
            set { moeda = value;}
        }

    }
}

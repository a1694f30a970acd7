/*
 * Holds one credit-transfer file as a model mapped by Entity Framework that reports property
 * changes. Every setter compares the new value with its backing field and returns early when they
 * are equal; otherwise it stores the value and calls OnPropertyChanged with the property name, so
 * listeners hear only of real changes. OrdenanteID and CodigoRetornoId are the keys behind the
 * Ordenante and CodigoRetorno navigations, and Lotes holds the batches of the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.TransferenciasCredito
{
    /// <summary>
    /// Transfer or salary file of an ordering entity; Gerado is set once the file has been written.
    /// </summary>
    public class FicheiroTC : AbstractModel
    {
        private int _Id;
        private bool _InfoSalarios;
        private int _OrdenanteID;
        private bool _Gerado;
        private DateTime _DataCriacao;
        private DateTime? _DataEnvio;
        private string _ReferenciaFicheiro;
        private string _ReferenciaCredor;
        private int? _CodigoRetornoId;
        private Ordenante _Ordenante;
        private ICollection<LoteTC> _Lotes;
        private CodigoRetorno _CodigoRetorno;

        public FicheiroTC()
        {
            // Assigning through the setter means a new file starts with an empty HashSet rather
            // than null, and a notification for Lotes is already raised during construction.
            this.Lotes = new HashSet<LoteTC>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        public bool InfoSalarios
        {
            get { return _InfoSalarios; }
            set
            {
                if (value == _InfoSalarios) return;
                _InfoSalarios = value;
                OnPropertyChanged("InfoSalarios");
            }
        }

        /// <summary>
        /// ForeignKey ties this int to the Ordenante navigation below; because it is not nullable,
        /// the relationship is required and every file belongs to an ordering entity.
        /// </summary>
        [ForeignKey("Ordenante")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_FicheiroTC_OrdenanteID_Required")]
        public int OrdenanteID
        {
            get { return _OrdenanteID; }
            set
            {
                if (value == _OrdenanteID) return;
                _OrdenanteID = value;
                OnPropertyChanged("OrdenanteID");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_FicheiroTC_Gerado_Required")]
        public bool Gerado
        {
            get { return _Gerado; }
            set
            {
                if (value == _Gerado) return;
                _Gerado = value;
                OnPropertyChanged("Gerado");
            }
        }

        /// <summary>
        /// Not nullable, so a file whose creation date is never set holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime DataCriacao
        {
            get { return _DataCriacao; }
            set
            {
                if (value == _DataCriacao) return;
                _DataCriacao = value;
                OnPropertyChanged("DataCriacao");
            }
        }

        /// <summary>
        /// With lifted equality, null replaced by null counts as no change, while null replaced by
        /// any date notifies.
        /// </summary>
        public DateTime? DataEnvio
        {
            get { return _DataEnvio; }
            set
            {
                if (value == _DataEnvio) return;
                _DataEnvio = value;
                OnPropertyChanged("DataEnvio");
            }
        }

        /// <summary>
        /// String == compares text, so assigning equal text held in another string instance raises
        /// no notification.
        /// </summary>
        [StringLength(35)]
        public string ReferenciaFicheiro
        {
            get { return _ReferenciaFicheiro; }
            set
            {
                if (value == _ReferenciaFicheiro) return;
                _ReferenciaFicheiro = value;
                OnPropertyChanged("ReferenciaFicheiro");
            }
        }

        /// <summary>
        /// Unlike the other required members, the LocalizedRequired rule here is given
        /// AllowEmptyStrings = true; the 35-character limit matches ReferenciaFicheiro.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_FicheiroTC_ReferenciaCredor_Required", AllowEmptyStrings = true)]
        [StringLength(35)]
        public string ReferenciaCredor
        {
            get { return _ReferenciaCredor; }
            set
            {
                if (value == _ReferenciaCredor) return;
                _ReferenciaCredor = value;
                OnPropertyChanged("ReferenciaCredor");
            }
        }

        /// <summary>
        /// Nullable, so a file can exist with no return code assigned.
        /// </summary>
        [ForeignKey("CodigoRetorno")]
        public int? CodigoRetornoId
        {
            get { return _CodigoRetornoId; }
            set
            {
                if (value == _CodigoRetornoId) return;
                _CodigoRetornoId = value;
                OnPropertyChanged("CodigoRetornoId");
            }
        }

        public virtual Ordenante Ordenante
        {
            get { return _Ordenante; }
            set
            {
                if (value == _Ordenante) return;
                _Ordenante = value;
                OnPropertyChanged("Ordenante");
            }
        }

        /// <summary>
        /// Virtual so that Entity Framework proxies can override it for lazy loading. Because == on
        /// an interface type compares references, only assigning a different collection object
        /// notifies, and adding to the collection raises nothing here.
        /// </summary>
        public virtual ICollection<LoteTC> Lotes
        {
            get { return _Lotes; }
            set
            {
                if (value == _Lotes) return;
                _Lotes = value;
                OnPropertyChanged("Lotes");
            }
        }

        public virtual CodigoRetorno CodigoRetorno
        {
            get { return _CodigoRetorno; }
            set
            {
                if (value == _CodigoRetorno) return;
                _CodigoRetorno = value;
                OnPropertyChanged("CodigoRetorno");
            }
        }
    }
}

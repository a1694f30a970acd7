/*
 * Records one collection file for a creditor entity: its references, creation and send dates,
 * optional return code and the batches it contains. Each setter stores the value and calls
 * OnPropertyChanged only when it differs from the current one. EntidadeCredoraId and
 * CodigoRetornoId are tied by ForeignKey to their navigation properties. The constructor starts
 * Lotes as an empty HashSet so batches can be added to a new file at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.DebitosDirectos
{
    /// <summary>
    /// Collection file of a creditor; Gerado is set once the file has been written.
    /// </summary>
    public class FicheiroDD : AbstractModel
    {
        private int _Id;
        private int _EntidadeCredoraId;
        private bool _Gerado;
        private string _ReferenciaFicheiro;
        private string _ReferenciaCredor;
        private DateTime _DataCriacao;
        private DateTime? _DataEnvio;
        private int? _CodigoRetornoId;
        private CodigoRetorno _CodigoRetorno;
        private EntidadeCredora _EntidadeCredora;
        private ICollection<LoteDD> _Lotes;

        public FicheiroDD()
        {
            this.Lotes = new HashSet<LoteDD>();
        }

        /// <summary>
        /// Key of the file; as an int it is 0 on a new object until assigned.
        /// </summary>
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

        /// <summary>
        /// Non-nullable, so every file must name a creditor entity. Setting this key does not
        /// update EntidadeCredora, nor the reverse.
        /// </summary>
        [ForeignKey("EntidadeCredora")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_FicheiroDD_EntidadeCredoraId_Required")]
        public int EntidadeCredoraId
        {
            get { return _EntidadeCredoraId; }
            set
            {
                if (value == _EntidadeCredoraId) return;
                _EntidadeCredoraId = value;
                OnPropertyChanged("EntidadeCredoraId");
            }
        }

        /// <summary>
        /// A new FicheiroDD starts with Gerado false, the bool default.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_FicheiroDD_Gerado_Required")]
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
        /// AllowEmptyStrings lets "" and whitespace pass, so only null fails Required.
        /// StringLength(35) then rejects anything longer: 35 characters pass and 36 fail.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_FicheiroDD_ReferenciaFicheiro_Required", AllowEmptyStrings = true)]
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
        /// Same rules as ReferenciaFicheiro: null fails, empty passes, and more than 35 characters
        /// fail.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_FicheiroDD_ReferenciaCredor_Required", AllowEmptyStrings = true)]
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
        /// Non-nullable: a file never assigned a creation date holds DateTime.MinValue.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_FicheiroDD_DataCriacao_Required")]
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
        /// Null until a send date is set. Two nulls compare equal, so assigning null again raises
        /// nothing.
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
        /// Nullable key, so a file may have no return code; this value and the CodigoRetorno object
        /// are set independently.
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

        public virtual EntidadeCredora EntidadeCredora
        {
            get { return _EntidadeCredora; }
            set
            {
                if (value == _EntidadeCredora) return;
                _EntidadeCredora = value;
                OnPropertyChanged("EntidadeCredora");
            }
        }

        /// <summary>
        /// The setter compares references: adding batches to Lotes raises nothing, and only
        /// assigning a different collection does.
        /// </summary>
        public virtual ICollection<LoteDD> Lotes
        {
            get { return _Lotes; }
            set
            {
                if (value == _Lotes) return;
                _Lotes = value;
                OnPropertyChanged("Lotes");
            }
        }
    }
}

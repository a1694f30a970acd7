/*
 * Holds one imported return file by its reference, the company return code id and an optional
 * creditor entity; each setter stores and notifies only on a changed value. The creditor key and
 * the EntidadeCredora object are set separately, and neither updates the other.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Return file already imported, kept so the same file is not imported twice.
    /// </summary>
    public class FicheiroRetorno : AbstractModel
    {
        private int _Id;
        private int _CodigoRetornoEmpresaId;
        private int? _EntidadeCredoraId;
        private string _ReferenciaFicheiro;
        private EntidadeCredora _EntidadeCredora;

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
        /// Required and non-nullable, with no ForeignKey attribute, so it is a plain number here
        /// and an unset value reads 0.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_FicheiroRetorno_CodigoRetornoEmpresaId_Required")]
        public int CodigoRetornoEmpresaId
        {
            get { return _CodigoRetornoEmpresaId; }
            set
            {
                if (value == _CodigoRetornoEmpresaId) return;
                _CodigoRetornoEmpresaId = value;
                OnPropertyChanged("CodigoRetornoEmpresaId");
            }
        }

        /// <summary>
        /// Nullable, so a file record can exist with no creditor entity; ForeignKey ties it to
        /// EntidadeCredora below.
        /// </summary>
        [ForeignKey("EntidadeCredora")]
        public int? EntidadeCredoraId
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
        /// Required, with no length limit among its attributes; the guard compares text
        /// case-sensitively, so a reference that differs only in case is stored and notified.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_FicheiroRetorno_ReferenciaFicheiro_Required")]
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
    }
}

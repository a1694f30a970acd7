/*
 * Entity with a composite key of CodigoFicheiro and EntidadeBeneficiarioId, storing a 64-bit
 * Sequencia and a DataRecepcao. Its setters only assign the field, so, unlike the other
 * AbstractModel entities, changes raise no PropertyChanged.
 */
namespace Syvelin.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FicheiroControlo : AbstractModel
    {
        private string _CodigoFicheiro;
        private int _EntidadeBeneficiarioId;
        private Int64 _Sequencia;
        private DateTime _DataRecepcao;

        /// <summary>
        /// Column Order sets CodigoFicheiro as the first part of the composite key and
        /// EntidadeBeneficiarioId as the second. The code is limited to 15 characters.
        /// </summary>
        [Column(Order = 1)]
        [StringLength(15)]
        [Key]
        public string CodigoFicheiro
        {
            get
            {
                return _CodigoFicheiro;
            }
            set
            {
                _CodigoFicheiro = value;
            }
        }

        [Key]
        [Column(Order = 2)]
        public int EntidadeBeneficiarioId
        {
            get
            {
                return _EntidadeBeneficiarioId;
            }
            set
            {
                _EntidadeBeneficiarioId = value;
            }
        }

        public Int64 Sequencia
        {
            get
            {
                return _Sequencia;
            }
            set
            {
                _Sequencia = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so an instance that was never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime DataRecepcao
        {
            get
            {
                return _DataRecepcao;
            }
            set
            {
                _DataRecepcao = value;
            }
        }
    }
}

/*
 * Entity mapped to table Categoria2TC that holds an Id, a description and a Beneficiario
 * collection. Setters raise PropertyChanged only when the value differs from the stored one.
 */
namespace Syvelin.Model.TransferenciasCredito
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    using Syvelin.Model.DataAnnotations;

    [Table("Categoria2TC")]
    public class Categoria2TC : AbstractModel
    {
        private int _Id;

        private string _Descricao;

        private ICollection<Beneficiario> _Beneficiarios;

        /// <summary>
        /// Starts Beneficiarios as an empty HashSet so callers can add to it straight away.
        /// </summary>
        public Categoria2TC()
        {
            this.Beneficiarios = new HashSet<Beneficiario>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Descricao carries three checks, each with its own resource-keyed message where one is
        /// given: LocalizedRequired, a 150-character limit, and SemEspacoInicio using the
        /// Model_SemEspacoInicio key.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Categoria2TC_Descricao_Required")]
        [StringLength(150)]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string Descricao
        {
            get { return _Descricao; }
            set
            {
                if (_Descricao != value)
                {
                    _Descricao = value;
                    OnPropertyChanged("Descricao");
                }
            }
        }

        public virtual ICollection<Beneficiario> Beneficiarios
        {
            get { return _Beneficiarios; }
            set
            {
                // Reference comparison: a new collection instance always raises PropertyChanged,
                // even if its contents match.
                if (_Beneficiarios != value)
                {
                    _Beneficiarios = value;
                    OnPropertyChanged("Beneficiarios");
                }
            }
        }
    }
}

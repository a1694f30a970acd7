/*
 * Maps a category entity to the Categoria1TC table, with an integer key, a description of at most
 * 150 characters and its linked Beneficiario collection. Each setter raises OnPropertyChanged with
 * the property name only when the new value differs from the stored one. The constructor fills the
 * collection, so it starts empty rather than null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using System.Data.Entity.ModelConfiguration;
using Syvelin.Model.DataAnnotations;


namespace Syvelin.Model.TransferenciasCredito
{
    [Table("Categoria1TC")]
    public class Categoria1TC : AbstractModel	
    {
        #region Variaveis Locais

        int _Id;
        string _Descricao;
        ICollection<Beneficiario> _Beneficiarios;
        #endregion

        #region Construtores
        public Categoria1TC()      
        {          
            // Assigns through the setter, so a Beneficiarios notification fires during
            // construction, because the field starts null.
            Beneficiarios = new HashSet<Beneficiario>();
        }
        #endregion

        #region Propriedades

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (value != this._Id)
                {
                    this._Id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

         
        [StringLength(150)]
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Categoria1TC_Descricao_Required")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string Descricao
        {
            get
            {
                return _Descricao;
            }
            set
            {
                // String inequality compares text, so assigning equal text raises nothing.
                if (value != this._Descricao)
                {
                    this._Descricao = value;
                    this.OnPropertyChanged("Descricao");
                }
            }
        }

 
        public virtual ICollection<Beneficiario> Beneficiarios
        {
            get
            {
                return _Beneficiarios;
            }
            set
            {
                // This compares references only: adding or removing items in the current
                // collection raises no notification.
                if (value != this._Beneficiarios)
                {
                    this._Beneficiarios = value;
                    this.OnPropertyChanged("Beneficiarios");
                }
            }
        }
        #endregion 

    }
}

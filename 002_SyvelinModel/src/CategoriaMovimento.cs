/*
 * Defines the movement category entity: a required Id, name, code and description with maximum
 * lengths, three selectable flags, and two related collections. Every setter stores the new value
 * and raises OnPropertyChanged only when it differs from the stored one, so listeners get one
 * notification per real change. Required messages are localized through resource names such as
 * Model_CategoriaMovimento_Nome_Required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FileHelpers;
using Syvelin.Model.DataAnnotations;
using System.Collections.Generic;
using Syvelin.Model.Properties;
using Syvelin.Model.TransferenciasCredito;
using System.ComponentModel.DataAnnotations.Schema;



namespace Syvelin.Model
{
    public class CategoriaMovimento : AbstractModel
    {

        private int _Id;
        private string _Nome;
        private string _CodigoCategoriaMovimento;
        private string _Descricao;        
        private Boolean _SelecionavelDebitosDirectos;
        private Boolean _SelecionavelTransferencias;
        private Boolean _SelecionavelSalarios;
        private ICollection<Mandato> _Mandatos;
        private ICollection<MovimentoTC>_MovimentoTC;

        /// <summary>
        /// Both collections start as empty HashSets so callers can add items without a null check;
        /// because assignment goes through the properties, the constructor itself raises their
        /// change notifications.
        /// </summary>
        public CategoriaMovimento()
        {
            Mandatos = new HashSet<Mandato>();
            MovimentoTC = new HashSet<MovimentoTC>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public Int32 Id
        {
            get { return _Id; }
            set
            {
                // Assigning the same Id again leaves the field alone and raises no notification.
                if (value != _Id)
                {                    
                    _Id = value;
                    OnPropertyChanged("Id");
                }               
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_CategoriaMovimento_Nome_Required")]
        [StringLength(50)]
        public String Nome
        {
            get { return _Nome; }
            set
            {
                // String != compares content, so assigning an equal string held in another
                // instance raises no notification.
                if (value != _Nome)
                {
                    _Nome = value;
                    OnPropertyChanged("Nome");
                }
            }
        }

        /// <summary>
        /// At most four characters: "ABCD" passes validation, "ABCDE" fails.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_CategoriaMovimento_CodigoCategoriaMovimento_Required")]
        [StringLength(4)]
        public String CodigoCategoriaMovimento
        {
            get { return _CodigoCategoriaMovimento; }
            set
            {
                if (value != _CodigoCategoriaMovimento)
                {
                    _CodigoCategoriaMovimento = value;
                    OnPropertyChanged("CodigoCategoriaMovimento");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_CategoriaMovimento_Descricao_Required")]
        [StringLength(150)]
        public String Descricao
        {
            get { return _Descricao; }
            set
            {
                if (value != _Descricao)
                {
                    _Descricao = value;
                    OnPropertyChanged("Descricao");
                }
            }
        }

        /// <summary>
        /// These flags carry no validation attributes and start as false.
        /// </summary>
        public Boolean SelecionavelDebitosDirectos
        {
            get { return _SelecionavelDebitosDirectos; }
            set
            {
                if (_SelecionavelDebitosDirectos != value)
                {
                    _SelecionavelDebitosDirectos = value;
                    OnPropertyChanged("SelecionavelDebitosDirectos");
                }
            }

        }

        public Boolean SelecionavelTransferencias
        {
            get { return _SelecionavelTransferencias; }
            set
            {
                if (_SelecionavelTransferencias != value)
                {
                    _SelecionavelTransferencias = value;
                    OnPropertyChanged("SelecionavelTransferencias");
                }
            }
        }

        public Boolean SelecionavelSalarios
        {
            get { return _SelecionavelSalarios; }
            set
            {
                if (_SelecionavelSalarios != value)
                {
                    _SelecionavelSalarios = value;
                    OnPropertyChanged("SelecionavelSalarios");
                }
            }

        }

        public virtual ICollection<Mandato> Mandatos
        {
            get { return _Mandatos; }
            set
            {
                // The comparison is by reference: a different collection with the same items still
                // notifies, while adding or removing items in place does not.
                if (value != _Mandatos)
                {
                    _Mandatos = value;
                    OnPropertyChanged("Mandatos");
                }
            }
        }

        public virtual ICollection<MovimentoTC> MovimentoTC
        {
            get { return _MovimentoTC; }
            set
            {
                if (value != _MovimentoTC)
                {
                    _MovimentoTC = value;
                    OnPropertyChanged("MovimentoTC");
                }
            }
        }
    }
}

/*
 * Holds one bank's record as a change-notifying entity. Each property keeps its value in a private
 * field and calls the inherited OnPropertyChanged with its own name only when the assigned value
 * differs from the stored one. Validation attributes state which fields must be filled, and the
 * Ficheiro flags record which file kinds the bank takes. PaisId with Pais, plus the three
 * collections, link the bank to Pais, EntidadeCredora, Utilizador and Ordenante rows for Entity
 * Framework.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Model
{
    /// <summary>
    /// Bank the program works with: its codes, which file types it accepts, and its theme and image.
    /// </summary>
    public class Banco : AbstractModel
    {
        /// <summary>
        /// Backing fields for the properties below; writing them directly skips the change
        /// notification the setters raise.
        /// </summary>
        private int _Id;
        private string _CodigoBanco;
        private string _CodigoEntidade;
        private string _DescricaoBanco;
        private string _Sigla;
        private string _NomePaginaBanco;
        private string _LinkPaginaBanco;
        private bool _FicheiroRAD;
        private bool _FicheiroIAD;
        private bool _FicheiroRetornoCobranca;
        private bool _FicheiroCobrancas;
        private string _Tema;
        private string _Imagem;
        private int _PaisId;
        private Pais _Pais;
        private ICollection<EntidadeCredora> _EntidadeCredoras;
        private ICollection<Utilizador> _Utilizadores;
        private ICollection<Ordenante> _Ordenantes;

        /// <summary>
        /// Starts every collection as an empty HashSet, so code can add to Utilizadores and the
        /// others on a new bank without a null check. Adding to a collection later does not pass
        /// through its setter, so it raises no notification.
        /// </summary>
        public Banco()
        {
            this.EntidadeCredoras = new HashSet<EntidadeCredora>();
            this.Utilizadores = new HashSet<Utilizador>();
            this.Ordenantes = new HashSet<Ordenante>();
        }

        /// <summary>
        /// Every setter compares with == before storing, so assigning the current value again, for
        /// example Id 5 over 5, raises nothing.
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
        /// Required rejects null, empty and all-whitespace text, and StringLength(4) then caps the
        /// length: "0033" passes while "00330" fails. The length rule on its own would let null
        /// through.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_CodigoBanco_Required")]
        [StringLength(4)]
        public string CodigoBanco
        {
            get { return _CodigoBanco; }
            set
            {
                if (value == _CodigoBanco) return;
                _CodigoBanco = value;
                OnPropertyChanged("CodigoBanco");
            }
        }

        /// <summary>
        /// Unlike CodigoBanco, this code carries no attributes, so null, empty text or any length
        /// is accepted.
        /// </summary>
        public string CodigoEntidade
        {
            get { return _CodigoEntidade; }
            set
            {
                if (value == _CodigoEntidade) return;
                _CodigoEntidade = value;
                OnPropertyChanged("CodigoEntidade");
            }
        }

        /// <summary>
        /// Must hold non-whitespace text; the message comes from the translation key named here,
        /// falling back to the generic required message.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_DescricaoBanco_Required")]
        public string DescricaoBanco
        {
            get { return _DescricaoBanco; }
            set
            {
                if (value == _DescricaoBanco) return;
                _DescricaoBanco = value;
                OnPropertyChanged("DescricaoBanco");
            }
        }

        public string Sigla
        {
            get { return _Sigla; }
            set
            {
                if (value == _Sigla) return;
                _Sigla = value;
                OnPropertyChanged("Sigla");
            }
        }

        public string NomePaginaBanco
        {
            get { return _NomePaginaBanco; }
            set
            {
                if (value == _NomePaginaBanco) return;
                _NomePaginaBanco = value;
                OnPropertyChanged("NomePaginaBanco");
            }
        }

        public string LinkPaginaBanco
        {
            get { return _LinkPaginaBanco; }
            set
            {
                if (value == _LinkPaginaBanco) return;
                _LinkPaginaBanco = value;
                OnPropertyChanged("LinkPaginaBanco");
            }
        }

        /// <summary>
        /// The four file flags each switch one file kind on or off for this bank; as non-nullable
        /// bools they start false on a new Banco.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_FicheiroRAD_Required")]
        public bool FicheiroRAD
        {
            get { return _FicheiroRAD; }
            set
            {
                if (value == _FicheiroRAD) return;
                _FicheiroRAD = value;
                OnPropertyChanged("FicheiroRAD");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_FicheiroIAD_Required")]
        public bool FicheiroIAD
        {
            get { return _FicheiroIAD; }
            set
            {
                if (value == _FicheiroIAD) return;
                _FicheiroIAD = value;
                OnPropertyChanged("FicheiroIAD");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_FicheiroRetornoCobranca_Required")]
        public bool FicheiroRetornoCobranca
        {
            get { return _FicheiroRetornoCobranca; }
            set
            {
                if (value == _FicheiroRetornoCobranca) return;
                _FicheiroRetornoCobranca = value;
                OnPropertyChanged("FicheiroRetornoCobranca");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_FicheiroCobrancas_Required")]
        public bool FicheiroCobrancas
        {
            get { return _FicheiroCobrancas; }
            set
            {
                if (value == _FicheiroCobrancas) return;
                _FicheiroCobrancas = value;
                OnPropertyChanged("FicheiroCobrancas");
            }
        }

        /// <summary>
        /// Tema and Imagem carry no validation; any string, null included, is stored.
        /// </summary>
        public string Tema
        {
            get { return _Tema; }
            set
            {
                if (value == _Tema) return;
                _Tema = value;
                OnPropertyChanged("Tema");
            }
        }

        public string Imagem
        {
            get { return _Imagem; }
            set
            {
                if (value == _Imagem) return;
                _Imagem = value;
                OnPropertyChanged("Imagem");
            }
        }

        /// <summary>
        /// Key of the country row, tied by ForeignKey to the Pais property. Setting PaisId does not
        /// change Pais, nor the other way round, since neither setter touches the other.
        /// </summary>
        [ForeignKey("Pais")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_Banco_PaisId_Required")]
        public int PaisId
        {
            get { return _PaisId; }
            set
            {
                if (value == _PaisId) return;
                _PaisId = value;
                OnPropertyChanged("PaisId");
            }
        }

        public virtual Pais Pais
        {
            get { return _Pais; }
            set
            {
                if (value == _Pais) return;
                _Pais = value;
                OnPropertyChanged("Pais");
            }
        }

        /// <summary>
        /// Collection setters compare references, so assigning a different but equally filled
        /// collection still raises a notification, while assigning the same instance does not.
        /// </summary>
        public virtual ICollection<EntidadeCredora> EntidadeCredoras
        {
            get { return _EntidadeCredoras; }
            set
            {
                if (value == _EntidadeCredoras) return;
                _EntidadeCredoras = value;
                OnPropertyChanged("EntidadeCredoras");
            }
        }

        public virtual ICollection<Utilizador> Utilizadores
        {
            get { return _Utilizadores; }
            set
            {
                if (value == _Utilizadores) return;
                _Utilizadores = value;
                OnPropertyChanged("Utilizadores");
            }
        }

        public virtual ICollection<Ordenante> Ordenantes
        {
            get { return _Ordenantes; }
            set
            {
                if (value == _Ordenantes) return;
                _Ordenantes = value;
                OnPropertyChanged("Ordenantes");
            }
        }
    }
}

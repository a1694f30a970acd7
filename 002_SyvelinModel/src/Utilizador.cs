/*
 * Holds one user record for the model layer, with validation attributes on its scalar properties
 * and four related collections. Every property setter follows the same pattern: it compares the
 * new value with its backing field and calls the inherited OnPropertyChanged with the property's
 * name only when the value differs. The constructor starts the four collections as empty sets, so
 * they can be read before anything assigns them.
 */
using System;
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    public class Utilizador : AbstractModel
    {
        #region Fields

        private Int32 _Id;
        private Boolean _Sistema;
        private String _Login;
        private String _Salt;
        private String _Password;
        private String _Nome;
        private DateTime? _DataLogin;
        private Boolean _EmSessao;
        private Boolean _Activo;
        private Boolean _PasswordExpirada;
        private ICollection<Mandato> _Mandatos;
        private ICollection<MandatoVersao> _MandatosVersao;
        private ICollection<Banco> _Banco;
        private ICollection<Permissao> _Permissoes;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Seeds each collection with an empty HashSet so that code adding items to a new instance
        /// does not hit null. HashSet drops an item that equals one already present, using the
        /// element type's equality. A setter can later replace any of these sets with another
        /// collection or with null.
        /// </summary>
        public Utilizador()
        {
            this.Mandatos = new HashSet<Mandato>();
            this.MandatosVersao = new HashSet<MandatoVersao>();
            this.Banco = new HashSet<Banco>();
            this.Permissoes = new HashSet<Permissao>();
        }

        #endregion Constructors

        #region Properties

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public Int32 Id
        {
            get { return _Id; }
            set
            {
                // The inequality check means that assigning the current value again raises no
                // notification, so listeners hear only real changes. For example, setting Id to 5
                // twice notifies once.
                if (value != _Id)
                {
                    _Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_Sistema_Required")]
        public Boolean Sistema
        {
            get { return _Sistema; }
            set
            {
                if (value != _Sistema)
                {
                    _Sistema = value;
                    OnPropertyChanged("Sistema");
                }
            }
        }

        /// <summary>
        /// Login is limited to 20 characters and must match ^\w+$, which requires one or more word
        /// characters (letters, digits, underscore) and no spaces. For example, "joao_01" passes,
        /// while "joao silva" and "" fail.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_Login_Required")]
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [LocalizedRegularExpression(@"^\w+$", ErrorMessageResourceName = "Model_Utilizador_Login_RegularExpression")]
        public String Login
        {
            get { return _Login; }
            set
            {
                // For strings, != compares contents, so assigning an equal string held in a
                // different instance does not notify.
                if (value != _Login)
                {
                    _Login = value;
                    OnPropertyChanged("Login");
                }
            }
        }

        /// <summary>
        /// Salt has a length cap of 256 but no required attribute, so it may be null. Password,
        /// below, is required.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public String Salt
        {
            get { return _Salt; }
            set
            {
                if (value != _Salt)
                {
                    _Salt = value;
                    OnPropertyChanged("Salt");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_Password_Required")]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        public String Password
        {
            get { return _Password; }
            set
            {
                if (value != _Password)
                {
                    _Password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// Nome combines a 100-character cap and a required check with two more validators, which
        /// report the resource keys Model_TextoValidoComEspacos and Model_SemEspacoInicio.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_Nome_Required")]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public String Nome
        {
            get { return _Nome; }
            set
            {
                if (value != _Nome)
                {
                    _Nome = value;
                    OnPropertyChanged("Nome");
                }
            }
        }

        /// <summary>
        /// The DataType attribute only describes how the value is formatted and does not validate
        /// it. Null is allowed.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.DateTime)]
        public DateTime? DataLogin
        {
            get { return _DataLogin; }
            set
            {
                // Lifted comparison of nullable DateTime treats two nulls as equal, so setting
                // null while the property is already null raises no notification.
                if (value != _DataLogin)
                {
                    _DataLogin = value;
                    OnPropertyChanged("DataLogin");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_EmSessao_Required")]
        public Boolean EmSessao
        {
            get { return _EmSessao; }
            set
            {
                if (value != _EmSessao)
                {
                    _EmSessao = value;
                    OnPropertyChanged("EmSessao");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_Activo_Required")]
        public Boolean Activo
        {
            get { return _Activo; }
            set
            {
                if (value != _Activo)
                {
                    _Activo = value;
                    OnPropertyChanged("Activo");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Utilizador_PasswordExpirada_Required")]
        public Boolean PasswordExpirada
        {
            get { return _PasswordExpirada; }
            set
            {
                if (value != _PasswordExpirada)
                {
                    _PasswordExpirada = value;
                    OnPropertyChanged("PasswordExpirada");
                }
            }
        }

        /// <summary>
        /// The collection properties are virtual, so a subclass can override how they are read or
        /// stored.
        /// </summary>
        public virtual ICollection<Mandato> Mandatos
        {
            get { return _Mandatos; }
            set
            {
                // This compares references, not contents. Adding or removing items in the existing
                // collection raises no notification. Assigning a different collection instance
                // notifies even if it holds the same items.
                if (value != _Mandatos)
                {
                    _Mandatos = value;
                    OnPropertyChanged("Mandatos");
                }
            }
        }

        public virtual ICollection<MandatoVersao> MandatosVersao
        {
            get { return _MandatosVersao; }
            set
            {
                if (value != _MandatosVersao)
                {
                    _MandatosVersao = value;
                    OnPropertyChanged("MandatosVersao");
                }
            }
        }

        public virtual ICollection<Banco> Banco
        {
            get { return _Banco; }
            set
            {
                if (value != _Banco)
                {
                    _Banco = value;
                    OnPropertyChanged("Banco");
                }
            }
        }

        /// <summary>
        /// Permissoes follows the same rule as the other collections: only replacing the whole
        /// collection raises a notification.
        /// </summary>
        public virtual ICollection<Permissao> Permissoes
        {
            get { return _Permissoes; }
            set
            {
                if (value != _Permissoes)
                {
                    _Permissoes = value;
                    OnPropertyChanged("Permissoes");
                }
            }
        }

        #endregion Properties
    }
}

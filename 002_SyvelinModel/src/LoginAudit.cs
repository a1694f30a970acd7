/*
 * Records one login session for a user name: when it started and ended, whether the logout was
 * forced, and the front-end version string. Apart from the key, each property is backed by a field
 * and calls OnPropertyChanged only when the assigned value differs from the stored one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model {
    public class LoginAudit : AbstractModel {

        private string _Login;
        private DateTime? _DataLogin;
        private DateTime? _DataLogout;
        private bool? _LogoutForcado;
        private string _VersaoFrontEnd;

        /// <summary>
        /// An auto-property, so, unlike the others, assigning it raises no change notification;
        /// [Key] marks it as the entity key.
        /// </summary>
        [Key]
        public int IdLoginAudit { get; set; }

        [LocalizedRequired(ErrorMessageResourceName = "Model_LoginAudit_Login_Required")]
        [StringLength(20)]
        [LocalizedRegularExpression(@"^\w+$", ErrorMessageResourceName = "Model_LoginAudit_Login_RegularExpression")]
        public string Login {
            get { return _Login; }
            set {
                if (value == _Login) return;
                _Login = value;
                OnPropertyChanged("Login");
            }
        }

        [DataType(DataType.DateTime)]
        public DateTime? DataLogin {
            get { return _DataLogin; }
            set {
                // Lifted comparison on DateTime?: null over null returns early, while null against
                // a date counts as a change.
                if (value == _DataLogin) return;
                _DataLogin = value;
                OnPropertyChanged("DataLogin");
            }
        }

        [DataType(DataType.DateTime)]
        public DateTime? DataLogout {
            get { return _DataLogout; }
            set {
                if (value == _DataLogout) return;
                _DataLogout = value;
                OnPropertyChanged("DataLogout");
            }
        }

        [DataType(DataType.DateTime)]
        public bool? LogoutForcado {
            get { return _LogoutForcado; }
            set {
                if (value == _LogoutForcado) return;
                _LogoutForcado = value;
                OnPropertyChanged("LogoutForcado");
            }
        }

        [StringLength(20)]
        public string VersaoFrontEnd {
            get { return _VersaoFrontEnd; }
            set {
                if (value == _VersaoFrontEnd) return;
                _VersaoFrontEnd = value;
                OnPropertyChanged("VersaoFrontEnd");
            }
        }
    }
}

/*
 * A view model for editing the signed-in user's account and password. Inicializar takes the user
 * from the application context. The two password fields must match, and both the IDataErrorInfo
 * members and the save command's CanExecute check this. Changes to either password, or to the Nome
 * property reported by the user model, refresh the save command. Gravar copies in the new
 * password, clears the expired flag in expiry mode, saves through UtilizadorDataAccess and then
 * runs the navigation callback.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    class ContaViewModel : AbstractViewModel, IDataErrorInfo
    {
        bool modoExpiracao;
        string password1;
        string password2;
        UtilizadorDataModel utilizador;

        DelegateCommand gravarCommand;

        public Action NavegarPosGravacao;

        public bool ModoExpiracao
        {
            get { return modoExpiracao; }
            set
            {
                if (modoExpiracao == value) return;
                modoExpiracao = value;
                OnPropertyChanged();
            }
        }

        public string Password1
        {
            get { return password1; }
            set
            {
                if (password1 == value) return;
                password1 = value;
                OnPropertyChanged();
                // Each password setter also notifies the other one, so WPF re-queries the mismatch
                // error on both boxes and the save command's state is refreshed.
                OnPropertyChanged(Member.NameOf(() => Password2));
            }
        }

        public string Password2
        {
            get { return password2; }
            set
            {
                if (password2 == value) return;
                password2 = value;
                OnPropertyChanged();
                OnPropertyChanged(Member.NameOf(() => Password1));
            }
        }

        public UtilizadorDataModel Utilizador
        {
            get { return utilizador; }
            set
            {
                if (utilizador == value) return;
                utilizador = value;
                OnPropertyChanged();
            }
        }

        public ICommand GravarCommand
        {
            get { return gravarCommand; }
        }

        public ContaViewModel()
        {
            this.gravarCommand = new DelegateCommand(Gravar, PodeGravar);
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Handle_PropertyChanged);
        }

        void Handle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A Nome event raised by the user model also arrives here, because this same handler
            // is attached to that model.
            if (e.PropertyName == Member.NameOf(() => Password1)
                || e.PropertyName == Member.NameOf(() => Password2)
                || (Utilizador != null && e.PropertyName == Member.NameOf(() => Utilizador.Utilizador.Nome)))
            {
                if (gravarCommand != null)
                    gravarCommand.RaiseCanExecuteChanged();
            }
            else if (Utilizador != null && e.PropertyName == Member.NameOf(() => Utilizador))
            {
                // The handler subscribes itself to each newly assigned user model so that model's
                // own property changes are seen.
                Utilizador.PropertyChanged += new PropertyChangedEventHandler(Handle_PropertyChanged);
            }
        }

        void Gravar()
        {
            // A null or empty Password1 leaves the stored password unchanged, so the form can
            // still be saved.
            if (!string.IsNullOrEmpty(Password1))
                Utilizador.PasswordClaro = Password1;
            // The expired flag is only cleared when the page was opened in expiry mode.
            if (ModoExpiracao)
                Utilizador.PasswordExpirada = false;
            // The navigation callback runs only after this save call returns.
            UtilizadorDataAccess.Gravar();
            if (NavegarPosGravacao != null)
            {
                NavegarPosGravacao();
            }
        }

        bool PodeGravar()
        {
            // Needs utilizador to be set, which Inicializar does. Example: Password1 "a" and
            // Password2 null give false. Both null give true if the model reports no errors.
            return utilizador.GetErrors().Count == 0 && Password1 == Password2;
        }

        public override void Inicializar()
        {
            // Assigning Utilizador fires the handler that subscribes to the model, and this
            // happens before base.Inicializar runs.
            Utilizador = ContextoAplicacao.Instance.Utilizador;
            base.Inicializar();
        }

        #region IDataErrorInfo
        public string Error
        {
            get 
            {
                // The form-level error is empty while the passwords match, and that includes both
                // being null.
                if (Password1 == Password2)
                    return "";

                return Model.Resources.TranslationResourceManager.Instance.GetString("View_Utilizadores_Password_Diferentes");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the two password columns report an error, and both show the same mismatch
                // text.
                if (columnName == Member.NameOf(() => Password1) || columnName == Member.NameOf(() => Password2))
                {

                    if (Password1 != Password2)
                    {
                        return Model.Resources.TranslationResourceManager.Instance.GetString("View_Utilizadores_Password_Diferentes");
                    }
                }
                return string.Empty;
            }
        }
        #endregion
    }
}

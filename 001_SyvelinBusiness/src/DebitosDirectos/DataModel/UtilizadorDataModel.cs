/*
 * Wraps a Utilizador entity for editing and validation. Pass-through properties write to the
 * wrapped entity and raise change notifications. Validation adds to the base results: a user needs
 * at least one bank and one permission, and a new user needs a plain password. A plain password is
 * salt-encoded into Utilizador.Password when it is assigned. Bank and permission choices are
 * edited in separate observable lists, which the two Sincroniza methods copy to or from the
 * entity. Permissions are also combined into a flag enum for TemPermissao checks.
 */
using Syvelin.Model;
using Syvelin.Utilities.Security;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class UtilizadorDataModel : DataModelBaseValidator<Utilizador>, IDataErrorInfo
    {
        public override List<string> GetErrors(string parameter = null)
        {
            // A null or empty parameter validates everything. A property name limits the extra
            // checks to that property, so asking about Login adds nothing here.
            var lista = base.GetErrors(parameter);
            if (String.IsNullOrEmpty(parameter) || parameter == Utilities.Member.NameOf(() => Banco))
            {
                if (Banco.Count == 0)
                    lista.Add(Model.Resources.TranslationResourceManager.Instance.GetString("Business_UtilizadorDataModel_Banco_PeloMenosUm"));
            }
            if (String.IsNullOrEmpty(parameter) || parameter == Utilities.Member.NameOf(() => Permissoes))
            {
                if (Permissoes.Count == 0)
                    lista.Add(Model.Resources.TranslationResourceManager.Instance.GetString("Business_UtilizadorDataModel_Permissao_PeloMenosUm"));
            }

            return lista;
        }

        #region Permissões

        /// <summary>
        /// Null means not yet computed. The value is built on first read of PermissoesEnum and kept
        /// afterwards.
        /// </summary>
        private PermissaoEnum? permissoesEnum;

        public PermissaoEnum PermissoesEnum
        {
            get
            {
                if (!permissoesEnum.HasValue)
                {
                    CalculaPermissoes();
                }
                return permissoesEnum.Value;
            }
        }

        private void CalculaPermissoes()
        {
            // Starting from zero, each permission code is OR-ed in. For example, codes 1 and 4
            // give 5.
            permissoesEnum = (PermissaoEnum)0;
            foreach (var p in Permissoes)
            {
                permissoesEnum |= (PermissaoEnum)p.CodigoPermissao;
            }
        }

        public bool TemPermissao(PermissaoEnum permissao)
        {
            // All requested bits must be present. With flags 5, asking for 4 gives 5&4=4, which is
            // true, while asking for 6 gives 5&6=4, which is false. Asking for zero is always
            // true.
            return (PermissoesEnum & permissao) == permissao;
        }

        #endregion Permissões

        #region Password

        private string passwordClaro;

        public string PasswordClaro
        {
            get { return passwordClaro; }
            set
            {
                // Returning early on an unchanged value keeps the expiry flag and the stored hash
                // untouched.
                if (passwordClaro == value)
                    return;
                passwordClaro = value;
                // Any change marks the password expired, including a change to null or empty.
                PasswordExpirada = true;
                // Only a non-empty value replaces the stored hash, so clearing the plain text
                // leaves the previous Utilizador.Password in place. Encoding uses the Salt current
                // at this moment, so Salt must be set before PasswordClaro.
                if (!String.IsNullOrEmpty(PasswordClaro))
                {
                    Utilizador.Password = SaltEncoder.Encode(3, Utilizador.Salt, PasswordClaro);
                }
                // Null is passed instead of a single name because the password, the expiry flag
                // and validation results can all change together.
                OnPropertyChanged(null);
            }
        }

        #endregion Password

        #region Seleccoes

        private ObservableCollection<Banco> bancosSelecionados;

        public ObservableCollection<Banco> BancosSelecionados
        {
            get { return bancosSelecionados; }
            set
            {
                if (bancosSelecionados == value)
                    return;
                bancosSelecionados = value;
                OnPropertyChanged(null);
            }
        }

        private ObservableCollection<Permissao> permissoesSelecionadas;

        public ObservableCollection<Permissao> PermissoesSelecionadas
        {
            get { return permissoesSelecionadas; }
            set
            {
                if (permissoesSelecionadas == value)
                    return;
                permissoesSelecionadas = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Replaces both selection lists with the entity's current banks and permissions. The lists
        /// are cleared before the Utilizador null check, so Init must already have created them.
        /// With no Utilizador, both selections end up empty.
        /// </summary>
        public void SincronizaSeleccaoDeUtilizador()
        {
            BancosSelecionados.Clear();
            PermissoesSelecionadas.Clear();
            if (Utilizador != null)
            {
                foreach (var banco in Utilizador.Banco)
                {
                    BancosSelecionados.Add(banco);
                }
                foreach (var permissao in Utilizador.Permissoes)
                {
                    PermissoesSelecionadas.Add(permissao);
                }
            }
        }

        /// <summary>
        /// The reverse copy: the entity's Banco and Permissoes become exactly the current
        /// selections. Nothing happens when Utilizador is null.
        /// </summary>
        public void SincronizaSeleccaoParaUtilizador()
        {
            if (Utilizador != null)
            {
                Utilizador.Banco.Clear();
                Utilizador.Permissoes.Clear();
                foreach (var banco in BancosSelecionados)
                {
                    Utilizador.Banco.Add(banco);
                }
                foreach (var permissao in PermissoesSelecionadas)
                {
                    Utilizador.Permissoes.Add(permissao);
                }
            }
        }

        #endregion Seleccoes

        /// <summary>
        /// Both selection lists start empty and are created before base.Init runs.
        /// </summary>
        internal override void Init()
        {
            BancosSelecionados = new ObservableCollection<Banco>();
            PermissoesSelecionadas = new ObservableCollection<Permissao>();
            base.Init();
        }

        /// <summary>
        /// Detached counts as new, so a user loaded by another context, not attached to
        /// SyvelinDb.Instance, is treated as new and needs a password.
        /// </summary>
        public bool NovaEntidade
        {
            get
            {
                // The state is read from the shared SyvelinDb.Instance context, not from whatever
                // context loaded the entity.
                EntityState state = SyvelinDb.Instance.Entry<Utilizador>(Utilizador).State;

                return state == EntityState.Added || state == EntityState.Detached;
            }
        }

        private void CifraPassword(string p)
        {
            Utilizador.Password = p;
        }

        public override string this[string propertyName]
        {
            get
            {
                // A base validation message takes priority. The password rule is checked only when
                // the base reports nothing.
                string result = base[propertyName];

                if (!String.IsNullOrEmpty(result))
                {
                    return result;
                }

                // The plain password is required only for a new user whose PasswordClaro is empty.
                // An existing user may leave it blank and keep the stored hash. An empty string
                // means no error.
                if (propertyName == Utilities.Member.NameOf(() => PasswordClaro) && NovaEntidade && String.IsNullOrEmpty(PasswordClaro))
                    return Model.Resources.TranslationResourceManager.Instance.GetString("Business_UtilizadorDataModel_Permissao_Required");
                else
                    return string.Empty;
            }
        }

        #region Propriedades Utilizador

        public Utilizador Utilizador
        {
            get
            {
                // The entity is kept by the base class as Instance, and this property only exposes
                // it under the domain name.
                return Instance;
            }
            set
            {
                if (Instance == value)
                    return;
                Instance = value;
                OnPropertyChanged("Utilizador");
            }
        }

        /// <summary>
        /// A fresh Utilizador is created here, and InitNovo runs before Init only on this path. An
        /// entity passed to the other constructor goes straight to Init.
        /// </summary>
        public UtilizadorDataModel()
            : base(new Utilizador())
        {
            InitNovo();
            Init();
        }

        public UtilizadorDataModel(Utilizador utilizador)
            : base(utilizador)
        {
            Init();
        }

        /// <summary>
        /// Each property below reads from and writes to the wrapped Utilizador. Equal values are
        /// ignored, and otherwise the change is reported under the property's own name.
        /// </summary>
        public int Id
        {
            get { return Utilizador.Id; }
            set { if (Utilizador.Id == value)
            return;
            Utilizador.Id = value;
            OnPropertyChanged("Id"); }
        }

        public bool Sistema
        {
            get { return Utilizador.Sistema; }
            set { if (Utilizador.Sistema == value)
            return;
            Utilizador.Sistema = value;
            OnPropertyChanged("Sistema"); }
        }

        public string Login
        {
            get { return Utilizador.Login; }
            set { if (Utilizador.Login == value)
            return;
            Utilizador.Login = value;
            OnPropertyChanged("Login"); }
        }

        /// <summary>
        /// PasswordClaro reads this salt when it encodes, so changing the salt later does not
        /// re-encode an already stored hash.
        /// </summary>
        public string Salt
        {
            get { return Utilizador.Salt; }
            set { if (Utilizador.Salt == value)
            return;
            Utilizador.Salt = value;
            OnPropertyChanged("Salt"); }
        }

        /// <summary>
        /// Assigning here stores the value as given, with no encoding, unlike PasswordClaro.
        /// </summary>
        public string Password
        {
            get { return Utilizador.Password; }
            set { if (Utilizador.Password == value)
            return;
            Utilizador.Password = value;
            OnPropertyChanged("Password"); }
        }

        public string Nome
        {
            get { return Utilizador.Nome; }
            set { if (Utilizador.Nome == value)
            return;
            Utilizador.Nome = value;
            OnPropertyChanged("Nome"); }
        }

        public DateTime? DataLogin
        {
            get { return Utilizador.DataLogin; }
            set { if (Utilizador.DataLogin == value)
            return;
            Utilizador.DataLogin = value;
            OnPropertyChanged("DataLogin"); }
        }

        public bool EmSessao
        {
            get { return Utilizador.EmSessao; }
            set { if (Utilizador.EmSessao == value)
            return;
            Utilizador.EmSessao = value;
            OnPropertyChanged("EmSessao"); }
        }

        public bool Activo
        {
            get { return Utilizador.Activo; }
            set { if (Utilizador.Activo == value)
            return;
            Utilizador.Activo = value;
            OnPropertyChanged("Activo"); }
        }

        /// <summary>
        /// Also set to true by the PasswordClaro setter whenever the plain password changes.
        /// </summary>
        public bool PasswordExpirada
        {
            get { return Utilizador.PasswordExpirada; }
            set { if (Utilizador.PasswordExpirada == value)
            return;
            Utilizador.PasswordExpirada = value;
            OnPropertyChanged("PasswordExpirada"); }
        }

        public ICollection<Mandato> Mandatos
        {
            get { return Utilizador.Mandatos; }
            set { if (Utilizador.Mandatos == value)
            return;
            Utilizador.Mandatos = value;
            OnPropertyChanged("Mandatos"); }
        }

        public ICollection<MandatoVersao> MandatosVersao
        {
            get { return Utilizador.MandatosVersao; }
            set { if (Utilizador.MandatosVersao == value)
            return;
            Utilizador.MandatosVersao = value;
            OnPropertyChanged("MandatosVersao"); }
        }

        /// <summary>
        /// GetErrors requires this collection to be non-empty. The Sincroniza methods copy between
        /// it and BancosSelecionados.
        /// </summary>
        public ICollection<Banco> Banco
        {
            get { return Utilizador.Banco; }
            set { if (Utilizador.Banco == value)
            return;
            Utilizador.Banco = value;
            OnPropertyChanged("Banco"); }
        }

        /// <summary>
        /// This is the source for PermissoesEnum and must be non-empty according to GetErrors. The
        /// Sincroniza methods copy between it and PermissoesSelecionadas.
        /// </summary>
        public ICollection<Permissao> Permissoes
        {
            get { return Utilizador.Permissoes; }
            set { if (Utilizador.Permissoes == value)
            return;
            Utilizador.Permissoes = value;
            OnPropertyChanged("Permissoes"); }
        }

        #endregion Propriedades Utilizador
    }
}

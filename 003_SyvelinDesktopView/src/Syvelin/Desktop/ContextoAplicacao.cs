/*
 * Holds the session's current bank, creditor entity, ordering party, user, language and exit flag
 * in one lazily created shared instance. Each setter raises PropertyChanged when its value
 * changes, so bound views and other screens see the new context. Permission checks go through the
 * current user. It also finds the folder of the file last picked in the Windows open/save dialogs
 * for an extension. To do this it reads the shell's most-recently-used lists in the current user's
 * registry hive and turns the stored item ID lists into paths through shell32.
 */
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Syvelin.Desktop
{
    public class ContextoAplicacao : INotifyPropertyChanged
    {
        /// <summary>
        /// The field is volatile and the null check is repeated inside the lock. Together these let
        /// readers skip the lock once the instance exists, while only one instance is ever created.
        /// </summary>
        private static volatile ContextoAplicacao instance;
        private static object syncRoot = new Object();

        private Banco banco;
        private EntidadeCredora entidadeCredora;
        private Ordenante ordenante;
        private UtilizadorDataModel utilizador;
        private Lingua lingua;
        private bool forcarSaidaAplicacao;
        
        private ContextoAplicacao() { }

        public static ContextoAplicacao Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new ContextoAplicacao();
                    }
                }
                return instance;
            }
        }

        public Banco Banco
        {
            get { return banco; }
            set
            {
                // Assigning the value already held returns early, so no PropertyChanged is raised.
                // Every setter below has the same guard.
                if (banco == value)
                    return;

                banco = value;
                // No name is passed, so OnPropertyChanged takes it from this setter's method name.
                OnPropertyChanged();
            }
        }

        public EntidadeCredora EntidadeCredora
        {
            get { return entidadeCredora; }
            set
            {
                if (entidadeCredora == value)
                    return;

                entidadeCredora = value;
                OnPropertyChanged();
            }
        }

        public Ordenante Ordenante
        {
            get { return ordenante; }
            set
            {
                if (ordenante == value)
                    return;

                ordenante = value;
                OnPropertyChanged();
            }
        }

        public UtilizadorDataModel Utilizador
        {
            get { return utilizador; }
            set
            {
                if (utilizador == value)
                    return;

                utilizador = value;
                OnPropertyChanged();
            }
        }

        public Lingua Lingua
        {
            get { return lingua; }
            set
            {
                if (lingua == value)
                    return;

                lingua = value;
                OnPropertyChanged();
            }
        }

        public bool ForcarSaidaAplicacao
        {
            get { return this.forcarSaidaAplicacao; }
            set
            {
                if (this.forcarSaidaAplicacao == value)
                    return;

                this.forcarSaidaAplicacao = value;
                this.OnPropertyChanged();
            }
        }

        public bool TemPermissao(PermissaoEnum permissaoSolicitada)
        {
            // With no user logged in, every permission is refused.
            if (Utilizador == null)
                return false;

            return Utilizador.TemPermissao(permissaoSolicitada);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no name is given, the name is read from the stack. Frame 1 is the method that
        /// called this one, so a call from set_Banco strips "set_" and raises "Banco". Callers
        /// other than property setters must pass the name, or their own method name is raised.
        /// </summary>
        public void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == null)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                System.Diagnostics.StackFrame stackFrame = stackTrace.GetFrame(1);
                System.Reflection.MethodBase currentMethodName = stackFrame.GetMethod();
                propertyName = currentMethodName.Name.Replace("set_", "");
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        //Obter última directoria de onde foi selecionado um ficheiro
        public static string GetLastOpenSaveFile(string extension)
        {
            // An empty extension is rejected the same way as null.
            if (string.IsNullOrEmpty(extension))
                throw new ArgumentNullException("extension");

            // Any failure while reading the registry, including the NullReferenceException thrown
            // for missing keys or values, becomes an empty string instead of propagating.
            try
            {
                var mostRecentlyUsedFile = MostRecentlyUsedFile.Get(extension);

                if (!string.IsNullOrEmpty(mostRecentlyUsedFile))
                {
                    // Only the folder is returned: a file at C:\Dados\lote.xml gives C:\Dados.
                    return Path.GetDirectoryName(mostRecentlyUsedFile);
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #region MostRecentlyUsedFile
        public class MostRecentlyUsedFile
        {
            [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
            private static extern int SHGetPathFromIDListW(UIntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszPath);

            [DllImport("shell32.dll")]
            private static extern IntPtr ILCombine(IntPtr pidl1, IntPtr pidl2);

            [DllImport("shell32.dll")]
            private static extern void ILFree(IntPtr pidl);

            public static string Get(string key)
            {
                // From Windows major version 6 onward, the extension is looked up as a subkey of
                // OpenSavePidlMRU, whose entries are shell item ID lists. Earlier versions read
                // plain path strings under OpenSaveMRU.
                if (!(Environment.OSVersion.Version.Major < 6))
                    return GetPidl(key, @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSavePidlMRU");

                return GetNonPidl(key, @"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU\*");
            }

            /// <summary>
            /// Returns every entry under the MRU key, keyed by registry value name, using the same
            /// version split as Get(string).
            /// </summary>
            public static SortedList<string, string> Get()
            {
                if (Environment.OSVersion.Version.Major >= 6)
                    return GetPidl(@"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSavePidlMRU\*");

                return GetNonPidl(@"Software\Microsoft\Windows\CurrentVersion\Explorer\ComDlg32\OpenSaveMRU\*");
            }

            private static SortedList<string, string> GetNonPidl(string key)
            {
                var sortedList = new SortedList<string, string>();

                RegistryKey rk = Registry.CurrentUser.OpenSubKey(key);

                // A missing key is reported as NullReferenceException, which GetLastOpenSaveFile
                // catches.
                if (rk == null) throw new NullReferenceException();

                foreach (var item in rk.GetValueNames())
                {
                    // MRUListEx holds the entry ordering rather than a path, so it is left out,
                    // and the other values are read as strings.
                    if (!item.Equals("MRUListEx")) sortedList.Add(item, (string)rk.GetValue(item));
                }

                return sortedList;
            }

            private static SortedList<string, string> GetPidl(string key)
            {
                var sortedList = new SortedList<string, string>();

                RegistryKey rk = Registry.CurrentUser.OpenSubKey(key);

                if (rk == null) throw new NullReferenceException();

                foreach (var item in rk.GetValueNames())
                {
                    // Each value name is resolved through GetPidl(index, key), which on version 6
                    // and later opens it as a subkey name.
                    if (!item.Equals("MRUListEx")) sortedList.Add(item, GetPidl(item, key));
                }
                return sortedList;
            }

            private static string GetNonPidl(string index, string key)
            {
                RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key);

                if (rk == null) throw new NullReferenceException();

                string value = (string)rk.GetValue(index);

                // A missing value is also turned into NullReferenceException, so callers see one
                // exception type for absent data.
                if (value == null) throw new NullReferenceException();

                return value;
            }

            private static string GetPidl(string index, string key)
            {
                object value;

                if (!(Environment.OSVersion.Version.Major < 6))
                {
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(key);

                    if (rk == null) throw new NullReferenceException();

                    RegistryKey subKey = rk.OpenSubKey(index);

                    // Stays null when the subkey is absent, which makes ExtractPathSubRegKey
                    // throw.
                    value = null;

                    if (subKey != null)
                    {
                        byte[] mruList = (byte[])subKey.GetValue("MRUListEx");

                        // An empty MRUListEx means nothing is recorded, so an empty path is
                        // returned without calling shell32.
                        if (mruList.Length == 0) return string.Empty;

                        // The first byte of MRUListEx is taken as the name of the value to read.
                        // For example, a list starting with bytes 2,0,0,0 reads the value named
                        // "2".
                        int valToIndex = mruList[0];

                        value = subKey.GetValue(valToIndex.ToString());
                    }
                }
                else
                {
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey(key);

                    if (rk == null) throw new NullReferenceException();

                    // Before version 6, the index is read as a value directly under the key.
                    value = rk.GetValue(index);
                }

                return ExtractPathSubRegKey(value);
            }

            /// <summary>
            /// Copies the stored bytes into unmanaged memory so SHGetPathFromIDListW can read them
            /// as an item ID list and write the path into a 256-character buffer. The memory is
            /// freed before the text is returned.
            /// </summary>
            private static string ExtractPathSubRegKey(object value)
            {
                if (value == null) throw new NullReferenceException();

                IntPtr p = Marshal.AllocHGlobal(((byte[])value).Length);

                Marshal.Copy(((byte[])value), 0, p, ((byte[])value).Length);

                UInt32 pidllength = (UInt32)System.Runtime.InteropServices.Marshal.ReadInt16(p);

                var pointer = (UIntPtr)(UInt32)(int)p;

                var stringBuilder = new StringBuilder(256);

                SHGetPathFromIDListW(pointer, stringBuilder);

                Marshal.FreeHGlobal(p);

                string file = stringBuilder.ToString();

                return file;
            }
        }
        #endregion
    }
}

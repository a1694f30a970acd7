// Plain stand-in for the ModernUI for WPF library (no registry here serves it): swaps the theme dictionary
// in the application resources.
using System;
using System.Windows;

namespace FirstFloor.ModernUI.Presentation
{
    public class AppearanceManager : NotifyPropertyChanged
    {
        private static readonly AppearanceManager current = new AppearanceManager();
        private ResourceDictionary themeDictionary;

        private AppearanceManager()
        {
        }

        public static AppearanceManager Current
        {
            get { return current; }
        }

        public Uri ThemeSource
        {
            get { return themeDictionary == null ? null : themeDictionary.Source; }
            set
            {
                var merged = Application.Current.Resources.MergedDictionaries;
                if (themeDictionary != null) merged.Remove(themeDictionary);
                themeDictionary = null;
                if (value != null) {
                    themeDictionary = new ResourceDictionary { Source = value };
                    merged.Add(themeDictionary);
                }
                OnPropertyChanged("ThemeSource");
            }
        }
    }
}

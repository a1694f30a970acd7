using System.Globalization;

namespace Syvelin.Model.Base.Utils
{
    /// <summary>
    /// Cultura por omissão de todas as threads da aplicação.
    /// </summary>
    public static class CulturaGestor
    {
        /// <summary>
        /// Threads started from now on (workers included) take these cultures.
        /// </summary>
        public static void SetDefaultCulture(CultureInfo cultura, CultureInfo culturaUI)
        {
            CultureInfo.DefaultThreadCurrentCulture = cultura;
            CultureInfo.DefaultThreadCurrentUICulture = culturaUI;
        }
    }
}

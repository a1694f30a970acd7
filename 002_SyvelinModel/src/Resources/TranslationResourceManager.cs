/*
 * Looks up translated text by key in the Traducoes resource set, using the UI culture current at
 * the moment of each call. One shared instance serves all lookups, and the static properties wrap
 * it so that attributes can read a fixed key through a property name.
 */
namespace Syvelin.Model.Resources
{
    using System.Globalization;

    /// <summary>
    /// Gives the translated text of a key from the Traducoes resources, for the current UI culture.
    /// </summary>
    public class TranslationResourceManager
    {
        /// <summary>
        /// Created eagerly when the type is first used; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static readonly TranslationResourceManager instance = new TranslationResourceManager();

        private TranslationResourceManager()
        {
        }

        public static TranslationResourceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The text of the key, or null when the key is null or unknown.
        /// </summary>
        public string GetString(string key)
        {
            // An empty key is treated like null and returns null without reaching the resource
            // manager.
            if (string.IsNullOrEmpty(key)) return null;
            return Traducoes.ResourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }

        // Keys named by Display(ResourceType = typeof(TranslationResourceManager)) attributes.
        public static string View_ID { get { return instance.GetString("View_ID"); } }
        /// <summary>
        /// Each property name must equal the key it reads, because the Display attribute finds the
        /// property by name; the value is looked up on every read, so a culture switch shows on the
        /// next access.
        /// </summary>
        public static string View_ID_ToolTip { get { return instance.GetString("View_ID_ToolTip"); } }
        public static string View_Circuito_Label_Descricao { get { return instance.GetString("View_Circuito_Label_Descricao"); } }
        public static string View_Circuito_Label_Name_ToolTip { get { return instance.GetString("View_Circuito_Label_Name_ToolTip"); } }
        public static string View_TablesMensagem_Label_Codigo { get { return instance.GetString("View_TablesMensagem_Label_Codigo"); } }
        public static string View_TablesMensagem_Label_Codigo_ToolTip { get { return instance.GetString("View_TablesMensagem_Label_Codigo_ToolTip"); } }
        public static string View_TablesMensagem_Label_Mandatos { get { return instance.GetString("View_TablesMensagem_Label_Mandatos"); } }
        public static string View_TablesMensagem_Label_Mandatos_ToolTip { get { return instance.GetString("View_TablesMensagem_Label_Mandatos_ToolTip"); } }
        public static string View_TablesMensagem_Label_Movimentos { get { return instance.GetString("View_TablesMensagem_Label_Movimentos"); } }
        public static string View_TablesMensagem_Label_Movimentos_ToolTip { get { return instance.GetString("View_TablesMensagem_Label_Movimentos_ToolTip"); } }
    }
}

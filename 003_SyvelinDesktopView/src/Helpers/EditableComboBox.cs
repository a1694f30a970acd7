using System.Windows.Controls;

namespace DockOfTheBay
{
    /// <summary>
    /// ComboBox whose text can be typed freely as well as picked from the list (a category that
    /// does not exist yet is created when the record is saved).
    /// </summary>
    public class EditableComboBox : ComboBox
    {
        public EditableComboBox()
        {
            IsEditable = true;
            IsTextSearchEnabled = true;
        }
    }
}

using System.Windows;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.TextEditors
{
    /// <summary>
    /// Edits the entries of a combo box, one a line.
    /// </summary>
    public class ComboBoxEditor : TextEditorBase
    {
        public override void SetItem(ItemBase itemToEdit)
        {
            base.SetItem(itemToEdit);
            element.Text = ((ComboBoxItem)itemToEdit).Text;
        }

        public override void element_LostFocus(object sender, RoutedEventArgs e)
        {
            ((ComboBoxItem)ItemToEdit).Text = element.Text;
        }
    }
}

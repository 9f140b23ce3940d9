using System.Windows;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.TextEditors
{
    /// <summary>
    /// Edits the text of an ITextItem, on one line unless the item is Multiline.
    /// </summary>
    public class SimpleTextEditor : TextEditorBase
    {
        public override bool AcceptsReturn
        {
            get
            {
                return ((ITextItem)ItemToEdit).Multiline;
            }
        }

        public override void SetItem(ItemBase itemToEdit)
        {
            base.SetItem(itemToEdit);
            element.Text = ((ITextItem)itemToEdit).Text;
        }

        public override void element_LostFocus(object sender, RoutedEventArgs e)
        {
            ((ITextItem)ItemToEdit).Text = element.Text;
        }
    }
}

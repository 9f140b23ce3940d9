using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.TextEditors
{
    /// <summary>
    /// An editor that shows the item as text in a text box of the item's size. The text goes to
    /// the item when the box loses the focus.
    /// </summary>
    public abstract class TextEditorBase : ItemEditor
    {
        protected TextBox element;

        /// <summary>
        /// Whether Enter starts a new line; in a one-line editor it ends the editing.
        /// </summary>
        public virtual bool AcceptsReturn
        {
            get
            {
                return true;
            }
        }

        public override void SetItem(ItemBase itemToEdit)
        {
            base.SetItem(itemToEdit);
            element = new TextBox
            {
                Width = itemToEdit.ActualWidth,
                Height = itemToEdit.ActualHeight,
                AcceptsReturn = this.AcceptsReturn
            };
            // The host shows the box in a popup, which keeps its own logical focus, so the
            // keyboard focus tells when the box is left.
            element.LostKeyboardFocus += element_LostFocus;
            element.KeyUp += element_KeyUp;
            this.Element = element;
        }

        /// <summary>
        /// Applies the text to the item.
        /// </summary>
        public abstract void element_LostFocus(object sender, RoutedEventArgs e);

        /// <summary>
        /// Escape, or Enter in a one-line editor, ends the editing; the host then takes the focus
        /// back, which applies the text.
        /// </summary>
        public virtual void element_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape || (e.Key == Key.Enter && !element.AcceptsReturn))
            {
                EndEditing();
            }
        }
    }
}

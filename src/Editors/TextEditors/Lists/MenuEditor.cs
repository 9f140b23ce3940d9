using System;
using System.Windows;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.TextEditors.Lists
{
    /// <summary>
    /// Edits the entries of a menu, one a line: "Open|CTRL+O" for a caption and its shortcut,
    /// "-" for a separator.
    /// </summary>
    public class MenuEditor : TextEditorBase
    {
        public override void SetItem(ItemBase itemToEdit)
        {
            base.SetItem(itemToEdit);
            element.Text = string.Join("\r\n", ((MenuItem)itemToEdit).Items);
        }

        public override void element_LostFocus(object sender, RoutedEventArgs e)
        {
            ((MenuItem)ItemToEdit).Items = element.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}

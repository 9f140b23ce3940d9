using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.TextEditors
{
    /// <summary>
    /// Edits the entries of a ContentControlContainerItem as one text, split on the separators
    /// that the subclass gives.
    /// </summary>
    public abstract class ContentControlContainerEditor : TextEditorBase
    {
        protected ContentControlContainerItem itemToEdit;

        protected abstract string[] GetItemSeparators();

        protected abstract IList<ContentControl> GetContentControlsForItems(string[] items);

        protected abstract string GetStringItems();

        public override void SetItem(ItemBase itemToEdit)
        {
            base.SetItem(itemToEdit);
            this.itemToEdit = (ContentControlContainerItem)itemToEdit;
            element.Text = GetStringItems();
        }

        public override void element_LostFocus(object sender, RoutedEventArgs e)
        {
            string[] items = element.Text.Split(GetItemSeparators(), StringSplitOptions.RemoveEmptyEntries);
            // The item keeps at least one entry, and unchanged text keeps the entries it has.
            if (items.Length == 0 || element.Text == GetStringItems())
            {
                return;
            }
            // An array, since XAML saves no generic list.
            itemToEdit.ItemsSource = GetContentControlsForItems(items).ToArray();
            Size size = itemToEdit.GetPreferredSize();
            itemToEdit.Width = size.Width;
            itemToEdit.Height = size.Height;
        }
    }
}

/*
 * Edits a tab control as a single line of tab contents separated by "|".
 * GetContentControlsForItems turns each piece into a TabItem. GetStringItems joins the current
 * contents back with the same separator. For example, tabs "Home" and "About" round-trip as
 * "Home|About".
 */
using System.Windows.Controls;
using System.Collections.Generic;
using System.Text;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.TextEditors
{
    public class TabControlEditor : ContentControlContainerEditor
    {
        protected override string[] GetItemSeparators()
        {
            return new string[] { "|" };
        }

        protected override IList<ContentControl> GetContentControlsForItems(string[] items)
        {
            IList<ContentControl> result = new List<ContentControl>();
            foreach (var item in items)
            {
                result.Add(new TabItem { Content = item });
            }
            return result;
        }

        protected override string GetStringItems()
        {
            var sb = new StringBuilder();
            foreach (ContentControl item in this.itemToEdit.ItemsSource)
            {
                sb.Append(item.Content.ToString());
                sb.Append("|");
            }
            // Drops the separator left after the last tab's content.
            sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        public override bool AcceptsReturn
        {
            get
            {
                // Reports false, because the tab list is one line of text with no line breaks.
                return false;
            }
        }

    }
}

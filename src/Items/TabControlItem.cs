/*
 * A tab control mock built from the TabItem entries in ItemsSource. It starts with two tabs, the
 * first of them selected, and a change of selection moves IsSelected from the old tab to the one
 * at SelectedIndex.
 */
using MockupDesigner.AppItems;
using MockupDesigner.Editors.TextEditors;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MockupDesigner.Items
{
    [TabControlEditor]
    public class TabControlItem : ContentControlContainerItem
    {
        public TabControlItem()
        {
            var items = new List<ContentControl>();
            TabItem ti = new TabItem { Content = "Item1" };
            ti.IsSelected = true;
            items.Add(ti);
            ti = new TabItem { Content = "Item2" };
            items.Add(ti);

            ItemsSource = items.ToArray();
        }

        public override Size GetPreferredSize()
        {
            // The current width is kept and only the height is fixed, at 70.
            return new Size(ActualWidth, 70);
        }

        protected override void SetNewSelectedIndex(int oldIndex)
        {
            // Both entries must be TabItems and both indices must lie within ItemsSource;
            // SelectedIndex is read here as the new index.
            TabItem oldTabItem = ItemsSource.ElementAt(oldIndex) as TabItem;
            oldTabItem.IsSelected = false;
            TabItem ti = ItemsSource.ElementAt(SelectedIndex) as TabItem;
            ti.IsSelected = true;
        }
    }
}

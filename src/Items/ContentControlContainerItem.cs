using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MockupDesigner.Items
{
    /// <summary>
    /// An item that shows a list of content controls, one of them selected.
    /// </summary>
    public abstract class ContentControlContainerItem : ResizableItem
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable<ContentControl>), typeof(ContentControlContainerItem));

        public IEnumerable<ContentControl> ItemsSource
        {
            get { return (IEnumerable<ContentControl>)GetValue(ItemsSourceProperty); }
            set
            {
                if (ItemsSource == value)
                    return;

                OnPropertyChanging("ItemsSource", ItemsSource, value);
                SetValue(ItemsSourceProperty, value);
                // The selection goes back to the first entry, quietly, so that the index stays
                // within the new entries.
                autochanging = true;
                SelectedIndex = 0;
                autochanging = false;
                OnPropertyChanged("ItemsSource");
            }
        }

        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ContentControlContainerItem), new UIPropertyMetadata(0));

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set
            {
                if (SelectedIndex == value)
                    return;

                if (autochanging)
                    SetValue(SelectedIndexProperty, value);
                else
                {
                    int oldIndex = SelectedIndex;
                    OnPropertyChanging("SelectedIndex", oldIndex, value);
                    SetValue(SelectedIndexProperty, value);
                    SetNewSelectedIndex(oldIndex);
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        /// <summary>
        /// Shows the entry at SelectedIndex as selected instead of the one at oldIndex.
        /// </summary>
        protected abstract void SetNewSelectedIndex(int oldIndex);
    }
}

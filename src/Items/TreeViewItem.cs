/*
 * A resizable mockup tree view whose nodes are WPF TreeViewItem controls. Depth and NumberOfItems
 * are set separately from those nodes and drive the width and height. Every setter skips an equal
 * value and otherwise records the change. Depth and NumberOfItems resize the item with
 * autochanging set, so the size change adds no command of its own.
 */
using System.Windows;
using MockupDesigner.Editors.TextEditors.Lists;

namespace MockupDesigner.Items
{
    [TreeViewEditor]
    public class TreeViewItem : ResizableItem
    {
        public TreeViewItem()
        {
            // The tree starts with a root holding two nodes.
            var root = new System.Windows.Controls.TreeViewItem { Header = "Root", IsExpanded = true };
            root.Items.Add(new System.Windows.Controls.TreeViewItem { Header = "Node1" });
            root.Items.Add(new System.Windows.Controls.TreeViewItem { Header = "Node2" });
            // Depth 1 and NumberOfItems 3 below fit this tree: one level of children under the
            // root, and three nodes counting the root.
            ItemsSource = new System.Windows.Controls.TreeViewItem[] { root };
            // The Depth setter makes the width 100 + 1 * 20 = 120, and the next line makes the
            // height 3 * 20 + 10 = 70.
            Depth = 1;
            NumberOfItems = 3;
        }

        /// <summary>
        /// The full name is needed because this class has the same simple name as the WPF node
        /// control.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(System.Windows.Controls.TreeViewItem[]), typeof(TreeViewItem));

        public System.Windows.Controls.TreeViewItem[] ItemsSource
        {
            get { return (System.Windows.Controls.TreeViewItem[])GetValue(ItemsSourceProperty); }
            set
            {
                if (ItemsSource == value)
                    return;

                OnPropertyChanging("ItemsSource", ItemsSource, value);
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged("ItemsSource");
            }
        }

        public static readonly DependencyProperty DepthProperty =
            DependencyProperty.Register("Depth", typeof(int), typeof(TreeViewItem), new UIPropertyMetadata(0));

        /// <summary>
        /// The number of levels below the roots; the width follows it, 20 a level.
        /// </summary>
        public int Depth
        {
            get { return (int)GetValue(DepthProperty); }
            set
            {
                if (Depth == value)
                    return;

                OnPropertyChanging("Depth", Depth, value);
                SetValue(DepthProperty, value);
                autochanging = true;
                // For example, Depth 2 gives a width of 100 + 2 * 20 = 140. Nothing here computes
                // Depth from ItemsSource.
                Width = 100 + value * 20;
                autochanging = false;
                OnPropertyChanged("Depth");
            }
        }

        public static readonly DependencyProperty NumberOfItemsProperty =
            DependencyProperty.Register("NumberOfItems", typeof(int), typeof(TreeViewItem), new UIPropertyMetadata(0));

        /// <summary>
        /// The number of nodes, roots and children alike; the height follows it, 20 a node.
        /// </summary>
        public int NumberOfItems
        {
            get { return (int)GetValue(NumberOfItemsProperty); }
            set
            {
                if (NumberOfItems == value)
                    return;

                OnPropertyChanging("NumberOfItems", NumberOfItems, value);
                SetValue(NumberOfItemsProperty, value);
                autochanging = true;
                // For example, 5 nodes give a height of 5 * 20 + 10 = 110.
                Height = value * 20 + 10;
                autochanging = false;
                OnPropertyChanged("NumberOfItems");
            }
        }
    }
}

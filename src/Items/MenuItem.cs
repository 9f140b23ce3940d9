/*
 * A resizable menu mock whose Items are entries of the form text|shortcut, or a lone - for a
 * separator. Setting Items does nothing for an equal array. Otherwise it raises the change events
 * around a rebuild of the two label columns in SetControls, stores the array in both the field and
 * the dependency property, and sizes the item to its entries when its parent is a DesignerItem.
 * OnInitialized supplies a default menu when no entries were set.
 */
using MockupDesigner.Editors.TextEditors.Lists;
using System;
using System.Windows;
using System.Windows.Controls;
using MockupDesigner.AppItems;

namespace MockupDesigner.Items
{
    [MenuEditor]
    public class MenuItem : ResizableItem
    {
        public static readonly DependencyProperty ItemsProperty =
           DependencyProperty.Register("Items", typeof(string[]), typeof(MenuItem));

        private string[] items;

        public string[] Items
        {
            get
            {
                // A non-null dependency property value takes precedence; the field is used when
                // the property holds nothing.
                if (GetValue(ItemsProperty) != null)
                    return (string[])GetValue(ItemsProperty);

                return items;
            }
            set
            {
                var oldValue = Items;

                // Empeche la reinitialisation du controle si les items ont le meme contenu
                if (AreItemsEqual(Items, value))
                    return;

                autochanging = true;
                OnPropertyChanging("Items", oldValue, value);

                SetControls(value);

                // Mise a jour de Items que la SetControls soit executée
                items = value;
                // The dependency property is what XAML carries, to a page file or a toolbox.
                SetValue(ItemsProperty, value);

                if (Parent is AppItems.DesignerItem)
                {
                    // Each entry, separators included, takes 25 units of height.
                    Height = items.Length * 25;

                    int maxTextWidth = 25;
                    int textWidth = 0;
                    foreach (string s in items)
                    {
                        // The longest entry sets the width, 15 a character, then 70 more.
                        textWidth = (s.Length * 15);
                        if (textWidth > maxTextWidth)
                            maxTextWidth = textWidth;
                    }

                    // Entry lengths include the |shortcut part: New|CTRL+N has 10 characters,
                    // which gives 150 and a width of 220. When every entry is shorter than two
                    // characters, the floor of 25 yields a width of 95.
                    Width = maxTextWidth + 70;
                }

                OnPropertyChanged("Items");
                autochanging = false;
            }
        }

        private void SetControls(string[] items)
        {
            // The content must be a Border holding a Grid whose first two children are
            // StackPanels: entry texts go in the first and shortcuts in the second.
            Grid grid = ((Content as System.Windows.Controls.Border).Child as Grid);
            StackPanel spString = (grid.Children[0] as StackPanel);
            StackPanel spCommand = (grid.Children[1] as StackPanel);

            spString.Children.Clear();
            spCommand.Children.Clear();
            foreach (string item in items)
            {
                // Only an entry that splits into exactly two non-empty parts gets a shortcut. An
                // entry such as a|b|c or |x is shown whole, with an empty shortcut label.
                string[] itm = item.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                string showedText = string.Empty;
                string command = string.Empty;
                if (itm.Length == 2)
                {
                    showedText = itm[0];
                    command = itm[1];
                }
                else
                    showedText = item;

                // Each entry adds one element to both columns, either a pair of labels or a pair
                // of separators, so the rows of the two panels stay lined up.
                if (showedText.Trim() != "-")
                {
                    Label l = new Label() { Content = showedText, HorizontalAlignment = HorizontalAlignment.Left };
                    l.SetResourceReference(Label.StyleProperty, "SimpleLabelStyle");
                    spString.Children.Add(l);

                    l = new Label() { Content = command, HorizontalAlignment = HorizontalAlignment.Left };
                    l.SetResourceReference(Label.StyleProperty, "SimpleLabelStyle");
                    spCommand.Children.Add(l);
                }
                else
                {
                    Separator s = new Separator();
                    s.SetResourceReference(Separator.StyleProperty, "SeparatorStyle");
                    spString.Children.Add(s);

                    s = new Separator();
                    s.SetResourceReference(Separator.StyleProperty, "SeparatorStyle");
                    spCommand.Children.Add(s);
                }
            }
        }

        /// <summary>
        /// A null-aware, order-sensitive comparison using ordinal string equality for each entry;
        /// two nulls count as equal.
        /// </summary>
        private bool AreItemsEqual(string[] items, string[] value)
        {
            if (items == null && value == null)
                return true;

            if (items == null && value != null)
                return false;

            if (items != null && value == null)
                return false;

            if (items.Length != value.Length)
                return false;

            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != value[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// With the four default entries under a DesignerItem, the setter gives a height of 100 and
        /// a width of 235, since the longest entries have 11 characters.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Default content is assigned once the control is initialized, when the template
            // content SetControls reads is expected to be in place. A menu read from XAML has
            // its entries already.
            if (Items == null)
                Items = new string[] { "New|CTRL+N", "Open|CTRL+O", "-", "Quit|CTRL+Q" };
        }
    }
}

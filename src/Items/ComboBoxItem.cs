/*
 * A resizable combo box mock whose entries are edited as one Text, with one entry per
 * CRLF-separated line. Setting Text splits it into Items. The Items setter resizes the item,
 * resets SelectedIndex to 0 and shows the list only when there are several entries, with
 * autochanging set so that the reset raises no change events. SelectedIndex and Text wrap each
 * real change in OnPropertyChanging and OnPropertyChanged.
 */
using MockupDesigner.Editors.TextEditors;
using System.Windows;
using System.ComponentModel;
using MockupDesigner.AppItems;

namespace MockupDesigner.Items
{
    [ComboBoxEditor]
    public class ComboBoxItem : ResizableItem
    {
        public ComboBoxItem()
        {
            // Items starts as a single null entry, which joins to an empty string. This text
            // therefore differs from it and is split into the single entry ComboBox.
            Text = "ComboBox";
        }

        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(string[]), typeof(ComboBoxItem), new UIPropertyMetadata(new string[] { null }));

        public string[] Items
        {
            get
            {
                return (string[])GetValue(ItemsProperty);
            }
            // The value and each of its entries must be non-null, because the setter reads
            // value.Length and each entry's Length.
            set
            {
                autochanging = true;
                SetValue(ItemsProperty, value);

                int maxStringLength = 0;
                foreach (string s in value)
                {
                    if (s.Length > maxStringLength)
                        maxStringLength = s.Length;
                }

                if (Parent is AppItems.DesignerItem)
                {
                    // One entry or none gives a height of 25; otherwise it is 30 per entry plus 1,
                    // so three entries give 91.
                    Height = value.Length < 2 ? 25 : 30 * value.Length + 1;
                }

                if (value.Length > 0)
                    SelectedIndex = 0;

                if (value.Length > 1)
                    ListVisibility = Visibility.Visible;
                else
                    ListVisibility = Visibility.Collapsed;
                autochanging = false;
            }
        }

        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(ComboBoxItem), new UIPropertyMetadata(0));

        [Category("Prop_Content")]
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set
            {
                if (SelectedIndex == value)
                    return;

                // While autochanging is set, as it is during the Items setter, the value is stored
                // without change events.
                if (autochanging)
                    SetValue(SelectedIndexProperty, value);
                else
                {
                    OnPropertyChanging("SelectedIndex", SelectedIndex, value);
                    SetValue(SelectedIndexProperty, value);
                    OnPropertyChanged("SelectedIndex");
                }
            }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ComboBoxItem), new UIPropertyMetadata(string.Empty));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set
            {
                // The new value is compared with the current Items rejoined, not with the stored
                // Text, so a value matching the current entries does nothing.
                string val = string.Join("\r\n", Items);
                if (value == val)
                    return;

                OnPropertyChanging("Text", val, value);
                // Empty lines are dropped: the lines a, blank and b become the two entries a and
                // b, and Text is stored back as those two joined by CRLF.
                Items = value.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                SetValue(TextProperty, string.Join("\r\n", Items));
                OnPropertyChanged("Text");
            }
        }

        public static readonly DependencyProperty ListVisibilityProperty =
            DependencyProperty.Register("ListVisibility", typeof(Visibility), typeof(ComboBoxItem));

        public Visibility ListVisibility
        {
            get { return (Visibility)GetValue(ListVisibilityProperty); }
            set
            {
                SetValue(ListVisibilityProperty, value);
            }
        }
    }
}

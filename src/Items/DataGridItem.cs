/*
 * A resizable mockup data grid that holds a column-major table of strings and a flag for showing
 * its first row as headers. Both setters skip an equal value; any other value is announced before
 * and after the write, so it becomes one undoable command.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using MockupDesigner.Editors.ValidableEditors;

namespace MockupDesigner.Items
{
    [DataGridEditor]
    public class DataGridItem : ResizableItem
    {
        public DataGridItem()
        {
            // Two columns, each with a header and one cell: Items[0] is {"Column1","A"} and
            // Items[1] is {"Column2","B"}. With FirstLineAsHeaders on, the headers are Column1 and
            // Column2 and the only data row is A, B.
            Items = new string[][] { new string[] { "Column1", "A" }, new string[] { "Column2", "B" } };
            // The item is not on a page while it is constructed, so none of these settings are
            // recorded.
            FirstLineAsHeaders = true;
        }

        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(string[][]), typeof(DataGridItem));

        /// <summary>
        /// The cells, column-major as Items[column][row].
        /// </summary>
        public string[][] Items
        {
            get { return (string[][])GetValue(ItemsProperty); }
            // Equal means the same number of columns, with each column matching its counterpart
            // cell by cell. Because the lengths are checked first, Zip pairs every column.
            set
            {
                // The editor validates again when it is hidden, so the same cells are no change.
                if (Items != null && Items.Length == value.Length && Items.Zip(value, (a, b) => a.SequenceEqual(b)).All(equal => equal))
                    return;

                // The old cells are read before SetValue, because OnPropertyChanging keeps them as
                // the value that undo restores.
                OnPropertyChanging("Items", Items, value);
                SetValue(ItemsProperty, value);
                OnPropertyChanged("Items");
            }
        }

        public static readonly DependencyProperty FirstLineAsHeadersProperty =
            DependencyProperty.Register("FirstLineAsHeaders", typeof(bool), typeof(DataGridItem), new UIPropertyMetadata(false));

        [Category("Prop_Settings")]
        public bool FirstLineAsHeaders
        {
            get { return (bool)GetValue(FirstLineAsHeadersProperty); }
            set
            {
                // This check also stops the command's own later set, which meets the value already
                // written, from recording the change a second time.
                if (FirstLineAsHeaders == value)
                    return;

                OnPropertyChanging("FirstLineAsHeaders", FirstLineAsHeaders, value);
                SetValue(FirstLineAsHeadersProperty, value);
                OnPropertyChanged("FirstLineAsHeaders");
            }
        }
    }
}

/*
 * Dialog code that lets the user pick one or more toolboxes from a list and create new named ones.
 * The ListBox is bound to the toolboxes collection, which other code can fill through Toolboxes,
 * and SelectedToolboxes reads back what is selected. OK sets DialogResult to true, which closes a
 * window shown with ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MockupDesigner.Items;
using MockupDesigner.AppItems;

namespace MockupDesigner.Dialogs
{
	/// <summary>
	/// Interaction logic for AddControlToToolboxWindow.xaml
	/// </summary>
	public partial class AddControlToToolboxWindow : Window
	{
        private ObservableCollection<CustomToolbox> toolboxes = new ObservableCollection<CustomToolbox>();
        public AddControlToToolboxWindow()
		{
			this.InitializeComponent();

            // Binding to an ObservableCollection means toolboxes added later, including those from
            // CreateBT_Click, appear in the list without a refresh.
            ToolboxLB.ItemsSource = toolboxes;            
		}

        public ObservableCollection<CustomToolbox> Toolboxes
        {
            get
            {
                return toolboxes;
            }
        }

        public IList<CustomToolbox> SelectedToolboxes
        {
            get
            {
                // Returns a new list built from the current selection, filtered to CustomToolbox
                // entries.
                return new List<CustomToolbox>(ToolboxLB.SelectedItems.OfType<CustomToolbox>());
            }
        }

        private void CreateBT_Click(object sender, RoutedEventArgs e)
        {
            // Rejects an empty name or one equal to an existing ToolboxName. The comparison is
            // exact and case-sensitive, so "Main" and "main" can both exist.
            if (string.IsNullOrEmpty(NewToolBoxTB.Text) || Toolboxes.Count(tb => tb.ToolboxName == NewToolBoxTB.Text) > 0)
            {
                MessageBox.Show(this, "No name given or a toolbox with this name already exists", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                Toolboxes.Add(new CustomToolbox { ToolboxName = NewToolBoxTB.Text });
            }
        }

        private void OkBT_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}

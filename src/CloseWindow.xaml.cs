/*
 * Dialog that lists documents and records whether Yes, No or Cancel was pressed. Yes and No also
 * set DialogResult, while Cancel only sets Result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using MockupDesigner.AppItems.Documents;

namespace MockupDesigner
{
	public partial class CloseWindow : Window
	{
		public CloseWindow()
		{
			InitializeComponent();
		}

		public IList<Document> Documents
		{
			// Returns null when the source is not an IList<Document>.
			get { return DocumentsLB.ItemsSource as IList<Document>; }
			set
			{
				// Items must be empty before ItemsSource is assigned, or WPF throws.
				DocumentsLB.Items.Clear();
				DocumentsLB.ItemsSource = value;
			}
		}

		public MessageBoxResult Result { get; private set; }

		private void Yes_Click(object sender, RoutedEventArgs e)
		{
			Result = MessageBoxResult.Yes;
			DialogResult = true;
		}

		private void No_Click(object sender, RoutedEventArgs e)
		{
			Result = MessageBoxResult.No;
			DialogResult = false;
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			Result = MessageBoxResult.Cancel;
		}
	}
}

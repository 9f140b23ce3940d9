/*
 * Editor control with text boxes for a web page's title and address. Title and Address pass
 * straight through to those boxes, and the buttons send OK and Cancel to the WebPageEditor that
 * created the control.
 */
using System.Windows;
using System.Windows.Controls;
using MockupDesigner.Editors.ValidableEditors;

namespace MockupDesigner.Editors.Controls
{
	/// <summary>
	/// Interaction logic for WebPageEditorControl.xaml
	/// </summary>
	public partial class WebPageEditorControl : UserControl
	{
        WebPageEditor editor;

        public WebPageEditorControl(WebPageEditor editor)
		{
			this.InitializeComponent();
            this.editor = editor;
		}

        public string Title
        {
            get
            {
                return TitleTB.Text;
            }

            set
            {
                TitleTB.Text = value;
            }
        }

        public string Address
        {
            get
            {
                return AddressTB.Text;
            }

            set
            {
                AddressTB.Text = value;
            }
        }

        private void OkBT_Click(object sender, RoutedEventArgs e)
        {
            editor.Validate();         
        }

        private void CancelBT_Click(object sender, RoutedEventArgs e)
        {
            editor.Cancel();
        }
	}
}

// Stand-in for the WPF Toolkit's DataGrid (the WPFToolkit package is not served by NuGet here):
// it hands all the work on to the framework's own System.Windows.Controls.DataGrid.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class DataGrid : System.Windows.Controls.DataGrid
    {
    }
}

using System.Windows;

namespace MockupDesigner
{
    /// <summary>
    /// The program: App.xaml holds the looks of the items and starts MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}

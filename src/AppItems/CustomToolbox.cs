using System.Collections.ObjectModel;

namespace MockupDesigner.AppItems
{
    /// <summary>
    /// A toolbox of the user's own, kept in the config file.
    /// </summary>
    public class CustomToolbox
    {
        public CustomToolbox()
        {
            Items = new ObservableCollection<ToolboxItem>();
        }

        public string ToolboxName { get; set; }

        public bool IsHidden { get; set; }

        public bool IsExpanded { get; set; }

        public ObservableCollection<ToolboxItem> Items { get; private set; }

        /// <summary>
        /// A list box shows the toolbox by its name.
        /// </summary>
        public override string ToString()
        {
            return ToolboxName;
        }
    }
}

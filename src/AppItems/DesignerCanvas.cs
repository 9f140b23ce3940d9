using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using MockupDesigner.AppItems.Commands.EditCommands;

namespace MockupDesigner.AppItems
{
    /// <summary>
    /// A page: it holds the DesignerItems, takes the drop of a ToolboxItem and keeps the
    /// selection.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        public DesignerCanvas()
        {
            this.SelectionService = new SelectionService(this);
            this.AllowDrop = true;
            // A background makes the empty canvas take clicks and drops.
            this.Background = Brushes.White;
        }

        public SelectionService SelectionService { get; private set; }

        /// <summary>
        /// Renumbers the children's ZIndex 0..n-1, keeping their order; children of the same
        /// ZIndex keep the order in which they stand in Children.
        /// </summary>
        public void UpdateZIndex()
        {
            var ordered = Children.OfType<UIElement>().OrderBy(element => Panel.GetZIndex(element)).ToList();
            for (int i = 0; i < ordered.Count; i++)
            {
                Panel.SetZIndex(ordered[i], i);
            }
        }

        /// <summary>
        /// A ToolboxItem dropped here adds a copy of its item at the drop point, as one undoable
        /// paste.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            ToolboxItem toolboxItem = e.Data.GetData(typeof(ToolboxItem)) as ToolboxItem;
            if (toolboxItem == null)
            {
                return;
            }
            DesignerItem designerItem = new DesignerItem { Content = XamlReader.Parse(XamlWriter.Save(toolboxItem.Content)) };
            Point position = e.GetPosition(this);
            Canvas.SetLeft(designerItem, position.X);
            Canvas.SetTop(designerItem, position.Y);
            MainWindow.CommandProcessor.ExecuteCommand(new PasteCommand(), this, designerItem);
            e.Handled = true;
        }

        /// <summary>
        /// Items take their own clicks, so a click that reaches the canvas is on empty space.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            SelectionService.ClearSelection();
        }
    }
}

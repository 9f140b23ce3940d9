using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MockupDesigner.AppItems
{
    /// <summary>
    /// A toolbox tile: it shows its item scaled into its Width and Height, and a drag from it
    /// drops a copy of the item on a page.
    /// </summary>
    public class ToolboxItem : ContentControl
    {
        private Point? dragStart;

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            dragStart = e.GetPosition(this);
            e.Handled = true;
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                dragStart = null;
            }
            else if (dragStart != null && (e.GetPosition(this) - dragStart.Value).Length > SystemParameters.MinimumHorizontalDragDistance)
            {
                dragStart = null;
                DragDrop.DoDragDrop(this, this, DragDropEffects.Copy);
            }
        }
    }
}

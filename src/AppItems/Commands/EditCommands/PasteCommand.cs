using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace MockupDesigner.AppItems.Commands.EditCommands
{
    /// <summary>
    /// Adds the copied items to the page, with new IDs, a little offset, and selected. A drop
    /// hands the items to add in the parameters instead.
    /// </summary>
    public class PasteCommand : ICommand
    {
        private const double OFFSET = 10;

        private DesignerCanvas designerCanvas;
        private List<DesignerItem> pastedItems;

        public CommandType CommandType
        {
            get { return CommandType.Undoable; }
        }

        public void Execute(object target, params object[] parameters)
        {
            if (!(target is DesignerCanvas))
                throw new InvalidCastException("The target must be a DesignerCanvas");

            this.designerCanvas = (DesignerCanvas)target;
            if (parameters != null && parameters.Length > 0)
            {
                pastedItems = parameters.OfType<DesignerItem>().ToList();
            }
            Redo();
        }

        public void Redo()
        {
            // The clipboard is read on the first run only.
            if (pastedItems == null)
            {
                pastedItems = ReadClipboard();
            }
            designerCanvas.SelectionService.ClearSelection();
            foreach (DesignerItem item in pastedItems)
            {
                // Each new item goes over those on the page.
                Panel.SetZIndex(item, designerCanvas.Children.Count);
                designerCanvas.Children.Add(item);
            }
            designerCanvas.UpdateZIndex();
            foreach (DesignerItem item in pastedItems)
            {
                designerCanvas.SelectionService.AddToSelection(item);
            }
        }

        public void Undo()
        {
            designerCanvas.SelectionService.ClearSelection();
            foreach (DesignerItem item in pastedItems)
            {
                designerCanvas.Children.Remove(item);
            }
            designerCanvas.UpdateZIndex();
        }

        private static List<DesignerItem> ReadClipboard()
        {
            List<DesignerItem> items = ((string[])Clipboard.GetData(CopyCommand.CLIPBOARD_FORMAT)).Select(xaml => (DesignerItem)XamlReader.Parse(xaml)).ToList();
            Dictionary<Guid, Guid> newIDs = items.ToDictionary(item => item.ID, item => Guid.NewGuid());
            foreach (DesignerItem item in items)
            {
                item.ID = newIDs[item.ID];
                // A parent that was not copied leaves the item at the top level.
                item.ParentID = newIDs.ContainsKey(item.ParentID) ? newIDs[item.ParentID] : Guid.Empty;
                Canvas.SetLeft(item, Canvas.GetLeft(item) + OFFSET);
                Canvas.SetTop(item, Canvas.GetTop(item) + OFFSET);
            }
            return items;
        }
    }
}

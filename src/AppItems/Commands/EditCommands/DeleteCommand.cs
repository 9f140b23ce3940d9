using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MockupDesigner.AppItems.Commands.EditCommands
{
    /// <summary>
    /// Removes the selected items; the selection holds the members of a selected group too.
    /// </summary>
    public class DeleteCommand : ICommand
    {
        private DesignerCanvas designerCanvas;

        /// <summary>
        /// The deleted items by the index they had in Children, so that Undo puts them back in
        /// their places.
        /// </summary>
        private SortedDictionary<int, UIElement> deletedItems;

        public CommandType CommandType
        {
            get { return CommandType.Undoable; }
        }

        public void Execute(object target, params object[] parameters)
        {
            if (!(target is DesignerCanvas))
                throw new InvalidCastException("The target must be a DesignerCanvas");

            this.designerCanvas = (DesignerCanvas)target;
            Redo();
        }

        public void Redo()
        {
            // The items are taken from the selection on the first run only.
            if (deletedItems == null)
            {
                deletedItems = new SortedDictionary<int, UIElement>(designerCanvas.SelectionService.CurrentSelection.OfType<UIElement>().ToDictionary(item => designerCanvas.Children.IndexOf(item)));
            }
            designerCanvas.SelectionService.ClearSelection();
            foreach (UIElement item in deletedItems.Values)
            {
                designerCanvas.Children.Remove(item);
            }
            designerCanvas.UpdateZIndex();
        }

        public void Undo()
        {
            // In the order of the indexes, each insert finds the lower ones back in place.
            foreach (KeyValuePair<int, UIElement> item in deletedItems)
            {
                designerCanvas.Children.Insert(item.Key, item.Value);
            }
            designerCanvas.UpdateZIndex();
        }
    }
}

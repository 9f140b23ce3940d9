using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MockupDesigner.AppItems.Commands.ArrangeCommands
{
    /// <summary>
    /// Groups the selected top-level items under a new group item that covers them. With Group
    /// and Items given, as UngroupCommand.Undo does, it puts that group back.
    /// </summary>
    public class GroupCommand : ICommand
    {
        private DesignerCanvas designerCanvas;

        public DesignerItem Group { get; set; }

        public IList<DesignerItem> Items { get; set; }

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
            // The group is made on the first run only; later redos put back the same one.
            if (Group == null)
            {
                Items = designerCanvas.SelectionService.CurrentSelection.OfType<DesignerItem>().Where(item => item.ParentID == Guid.Empty).ToList();
                Rect bounds = Rect.Empty;
                foreach (DesignerItem item in Items)
                {
                    bounds.Union(new Rect(Canvas.GetLeft(item), Canvas.GetTop(item), item.ActualWidth, item.ActualHeight));
                }
                Group = new DesignerItem { IsGroup = true, Width = bounds.Width, Height = bounds.Height };
                Canvas.SetLeft(Group, bounds.Left);
                Canvas.SetTop(Group, bounds.Top);
            }
            foreach (DesignerItem item in Items)
            {
                item.ParentID = Group.ID;
            }
            // The group goes over its members.
            Panel.SetZIndex(Group, designerCanvas.Children.Count);
            designerCanvas.Children.Add(Group);
            designerCanvas.UpdateZIndex();
            designerCanvas.SelectionService.SelectItem(Group);
        }

        public void Undo()
        {
            foreach (DesignerItem item in Items)
            {
                item.ParentID = Guid.Empty;
            }
            designerCanvas.SelectionService.RemoveFromSelection(Group);
            designerCanvas.Children.Remove(Group);
            designerCanvas.UpdateZIndex();
        }
    }
}

/*
 * Dissolves the selected top-level groups on a DesignerCanvas as an undoable step. Execute binds
 * the canvas and calls Redo, which records each group and its children in Groups, clears the
 * children's ParentID, and takes the group element off the selection and the canvas. Undo rebuilds
 * the groups through one GroupCommand per record, so Execute must run before Undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace MockupDesigner.AppItems.Commands.ArrangeCommands
{
    /// <summary>
    /// Défait une action de groupement.
    /// </summary>
    public class UngroupCommand : ICommand
    {
        private DesignerCanvas designerCanvas;

        /// <summary>
        /// A null child list means the children are still to be read from the selection on the next
        /// Redo.
        /// </summary>
        internal IDictionary<DesignerItem, IList<DesignerItem>> Groups { get; set; }

        private IList<GroupCommand> groupCommands = new List<GroupCommand>();

        public CommandType CommandType
        {
            get { return CommandType.Undoable; }
        }

        public UngroupCommand()
        {
            Groups = new Dictionary<DesignerItem, IList<DesignerItem>>();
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
            // The selection is scanned only on the first run, and only groups that are not
            // themselves nested (ParentID empty) are kept; later Redos replay the recorded set.
            if (Groups.Count == 0)
            {
                foreach (DesignerItem designerItem in designerCanvas.SelectionService.CurrentSelection.OfType<DesignerItem>())
                {
                    if (designerItem.IsGroup && designerItem.ParentID == Guid.Empty)
                    {
                        Groups.Add(designerItem, null);
                    }
                }
            }
            for (int i = 0; i < Groups.Count; i++)
            {
                DesignerItem currentGroup = Groups.Keys.ElementAt(i);
                IList<DesignerItem> currentChildren;
                if (Groups[currentGroup] == null)
                {
                    // Children are looked for among the selected items only, so a group's members
                    // must be selected along with it. The copy stored here lets a later Redo work
                    // whatever is selected at that time.
                    currentChildren = designerCanvas.SelectionService.CurrentSelection.OfType<DesignerItem>().Where(child => child.ParentID == currentGroup.ID).ToList();
                    Groups[currentGroup] = new List<DesignerItem>(currentChildren);
                }
                else
                {
                    currentChildren = new List<DesignerItem>(Groups[currentGroup]);
                }
                foreach (DesignerItem child in currentChildren)
                {
                    child.ParentID = Guid.Empty;
                }

                designerCanvas.SelectionService.RemoveFromSelection(currentGroup);
                designerCanvas.Children.Remove(currentGroup);

                // Force zindex update after adding/removing a UIElement
                designerCanvas.UpdateZIndex();
            }
        }

        public void Undo()
        {
            // The GroupCommands are built once from the recorded groups and reused by each later
            // Undo.
            if (groupCommands.Count == 0)
            {
                GroupCommand command;
                foreach (DesignerItem group in Groups.Keys)
                {
                    command = new GroupCommand() { Group = group };
                    command.Items = Groups[group];
                    groupCommands.Add(command);
                }
            }
            foreach (GroupCommand command in groupCommands)
            {
                command.Execute(designerCanvas, null);
            }
        }
    }
}

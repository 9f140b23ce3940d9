/*
 * Records one drag of the selection so it can be undone. Execute gets the pre-drag positions and
 * reads the positions the items already stand at as the post-drag ones. Redo and Undo then set
 * each item's canvas Left and Top from one map or the other. Execute must run first, because Redo
 * and Undo need both maps filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MockupDesigner.AppItems.Commands.ArrangeCommands
{
    /// <summary>
    /// One drag of the selection. The items stand at their new places already; the parameter
    /// holds the places they had before the drag.
    /// </summary>
    public class MoveCommand : ICommand
    {
        private Dictionary<DesignerItem, Point> oldPositions;
        private Dictionary<DesignerItem, Point> newPositions;

        public CommandType CommandType
        {
            get { return CommandType.Undoable; }
        }

        public void Execute(object target, params object[] parameters)
        {
            if (!(target is DesignerCanvas))
                throw new InvalidCastException("The target must be a DesignerCanvas");

            oldPositions = (Dictionary<DesignerItem, Point>)parameters[0];
            // The drag has already moved the items, so reading Left and Top here gives the end
            // positions: an item dragged from (10, 20) by (5, 0) is stored at (15, 20).
            newPositions = oldPositions.Keys.ToDictionary(item => item, item => new Point(Canvas.GetLeft(item), Canvas.GetTop(item)));
            Redo();
        }

        public void Redo()
        {
            SetPositions(newPositions);
        }

        public void Undo()
        {
            SetPositions(oldPositions);
        }

        private static void SetPositions(Dictionary<DesignerItem, Point> positions)
        {
            foreach (KeyValuePair<DesignerItem, Point> position in positions)
            {
                Canvas.SetLeft(position.Key, position.Value.X);
                Canvas.SetTop(position.Key, position.Value.Y);
            }
        }
    }
}

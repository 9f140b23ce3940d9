/*
 * Moves the selected elements of a DesignerCanvas one z-index step forward or backward as an
 * undoable command. Execute validates the target and direction and then calls Redo. On its first
 * run, Redo sorts the selection by z-index and records the child count, and later runs reuse both.
 * Each step swaps the moved element with one element already at the target index, and every
 * element touched is recorded with its first index, so Undo can restore them all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MockupDesigner.AppItems.Commands.ArrangeCommands
{
    public class BackwardForwardCommand : ICommand
    {
        /// <summary>
        /// The selection in processing order: top-most first for Forward, bottom-most first for
        /// Backward. It is filled on the first Redo and reused by later ones.
        /// </summary>
        List<UIElement> ordered = new List<UIElement>();
        /// <summary>
        /// Maps each element whose z-index this command changed to the index it had before the
        /// first change, so repeated Redo calls never overwrite the original.
        /// </summary>
        Dictionary<UIElement, int> elementsChanged = new Dictionary<UIElement, int>();
        private DesignerCanvas designerCanvas;
        private MovementType movementType;
        /// <summary>
        /// Canvas child count taken on the first Redo, so the upper bound for Forward moves stays
        /// fixed across redos.
        /// </summary>
        int count;
        #region ICommand Members

        public CommandType CommandType
        {
            get { return CommandType.Undoable; }
        }

        public void Execute(object target, params object[] parameters)
        {
            if (!(target is DesignerCanvas))
            {
                throw new InvalidCastException("The target must be a DesignerCanvas");
            }

            designerCanvas = (DesignerCanvas)target;
            // The direction may arrive as its name, for example "Forward", which EnumConverter
            // parses, or as the enum value itself.
            if (parameters[0] is string)
            {
                movementType = (MovementType)new EnumConverter(typeof(MovementType)).ConvertFrom(parameters[0]);
            }
            else if (parameters[0] is MovementType)
            {
                movementType = (MovementType)parameters[0];
            }
            else
            {                
                throw new InvalidCastException("The target must be a MovementType");
            }

            Redo();
        }

        public void Redo()
        {
            if (ordered.Count == 0)
            {
                if (movementType == MovementType.Forward)
                {
                    ordered = designerCanvas.SelectionService.CurrentSelection.OrderByDescending(item => Panel.GetZIndex(item as UIElement)).Select(item => item as UIElement).ToList();
                }
                else
                {
                    ordered = designerCanvas.SelectionService.CurrentSelection.OrderBy(item => Panel.GetZIndex(item as UIElement)).Select(item => item as UIElement).ToList();
                }
                count = designerCanvas.Children.Count;
            }            
            for (int i = 0; i < ordered.Count; i++)
            {
                int oldIndex = Panel.GetZIndex(ordered[i]);
                int newIndex = 0;
                if (movementType == MovementType.Forward)
                {
                    // The i-th top-most selected element is capped at count-1-i, so the selection
                    // stacks below the top without overlapping. With 5 children, a selected
                    // element at z 2 goes to min(4, 3) = 3, while one already at z 4 with i = 0
                    // stays at min(4, 5) = 4.
                    newIndex = Math.Min(count - 1 - i, oldIndex + 1);
                }
                else
                {
                    // The mirror of Forward: the i-th bottom-most selected element never drops
                    // below index i. For example, z 3 with i = 0 goes to max(0, 2) = 2.
                    newIndex = Math.Max(i, oldIndex - 1);
                }
                if (oldIndex != newIndex)
                {
                    // Each moved element keeps the index it had before its first move.
                    if (!elementsChanged.ContainsKey(ordered[i]))
                        elementsChanged.Add(ordered[i], oldIndex);
                    Panel.SetZIndex(ordered[i], newIndex);
                    // Built for each move, so that it looks for this move's newIndex.
                    IEnumerable<UIElement> elementsAtNewIndex = designerCanvas.Children.OfType<UIElement>().Where(item => Panel.GetZIndex(item) == newIndex);
                    // Only the first other element found at the new index takes the old index,
                    // which makes the move a swap of two z-indexes.
                    foreach (UIElement element in elementsAtNewIndex)
                    {
                        if (element != ordered[i])
                        {
                            // A displaced element keeps the index recorded first.
                            if (!elementsChanged.ContainsKey(element))
                            { elementsChanged.Add(element, Panel.GetZIndex(element)); }
                            Panel.SetZIndex(element, oldIndex);
                            break;
                        }
                    }
                }
            }
        }

        public void Undo()
        {
            // Every element touched by any Redo goes back to the index recorded before its first
            // change.
            foreach (UIElement element in elementsChanged.Keys)
            {
                Panel.SetZIndex(element, elementsChanged[element]);
            }
        }
        #endregion
    }
}

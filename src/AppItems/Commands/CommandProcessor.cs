/*
 * Keeps the undo and redo history of commands in one list holding at most 20 entries. currentIndex
 * counts how many of the newest entries have been undone, so the next undo is at
 * Count-currentIndex-1 and the next redo at Count-currentIndex. ExecuteCommand runs a command and
 * then files it by its CommandType: Irreversible wipes the history, Undoable is appended after any
 * undone entries are dropped, and NonDisturbing is not recorded. The IsExecuting, IsCanceling and
 * IsRedoing flags are raised only while the matching operation runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using MockupDesigner.AppItems.Documents;
using MockupDesigner.Items;

namespace MockupDesigner.AppItems.Commands
{
    public class CommandProcessor
    {
        private static int capacity = 20;
        private IList<ICommand> stack;
        /// <summary>
        /// Number of commands at the end of the list that are currently undone. Zero means nothing
        /// can be redone.
        /// </summary>
        private int currentIndex;

        public CommandProcessor()
        {
            stack = new List<ICommand>();
        }

        public bool IsCanceling
        {
            get;
            set;
        }

        public bool IsRedoing
        {
            get;
            set;
        }

        public bool IsExecuting
        {
            get;
            set;
        }

        public bool Undo_Enabled
        {
            get
            {
                // True while at least one recorded command is still applied. With 3 commands and
                // currentIndex 3, all are undone and this is false.
                return stack.Count > 0 && currentIndex < stack.Count;
            }
        }

        public bool Redo_Enabled
        {
            get
            {
                return currentIndex > 0;
            }
        }

        public void ExecuteCommand(ICommand command, object target, params object[] parameters)
        {
			IsExecuting = true;
            command.Execute(target, parameters);
            switch (command.CommandType)
            {
                case CommandType.Irreversible:
                    // An irreversible command makes the earlier history meaningless, so both the
                    // list and the undo position are reset.
                    currentIndex = 0;
                    stack.Clear();
                    break;
                case CommandType.Undoable:
                    // At capacity, the oldest entry is dropped before anything else changes.
                    if (stack.Count == capacity)
                    {
                        stack.RemoveAt(0);
                    }
                    // A new command after undos discards the undone entries from the end of the
                    // list. For example, with 5 entries and currentIndex 2, the last two are
                    // removed and the redo chain is lost.
                    if (currentIndex > 0)
                    {
                        for (int i = 0; i < currentIndex; i++)
                        {
                            if (stack.Count > 0)
                            {
                                stack.RemoveAt(stack.Count - 1);
                            }
                        }
                        currentIndex = 0;
                    }
                    stack.Add(command);
                    // Commands targeting a canvas, or an item on one (recorded only there), mark the
                    // document unsaved. The canvas's visual parent must carry the Document as its
                    // DataContext.
                    DesignerCanvas canvas = target is ItemBase ? ((DesignerItem)((ItemBase)target).Parent).Parent as DesignerCanvas : target as DesignerCanvas;
                    if (canvas != null)
                    {
                        ((Document)((System.Windows.FrameworkElement)VisualTreeHelper.GetParent(canvas)).DataContext).IsSaved = false;
                    }
                    break;
                default:
                    break;
            }         
			IsExecuting = false;
        }

        public void Undo()
        {
            if (stack.Count == 0)
            {
                return;
            }
            IsCanceling = true;
            // With 3 entries and currentIndex 0, this takes entry 2 and leaves currentIndex at 1,
            // so the next undo takes entry 1.
            ICommand command = stack[stack.Count - currentIndex - 1];
            currentIndex++;
            if (currentIndex > stack.Count)
            {
                currentIndex = stack.Count;
            }
            command.Undo();
            IsCanceling = false;
        }

        public void Redo()
        {
            if (currentIndex == 0)
            {
                return;
            }
            IsRedoing = true;
            // With 3 entries and currentIndex 1, this takes entry 2, the most recently undone one,
            // and brings currentIndex back to 0.
            ICommand command = stack[stack.Count - currentIndex];
            if (currentIndex > 0)
            {
                currentIndex--;
            }
            command.Redo();
            IsRedoing = false;
        }
    }
}

/*
 * Cuts the canvas selection as one undoable command by running a copy and then a delete on the
 * same canvas. Both inner commands are called directly, so only this command enters the history.
 * Undo reverses only the delete and leaves the copied content as it is.
 */
using System;

namespace MockupDesigner.AppItems.Commands.EditCommands
{
    public class CutCommand : ICommand
    {
        DeleteCommand deleteCommand = new DeleteCommand();
        CopyCommand copyCommand = new CopyCommand();
        private DesignerCanvas designerCanvas;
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
            this.designerCanvas = (DesignerCanvas)target;
            Redo();
        }

        public void Redo()
        {
            // Copy must run before delete so that it still sees the selection. Redo repeats both
            // steps, with null parameters.
            copyCommand.Execute(this.designerCanvas, null);
            deleteCommand.Execute(this.designerCanvas, null);
        }

        public void Undo()
        {
            deleteCommand.Undo();
        }
        #endregion
    }
}

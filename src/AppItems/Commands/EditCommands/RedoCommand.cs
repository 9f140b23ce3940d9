/*
 * Forwards a redo request to the CommandProcessor given as target. Its own Redo and Undo do
 * nothing, so replaying this command has no effect.
 */
using System;

namespace MockupDesigner.AppItems.Commands.EditCommands
{
    public class RedoCommand : ICommand
    {
        public CommandType CommandType
        {
            get { return CommandType.NonDisturbing; }
        }
        public void Execute(object target, params object[] parameters)
        {
            if (!(target is CommandProcessor))
                throw new InvalidCastException("The target must be a CommandProcessor");

            CommandProcessor cp = (CommandProcessor)target;
            cp.Redo();
        }

        public void Redo() { }

        public void Undo() { }
    }
}

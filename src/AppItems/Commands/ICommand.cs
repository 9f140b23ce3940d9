/*
 * CommandType tells CommandProcessor how to file a command: Undoable is recorded, Irreversible
 * clears the history, and NonDisturbing is skipped.
 */
namespace MockupDesigner.AppItems.Commands
{    
    public enum CommandType
    {
        Undoable,
        Irreversible,
        NonDisturbing
    }

    public interface ICommand
    {
        CommandType CommandType { get; }
        void Execute(object target, params object[] parameters);
        void Undo();
        void Redo();
    }
}

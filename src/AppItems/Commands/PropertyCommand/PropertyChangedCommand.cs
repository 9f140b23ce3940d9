/*
 * Sets one named property on an item by reflection and can switch it between a new and an old
 * value. Execute takes parameters in the order property name, new value, old value, stores them,
 * and applies the new value through Redo. For example, ("Text", "OK", "Cancel") sets Text to "OK",
 * and Undo sets it back to "Cancel".
 */
using System;
using MockupDesigner.Items;

namespace MockupDesigner.AppItems.Commands.PropertyCommand
{
    public class PropertyChangedCommand : ICommand
    {
        private ItemBase item;
        private string property;
        private object oldValue;
        private object newValue;

        #region ICommand Members

        public CommandType CommandType
        {
            get { return CommandType.Undoable; }
        }

        public void Execute(object target, params object[] parameters)
        {
            if (!(target is ItemBase))
            {
                throw new InvalidCastException("The target must be a ItemBase");
            }

            item = (ItemBase)target;
            if (!(parameters[0] is string))
            {
                throw new InvalidCastException("The target must be a string");
            }
            property = (string)parameters[0];
            newValue = parameters[1];
            oldValue = parameters[2];
            Redo();
        }

        public void Redo()
        {
			// The property is looked up on the item's runtime type, so properties declared on
			// subclasses of ItemBase are found too.
			item.GetType().GetProperty(property).SetValue(item, newValue, null);
        }

        public void Undo()
        {
			item.GetType().GetProperty(property).SetValue(item, oldValue, null);
        }
        #endregion

    }
}

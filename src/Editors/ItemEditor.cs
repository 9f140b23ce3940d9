using System;
using System.Windows;
using MockupDesigner.Items;

namespace MockupDesigner.Editors
{
    /// <summary>
    /// Base of every item editor. Element is the control that the host shows over the item, and
    /// EditingEnded tells the host to take it away.
    /// </summary>
    public abstract class ItemEditor
    {
        public FrameworkElement Element { get; protected set; }

        public ItemBase ItemToEdit { get; private set; }

        public event EventHandler EditingEnded;

        public virtual void SetItem(ItemBase itemToEdit)
        {
            this.ItemToEdit = itemToEdit;
        }

        protected void EndEditing()
        {
            if (EditingEnded != null)
            {
                EditingEnded(this, EventArgs.Empty);
            }
        }
    }
}

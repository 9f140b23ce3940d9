/*
 * Hides the inherited Width and Height with setters that skip an equal value. While autochanging
 * is set they write the size directly; otherwise they record the change as an undoable command
 * around the write.
 */
namespace MockupDesigner.Items
{
    /// <summary>
    /// An item whose Width and Height changes are recorded, unless the item makes them itself
    /// (autochanging).
    /// </summary>
    public abstract class ResizableItem : ItemBase
    {
        /// <summary>
        /// Hiding with new is not overriding, so a write through a FrameworkElement reference
        /// reaches base.Width directly and is not recorded.
        /// </summary>
        public new double Width
        {
            get { return base.Width; }
            set
            {
                if (Width == value)
                    return;

                // A subclass sets autochanging around sizes it derives from its own properties, as
                // TreeViewItem does, so only the property that caused them is recorded.
                if (autochanging)
                    base.Width = value;
                else
                {
                    OnPropertyChanging("Width", Width, value);
                    base.Width = value;
                    OnPropertyChanged("Width");
                }
            }
        }

        public new double Height
        {
            get { return base.Height; }
            set
            {
                if (Height == value)
                    return;

                if (autochanging)
                    base.Height = value;
                else
                {
                    OnPropertyChanging("Height", Height, value);
                    base.Height = value;
                    OnPropertyChanged("Height");
                }
            }
        }
    }
}

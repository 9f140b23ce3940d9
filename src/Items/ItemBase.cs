using System.Windows;
using System.Windows.Controls;
using MockupDesigner.AppItems;
using MockupDesigner.AppItems.Commands;
using MockupDesigner.AppItems.Commands.PropertyCommand;

namespace MockupDesigner.Items
{
    /// <summary>
    /// Base of every mockup control. A user's change of a property is announced by
    /// OnPropertyChanging and OnPropertyChanged, and becomes one undoable PropertyChangedCommand.
    /// </summary>
    public abstract class ItemBase : ContentControl
    {
        /// <summary>
        /// True while the item changes its own properties, so that those changes are not taken
        /// for the user's.
        /// </summary>
        protected bool autochanging;

        private object oldValue;
        private object newValue;

        protected void OnPropertyChanging(string name, object oldValue, object newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>
        /// Records the change announced by OnPropertyChanging. The value is set already, so the
        /// command's own set meets the setter's equal value and does nothing more.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            CommandProcessor processor = MainWindow.CommandProcessor;
            // Undo, redo and running commands are not recorded, nor items that are not on a page
            // (constructors, XAML loading, toolbox tiles).
            if (processor.IsCanceling || processor.IsRedoing || processor.IsExecuting || !(Parent is DesignerItem))
            {
                return;
            }
            processor.ExecuteCommand(new PropertyChangedCommand(), this, name, newValue, oldValue);
        }

        /// <summary>
        /// The size the item wants after its content changed; by default its present size.
        /// </summary>
        public virtual Size GetPreferredSize()
        {
            return new Size(ActualWidth, ActualHeight);
        }
    }
}

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace MockupDesigner.AppItems.Commands.EditCommands
{
    /// <summary>
    /// Puts the selected items on the clipboard, as the XAML of each, in the program's own
    /// format.
    /// </summary>
    public class CopyCommand : ICommand
    {
        public const string CLIPBOARD_FORMAT = "MockupDesigner.DesignerItems";

        private DesignerCanvas designerCanvas;
        private string[] copiedItems;

        public CommandType CommandType
        {
            get { return CommandType.NonDisturbing; }
        }

        public void Execute(object target, params object[] parameters)
        {
            if (!(target is DesignerCanvas))
                throw new InvalidCastException("The target must be a DesignerCanvas");

            this.designerCanvas = (DesignerCanvas)target;
            Redo();
        }

        public void Redo()
        {
            // The items are taken on the first run only, lowest ZIndex first, so that a paste
            // keeps their order.
            if (copiedItems == null)
            {
                copiedItems = designerCanvas.SelectionService.CurrentSelection.OfType<DesignerItem>().OrderBy(item => Panel.GetZIndex(item)).Select(item => XamlWriter.Save(item)).ToArray();
            }
            Clipboard.SetData(CLIPBOARD_FORMAT, copiedItems);
        }

        /// <summary>
        /// Empty because a NonDisturbing command leaves nothing to undo.
        /// </summary>
        public void Undo() { }
    }
}

/*
 * Edits a DataGridItem in a 400 by 300 editor control. SetItem copies the item's cells and header
 * flag into the control, and Validate first ends the editing, then copies both back through the
 * item's recording setters.
 */
using MockupDesigner.Editors.Controls;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.ValidableEditors
{
    public class DataGridEditor : ValidableEditor
    {
        private DataGridEditorControl element;
        private DataGridItem dataGrid;

        public override void SetItem(ItemBase itemToEdit)
        {
            this.Element = new DataGridEditorControl(this) { Width = 400, Height = 300 };
            base.SetItem(itemToEdit);
            // The cast gives null for any item that is not a DataGridItem, so SetItem expects one;
            // Validate relies on both fields set here, so it must come after SetItem.
            dataGrid = ItemToEdit as DataGridItem;
            element = Element as DataGridEditorControl;

            element.Items = dataGrid.Items;
            element.FirstLineAsHeaders = dataGrid.FirstLineAsHeaders;
        }

        public override void Validate()
        {
            base.Validate();

            dataGrid.Items = element.Items;
            dataGrid.FirstLineAsHeaders = element.FirstLineAsHeaders;
        }
    }
}

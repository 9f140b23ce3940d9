/*
 * Attribute that marks an item class, such as DataGridItem, to be edited with DataGridEditor.
 */
namespace MockupDesigner.Editors.ValidableEditors
{
    public class DataGridEditorAttribute : ItemEditorAttribute
    {
        public DataGridEditorAttribute()
            : base(typeof(DataGridEditor))
        {
        }
    }
}

/*
 * Marks an item type as edited by a ComboBoxEditor, which CreateEditor builds.
 */
namespace MockupDesigner.Editors.TextEditors
{
    public class ComboBoxEditorAttribute : ItemEditorAttribute
    {
        public ComboBoxEditorAttribute()
            : base(typeof(ComboBoxEditor))
        {
        }
    }
}

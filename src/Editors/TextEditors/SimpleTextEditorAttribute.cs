/*
 * Marks an item type as edited by a SimpleTextEditor, which CreateEditor builds.
 */
namespace MockupDesigner.Editors.TextEditors
{
    public class SimpleTextEditorAttribute : ItemEditorAttribute
    {
        public SimpleTextEditorAttribute()
            : base(typeof(SimpleTextEditor))
        {
        }
    }
}

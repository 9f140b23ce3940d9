/*
 * Marks an item type as edited by a TabControlEditor, which CreateEditor builds.
 */
namespace MockupDesigner.Editors.TextEditors
{
    public class TabControlEditorAttribute : ItemEditorAttribute
    {
        public TabControlEditorAttribute()
            : base(typeof(TabControlEditor))
        {
        }
    }
}

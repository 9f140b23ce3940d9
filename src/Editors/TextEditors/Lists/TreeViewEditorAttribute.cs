/*
 * Marks an item type as edited by a TreeViewEditor, which CreateEditor builds.
 */
namespace MockupDesigner.Editors.TextEditors.Lists
{
    public class TreeViewEditorAttribute : ItemEditorAttribute
    {
        public TreeViewEditorAttribute()
            : base(typeof(TreeViewEditor))
        {
        }
    }
}

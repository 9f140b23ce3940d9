/*
 * Marks an item type as edited by a MenuEditor, which CreateEditor builds.
 */
namespace MockupDesigner.Editors.TextEditors.Lists
{
    public class MenuEditorAttribute : ItemEditorAttribute
    {
        public MenuEditorAttribute()
            : base(typeof(MenuEditor))
        {
        }
    }
}

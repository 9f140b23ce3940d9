/*
 * Attribute that marks an item class, such as WebPageItem, to be edited with WebPageEditor.
 */
namespace MockupDesigner.Editors.ValidableEditors
{
    public class WebPageEditorAttribute : ItemEditorAttribute
    {
        public WebPageEditorAttribute()
            : base(typeof(WebPageEditor))
        {
        }
    }
}

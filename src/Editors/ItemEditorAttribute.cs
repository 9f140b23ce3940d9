using System;

namespace MockupDesigner.Editors
{
    /// <summary>
    /// Names the editor of an item type; the host reads it from the item's type and creates that
    /// editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public abstract class ItemEditorAttribute : Attribute
    {
        private Type editorType;

        protected ItemEditorAttribute(Type editorType)
        {
            this.editorType = editorType;
        }

        public ItemEditor CreateEditor()
        {
            return (ItemEditor)Activator.CreateInstance(editorType);
        }
    }
}

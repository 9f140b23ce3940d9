namespace MockupDesigner.Editors.ValidableEditors
{
    /// <summary>
    /// An editor with OK and Cancel: Validate ends the editing and subclasses then copy the
    /// fields to the item, Cancel ends it with no change.
    /// </summary>
    public abstract class ValidableEditor : ItemEditor
    {
        public virtual void Validate()
        {
            EndEditing();
        }

        public void Cancel()
        {
            EndEditing();
        }
    }
}

/*
 * Edits a WebPageItem through a WebPageEditorControl. SetItem creates the control and copies the
 * item's Title and Address into it, and Validate copies the edited values back after the base
 * validation.
 */
using MockupDesigner.Editors.Controls;
using MockupDesigner.Items;

namespace MockupDesigner.Editors.ValidableEditors
{
    public class WebPageEditor : ValidableEditor
    {
        private WebPageEditorControl element;
        private WebPageItem webPage;

        public override void SetItem(MockupDesigner.Items.ItemBase itemToEdit)
        {
            // The control is created with this editor, so its OK and Cancel buttons can call
            // Validate and Cancel here.
            this.Element = new WebPageEditorControl(this);
            base.SetItem(itemToEdit);
            webPage = ItemToEdit as WebPageItem;
            element = Element as WebPageEditorControl;

            element.Title = webPage.Title;
            element.Address = webPage.Address;
        }

        public override void  Validate()
        {
 	         base.Validate();

             // The values are copied from the control that SetItem created, so SetItem must run
             // before Validate.
             webPage.Title = element.Title;
             webPage.Address = element.Address;
        }
    }
}

/*
 * A resizable mockup web page with a title and an address, both strings in the Prop_Content
 * category of the property grid. Each setter skips an equal value and otherwise records an
 * undoable change around the write.
 */
using System.ComponentModel;
using System.Windows;
using MockupDesigner.Editors.ValidableEditors;

namespace MockupDesigner.Items
{
    [WebPageEditor]
    public class WebPageItem : ResizableItem
    {
        /// <summary>
        /// Because the defaults live in the property metadata rather than in a constructor, a new
        /// item has them without any recorded change.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(WebPageItem), new UIPropertyMetadata("Web page"));

        [Category("Prop_Content")]
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // String equality compares by value, so setting the same text again records
                // nothing; null is equal only to null.
                if (Title == value)
                    return;

                // The old value must be read before SetValue, because OnPropertyChanging keeps it
                // for the undo record.
                OnPropertyChanging("Title", Title, value);
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register(
            "Address", typeof(string), typeof(WebPageItem), new UIPropertyMetadata("http://"));

        [Category("Prop_Content")]
        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set
            {
                if (Address == value)
                    return;

                OnPropertyChanging("Address", Address, value);
                SetValue(AddressProperty, value);
                OnPropertyChanged("Address");
            }
        }
    }
}

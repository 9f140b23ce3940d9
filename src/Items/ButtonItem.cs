/*
 * Button item with dependency properties Text and Multiline. Each setter returns early when the
 * value is unchanged. Otherwise it reports the change to OnPropertyChanging with the old and new
 * values, stores the value, then calls OnPropertyChanged. Text carries the SimpleTextEditor
 * attribute.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;
using MockupDesigner.Editors.TextEditors;
using System.ComponentModel;

namespace MockupDesigner.Items
{
    [SimpleTextEditor]
    public class ButtonItem : ResizableItem, ITextItem
    {
        /// <summary>
        /// The default text is an empty string, so Text never starts out null.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(ButtonItem), new UIPropertyMetadata(string.Empty));

        [Category("Prop_Content")]
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                if (Text == value)
                {
                    return;
                }
                // The current value is read before SetValue, so OnPropertyChanging receives the
                // old value along with the new one.
                OnPropertyChanging("Text", Text, value);
                SetValue(TextProperty, value);
                OnPropertyChanged("Text");
            }
        }

        /// <summary>
        /// A new button starts with Multiline false.
        /// </summary>
        public static readonly DependencyProperty MultilineProperty = DependencyProperty.Register(
            "Multiline", typeof(bool), typeof(ButtonItem), new UIPropertyMetadata(false));

        [Category("Prop_Settings")]
        public bool Multiline
        {
            get
            {
                return (bool)GetValue(MultilineProperty);
            }
            set
            {
                if (Multiline == value)
                {
                    return;
                }
                OnPropertyChanging("Multiline", Multiline, value);
                SetValue(MultilineProperty, value);
                OnPropertyChanged("Multiline");
            }
        }
    }
}

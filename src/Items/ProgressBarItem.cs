/*
 * Progress bar item with a Value and an Orientation, both raising the same changing and changed
 * notifications as other items. Changing Orientation also swaps Height and Width so the bar turns
 * with it. The first change saves the size, and the next change puts it back and clears the saved
 * size.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows;

namespace MockupDesigner.Items
{
    public class ProgressBarItem : ResizableItem
    {
        /// <summary>
        /// Registered without metadata, so Value defaults to 0.0 and Orientation to Horizontal.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(ProgressBarItem));

        [Category("Prop_Content")]
        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }
            set
            {
                if (Value == value)
                {
                    return;
                }
                OnPropertyChanging("Value", Value, value);
                SetValue(ValueProperty, value);
                OnPropertyChanged("Value");
            }
        }

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation", typeof(Orientation), typeof(ProgressBarItem));
        
        /// <summary>
        /// The value -10 marks that no size is currently saved.
        /// </summary>
        private const double INIT_VAL = -10;
        private double oldHeight = INIT_VAL;
        private double oldWidth = INIT_VAL;

        public Orientation Orientation
        {
            get
            {
                return (Orientation)GetValue(OrientationProperty);
            }
            set
            {
                if (Orientation == value)
                {
                    return;
                }
                OnPropertyChanging("Orientation", Orientation, value);
                SetValue(OrientationProperty, value);
                // No size saved: this is the first change of a pair. A 200 by 20 bar is saved and
                // becomes 20 by 200.
                if (oldHeight == INIT_VAL)
                {
                    // autochanging is true only while this setter itself changes Height and Width,
                    // and false again afterwards.
                    autochanging = true;
                    oldHeight = this.Height;
                    oldWidth = this.Width;
                    this.Height = oldWidth;
                    this.Width = oldHeight;
                    autochanging = false;
                }
                else
                {
                    // The second change puts the saved size back.
                    autochanging = true;
                    this.Height = oldHeight;
                    this.Width = oldWidth;
                    autochanging = false;
                    // Clearing the saved size makes the next change save and swap again.
                    oldHeight = INIT_VAL;
                    oldWidth = INIT_VAL;

                }
                OnPropertyChanged("Orientation");
            }
        }
    }
}

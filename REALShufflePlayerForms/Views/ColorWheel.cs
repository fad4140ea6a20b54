/*
 * Provides an Image-based color wheel that exposes its chosen color as a bindable property and
 * raises events when a color is picked or the pick is cancelled.
 */
using System;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Views
{
    public class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color newColor)
        {
            NewColor = newColor;
        }

        public Color NewColor { set; private get; }
    }

    public class ColorWheel : Image
    {
        public event EventHandler Cancelled;
        public event EventHandler ColorChanged;
        /// <summary>
        /// Two-way by default, so a bound source is updated whenever the wheel changes the color;
        /// starts as black.
        /// </summary>
        public static readonly BindableProperty SelectedColorProperty =
            BindableProperty.Create(
                propertyName: "SelectedColor",
                returnType: typeof(Color),
                declaringType: typeof(ColorWheel),
                defaultValue: Color.Black,
                defaultBindingMode: BindingMode.TwoWay);

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public virtual void OnCancelled()
        {
            Cancelled?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnColorChanged(Color color)
        {
            // Stored before the event fires, so ColorChanged handlers reading SelectedColor
            // already see the new color.
            SelectedColor = color;
            // The event is declared as a plain EventHandler, so subscribers receive these args
            // typed as EventArgs.
            ColorChanged?.Invoke(this, new ColorChangedEventArgs(color));
        }
    }
}

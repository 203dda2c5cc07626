/*
 * A slider that snaps its value to multiples of Increment. On each ValueChanged it divides the new
 * value by Increment, rounds the result to a whole number and writes back the product.
 */
using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.DDR.Presentation.XF.Controls
{
    public class Slider : global::Xamarin.Forms.Slider, IDisposable
    {
        public static readonly BindableProperty IncrementProperty =
            BindableProperty.Create(nameof(Increment), typeof(int), typeof(Slider), 1, BindingMode.OneWay);

        public int Increment
        {
            get => (int)GetValue(IncrementProperty);
            set => SetValue(IncrementProperty, value);
        }

        public Slider() : base()
        {
            ValueChanged += OnSliderValueChanged;
        }

        void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Math.Round sends halves to the even neighbour. With Increment 5, a value of 12.6
            // gives 2.52, which rounds to 3 and becomes 15. A value of 12.5 gives 2.5, which
            // rounds to 2 and becomes 10.
            double previousValue = Math.Round(e.NewValue / Increment);
            Value = previousValue * Increment;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Detaches the handler added in the constructor; after this the slider stops snapping.
            ValueChanged -= OnSliderValueChanged;
        }
    }
}

using System;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects
{
    /// <summary>
    ///     Keeps the time last chosen on a <see cref="TimePicker"/> in the attached <see cref="SelectedTimeProperty"/>,
    ///     written by the platform effect each time the user picks one.
    /// </summary>
    public class SelectedTimeEffect : BaseEffect<SelectedTimeEffect>
    {
        /// <summary>
        ///     The time last chosen on the picker.
        /// </summary>
        public static readonly BindableProperty SelectedTimeProperty =
            BindableProperty.CreateAttached("SelectedTime", typeof(TimeSpan?), typeof(SelectedTimeEffect), null, BindingMode.OneWayToSource);

        /// <summary>
        ///     Sets the time last chosen on the picker.
        /// </summary>
        public static void SetSelectedTime(BindableObject view, TimeSpan? value) => view.SetValue(SelectedTimeProperty, value);
    }
}

/*
 * Mirrors each change of a TimePicker's Time into the shared SelectedTimeEffect's selected-time
 * value on the same picker; attaching and detaching do nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Effects
{
    internal class SelectedTimeEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
        }

        protected override void OnElementPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (args.PropertyName == TimePicker.TimeProperty.PropertyName)
            {
                // Element is cast directly, so this effect relies on being attached to a
                // TimePicker.
                ZenreNor.Mobile.Core.XF.Presentation.Controls.ControlEffects.SelectedTimeEffect.SetSelectedTime(
                    (TimePicker)Element,
                    ((TimePicker)Element).Time);
            }
        }
    }
}

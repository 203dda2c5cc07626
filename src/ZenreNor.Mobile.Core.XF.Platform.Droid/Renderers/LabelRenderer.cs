/*
 * Makes a custom Label's text selectable according to IsTextSelectionEnabled, applied at attach
 * and whenever that property changes.
 */
using Android.Content;

using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class LabelRenderer : Xamarin.Forms.Platform.Android.LabelRenderer
    {
        public LabelRenderer(Context context)
            : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);

            if(e.NewElement != null)
            {
                UpdateTextIsSelectable();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only this property re-runs the update; other changes go to the base renderer alone.
            if(e.PropertyName == Presentation.Controls.Label.IsTextSelectionEnabledProperty.PropertyName)
            {
                UpdateTextIsSelectable();
            }
        }

        private void UpdateTextIsSelectable()
        {
            // A plain Label, or a null Element, casts to null and falls back to false, so
            // selection is off.
            Control.SetTextIsSelectable((Element as Presentation.Controls.Label)?.IsTextSelectionEnabled ?? false);
        }
    }
}

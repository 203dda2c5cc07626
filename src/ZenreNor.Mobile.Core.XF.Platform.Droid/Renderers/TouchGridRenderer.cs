/*
 * Forwards the raw touch phases of a TouchGrid to the element and paints its ForegroundColor as a
 * foreground drawable over the content. Down, Up and Cancel reach the element only while it is
 * enabled and touch-enabled, and the base result is returned unchanged either way.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;

using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    class TouchGridRenderer : VisualElementRenderer<Presentation.Controls.TouchGrid>
    {
        public TouchGridRenderer(Context context)
            : base(context)
        {
            // A clickable view consumes the Down event, so the Up or Cancel that ends the gesture
            // is delivered too.
            Clickable = true;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Presentation.Controls.TouchGrid> e)
        {
            base.OnElementChanged(e);

            if(e.NewElement != null)
            {
                UpdateForeground();
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if(e.PropertyName == Presentation.Controls.TouchGrid.ForegroundColorProperty.PropertyName)
            {
                UpdateForeground();
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            var result = base.OnTouchEvent(e);

            if (Element == null || !Element.IsEnabled || !Element.IsTouchEnabled)
                return result;

            // ActionMasked drops the pointer index; Move and extra-pointer actions are not
            // forwarded.
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    Element.OnTouchEvent(TouchStates.Down);
                    break;
                case MotionEventActions.Up:
                    Element.OnTouchEvent(TouchStates.Up);
                    break;
                case MotionEventActions.Cancel:
                    Element.OnTouchEvent(TouchStates.Cancel);
                    break;
            }

            return result;
        }

        private void UpdateForeground()
        {
            // Rebuilt with a new ColorDrawable on each change of ForegroundColor.
            Foreground = new ColorDrawable(Element.ForegroundColor.ToAndroid());
        }
    }
}

/*
 * Android page renderer registered for CoreContentPage that shows a bottom-sheet dialog each time
 * the page's ActionSheetItems property changes to a non-null value. OnElementChanged stores the
 * page reference, and OnElementPropertyChanged reads it.
 */
using Android.Content;
using Android.Views;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidContext = Android.Content.Context;

[assembly: ExportRenderer(typeof(CoreContentPage), typeof(ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers.CoreContentPageRenderer))]

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    internal class CoreContentPageRenderer : Xamarin.Forms.Platform.Android.PageRenderer
    {
        private CoreContentPage _coreContentPage;

        public CoreContentPageRenderer(AndroidContext context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _coreContentPage = (CoreContentPage)Element;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // A new dialog is created and shown on each such change; setting the property to null
            // shows nothing.
            if (e.PropertyName == nameof(CoreContentPage.ActionSheetItems))
            {
                if (_coreContentPage.ActionSheetItems != null)
                {
                    new BottomSheetDialog(Context, _coreContentPage.ActionSheetItems).Show();
                }
            }
        }
    }
}

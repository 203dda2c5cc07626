/*
 * Selects all text of a SearchView when its Forms element gains focus; other controls and loss of
 * focus are ignored. The assembly attribute sets the resolution group under which this assembly's
 * effects are exported.
 */
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

[assembly: Xamarin.Forms.ResolutionGroupName("ZenreNorEffects")]

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Effects
{
    internal class SelectAllTextAndroidEffect : PlatformEffect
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

            if (args.PropertyName == Xamarin.Forms.VisualElement.IsFocusedProperty.PropertyName)
            {
                if (Element is Xamarin.Forms.View view && view.IsFocused &&
                    Control is SearchView searchView)
                {
                    // The search field inside the SearchView is found by its platform id name,
                    // which is resolved at run time.
                    var resId = searchView.Resources.GetIdentifier("android:id/search_src_text", null, null);
                    var textView = (EditText)searchView.FindViewById(resId);
                    textView.SelectAll();
                }
            }
        }
    }
}

/*
 * Turns an object-model field that holds an image into a sized Xamarin.Forms Image. FromField
 * reads the field's image value and returns null when that value has no key. Otherwise it builds
 * an Image from an IconStyle and hands the field to FieldBinding, which binds it to the image.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.XF.Presentation.FieldBinders;
using ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Styles;
using ZenreNor.PlatformServices.Shared.Protocol;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Medication.Presentation.XF.Controls.Administration.Utils
{
    public static class IconCreator
    {
        public static Image FromField(IObjectModelField field, IconStyle style = null)
        {
            // Image fields supply OriginalImageValue. Any other field's Value is cast directly, so
            // a non-null Value of another type throws InvalidCastException.
            HiXImageValue imageValue = field is IImageObjectModelField control ? control.OriginalImageValue : (HiXImageValue)field.Value;

            if (imageValue?.Key == null)
            {
                return null;
            }

            // A null style falls back to a default IconStyle, so the caller may omit it.
            style ??= new IconStyle();
            Image image = CreateIcon(style);
            FieldBinding.SetField(image, field);

            return image;
        }

        private static Image CreateIcon(IconStyle style)
        {
            Image image = new Image
            {
                HorizontalOptions = style.HorizontalOptions,
                VerticalOptions = style.VerticalOptions,
                Margin = style.Margin,
                Opacity = style.Opacity,
                HeightRequest = style.HeightRequest,
                WidthRequest = style.WidthRequest
            };

            return image;
        }
    }
}

/*
 * Maps a message status to an icon from the application's resource dictionary for one-way
 * bindings, so a read message shows no icon.
 */
using System;
using System.Globalization;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models.Enums;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.WhatsNew.Presentation.XF.Converters
{
    public class WhatsNewStatusToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed WhatsNewStatus, and a value of any other type fails
            // this cast and throws.
            WhatsNewStatus status = (WhatsNewStatus) value;

            if (status == WhatsNewStatus.FollowUp)
            {
                return Application.Current.Resources["FollowupImageSource"];
            }
            if (status == WhatsNewStatus.Approved)
            {
                return Application.Current.Resources["DoneImageSource"];
            }
            // Every status other than FollowUp, Approved and Read falls through to the unread
            // icon.
            if(status != WhatsNewStatus.Read)
            {
                return Application.Current.Resources["UnReadMessageImageSource"];
            }
            // A read message shows no icon.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotImplementedException();
        }
    }
}

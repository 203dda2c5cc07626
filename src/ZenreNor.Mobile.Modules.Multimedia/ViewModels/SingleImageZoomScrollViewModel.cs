/*
 * Holds the image value and background colour for a zoom-and-scroll image view. Both are set in
 * the constructor, and their auto-properties raise no change notifications.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Drawing;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    public class SingleImageZoomScrollViewModel : ViewModel, ISingleImageZoomScrollViewModel
    {
        public HiXImageValue ImageValue { get; set; }
        public Color BackgroundColor { get; set; }

        public SingleImageZoomScrollViewModel(HiXImageValue imageValue, Color backgroundColor)
        {
            ImageValue = imageValue;
            BackgroundColor = backgroundColor;
        }

    }
}

/*
 * Pairs an image request with the ImageValue returned for it; both are null until assigned.
 */
namespace ZenreNor.Mobile.Core.Data.Images.Models.Has
{
    public sealed class ImageRequestResult
    {
        public ImageRequestResult()
        {
        }

        public ImageRequest ImageRequest { get; set; }

        public ImageValue ImageValue { get; set; }
    }
}

/*
 * Request for one image: the key to fetch and the options to fetch it with. The options start as
 * the default ImageOptions (Dark, 32 by 32), and Key stays null until set.
 */
namespace ZenreNor.Mobile.Core.Data.Images.Models.Has
{
    public sealed class ImageRequest
    {
        public ImageRequest()
        {
            this.ImageOptions = new ImageOptions();
        }

        public ImageKey Key { get; set; }

        public ImageOptions ImageOptions { get; set; }
    }
}

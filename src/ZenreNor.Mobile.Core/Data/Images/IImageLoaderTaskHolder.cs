/*
 * Groups the state of one image load: an environment id, a key, the image options, and a
 * completion source whose task delivers the ImageValue.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;

namespace ZenreNor.Mobile.Core.Data.Images
{
    internal interface IImageloaderTaskHolder
    {
        string EnviromentId { get; }

        TaskCompletionSource<ImageValue> ImageLoaderTask { get; }

        ImageOptions ImageOptions { get; }

        string Key { get; }
    }
}

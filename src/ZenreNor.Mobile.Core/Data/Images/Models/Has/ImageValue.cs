/*
 * Serializable image made of a key, the image bytes when they are present, and the options it was
 * obtained with. IsKeyOnly is true only when the value is built from a key alone. The
 * parameterless constructor leaves it false with no key or data.
 */
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Data.Images.Models.Has
{
    [DataContract]
    public class ImageValue
    {
        public ImageValue()
        {
        }

        public ImageValue(ImageKey imageKey)
        {
            this.Key = imageKey;
            this.IsKeyOnly = true;
        }

        public ImageValue(ImageKey imageKey, byte[] imageData)
        {
            this.Key = imageKey;
            this.IsKeyOnly = false;

            this.Data = imageData;
        }

        public void SetImageOptions(ImageOptions options)
        {
            // Options can be set only once: later calls are ignored while options are non-null, so
            // the first options recorded win.
            if (this.ImageOptions != null)
            {
                return;
            }

            this.ImageOptions = options;
        }

        [DataMember]
        public ImageKey Key { get; set; }
        [DataMember]
        public bool IsKeyOnly { get; set; }
        [DataMember]
        public byte[] Data { get; set; }
        [DataMember]
        public ImageOptions ImageOptions { get; private set; }
    }
}

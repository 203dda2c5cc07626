/*
 * Wraps an exchange object of type MULTIMED_MMBESTAND that carries an image blob. ImageBlob is
 * rebuilt from the "ImageBlob" field whenever that field holds bytes. LoadedImageSource takes the
 * first blob that has data and then keeps returning it.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Multimedia.Models
{
    [Core.Data.ModelAttribute("MULTIMED_MMBESTAND")]
    public class MultimediaBestand : ObjectModel, IMultimediaBestand
    {
        private HiXImageValue _loadedImageSource;
        private HiXImageValue _imageBlob;

        public MultimediaBestand(ExchangeObject dataSource) : base(dataSource)
        {
            ShouldUseImageCache = false;
        }

        [DataMember]
        public HiXImageValue LoadedImageSource
        {
            get
            {
                // This is assigned only once: after the first blob with data is cached, later
                // changes to ImageBlob do not show up here.
                if (ImageBlob != null && ImageBlob.Data != null && _loadedImageSource == null)
                {
                    _loadedImageSource = ImageBlob;
                }

                return _loadedImageSource;
            }
        }

        [DataMember]
        public HiXImageValue ImageBlob
        {
            get
            {
                // A byte-array field wins over a value given through the setter and replaces it on
                // every read. Any other field value leaves the stored value as it was.
                if (this["ImageBlob"].Value is byte[] data)
                {
                    _imageBlob = new HiXImageValue(data);
                }

                return _imageBlob;
            }
            set
            {
                _imageBlob = value;
            }
        }
    }
}

/*
 * Holds the style and size used to obtain an image, and every constructor chains to the one that
 * takes a style and dimensions. Any value not supplied falls back to Dark and 32 by 32. For
 * example, new ImageOptions(ImageStyle.Light) yields Light at 32 by 32, and new ImageOptions(64,
 * 48) yields Dark at 64 wide and 48 high. Two instances are equal when their styles match and
 * their dimensions are equal.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.Mobile.Core.Data.Images.Models.Has;

namespace ZenreNor.Mobile.Core.Data.Images.Models
{
    /// <summary>Defines the options which are needed to obtain an image from either cache or image service.</summary>
    /// <seealso cref="System.IEquatable{ImageOptions}"/>
    [DataContract]
    public sealed class ImageOptions : IEquatable<ImageOptions>
    {
        private const ImageStyle DefaultImageStyle = ImageStyle.Dark;

        /// <summary>
        /// Width used, together with DefaultHeight, whenever no size is given.
        /// </summary>
        public const int DefaultWidth = 32;

        public const int DefaultHeight = 32;

        public ImageOptions()
            : this(DefaultImageStyle)
        {
        }

        public ImageOptions(ImageStyle imageStyle)
            : this(imageStyle, new ImageDimensions(DefaultWidth, DefaultHeight))
        {
        }

        public ImageOptions(ImageStyle imageStyle, int width, int height)
            : this(imageStyle, new ImageDimensions(width, height))
        {
        }

        public ImageOptions(ImageDimensions dimensions)
            : this(DefaultImageStyle, dimensions)
        {
        }

        public ImageOptions(int width, int height)
            : this(DefaultImageStyle, new ImageDimensions(width, height))
        {
        }

        public ImageOptions(ImageStyle imageStyle, ImageDimensions dimensions)
        {
            this.ImageStyle = imageStyle;
            // Dimensions is stored as given, including null.
            this.Dimensions = dimensions;
        }

        [DataMember]
        public ImageStyle ImageStyle { get; set; }
        [DataMember]
        public ImageDimensions Dimensions { get; set; }

        public bool Equals(ImageOptions otherImageOptions)
        {
            if (otherImageOptions == null)
            {
                return false;
            }

            // This instance's Dimensions is dereferenced, so it must be non-null; a null argument
            // returns false rather than throwing.
            return this.ImageStyle == otherImageOptions.ImageStyle && this.Dimensions.Equals(otherImageOptions.Dimensions);
        }
    }
}

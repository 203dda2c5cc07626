using System;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Data.Images.Models
{
    /// <summary>Defines the width and height in which an image is requested.</summary>
    [DataContract]
    public sealed class ImageDimensions : IEquatable<ImageDimensions>
    {
        public ImageDimensions()
        {
        }

        public ImageDimensions(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        /// <summary>
        /// Dimensions are equal when both width and height match.
        /// </summary>
        public bool Equals(ImageDimensions other)
        {
            return other != null && this.Width == other.Width && this.Height == other.Height;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as ImageDimensions);

        /// <inheritdoc />
        public override int GetHashCode() => (this.Width * 397) ^ this.Height;
    }
}

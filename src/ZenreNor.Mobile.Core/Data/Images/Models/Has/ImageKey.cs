/*
 * Serializable identifier of an image in an image library: a key id plus the library it belongs
 * to. The one-argument constructor sets the library to "IMAGELIB_ICON", and the two-argument one
 * rejects nulls. The parameterless constructor leaves both properties null.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Core.Data.Images.Models.Has
{
    [DataContract]
    [DebuggerDisplay("Key: {ImageKeyId}")]
    public sealed class ImageKey
    {
        public ImageKey()
        {
        }

        public ImageKey(string imageKeyId)
            : this(imageKeyId, "IMAGELIB_ICON")
        {
        }

        public ImageKey(string imageKeyId, string libraryId)
        {
            this.ImageKeyId = imageKeyId ?? throw new ArgumentNullException(nameof(imageKeyId));
            this.LibraryId = libraryId ?? throw new ArgumentNullException(nameof(libraryId));
        }

        [DataMember]
        public string LibraryId { get; set; }

        [DataMember]
        public string ImageKeyId { get; set; }
    }
}

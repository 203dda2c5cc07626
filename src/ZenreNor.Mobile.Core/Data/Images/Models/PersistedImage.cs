/*
 * Row of a local SQLite image store holding the image's library and key, the environment, the
 * requested style and size, and creation and change times. The HiX image value is kept as a string
 * in the column named Image.
 */
using System;
using SQLite;

namespace ZenreNor.Mobile.Core.Data.Images.Models
{
    public sealed class PersistedImage
    {
        /// <summary>
        /// AutoIncrement lets SQLite assign the key when a row is inserted.
        /// </summary>
        [PrimaryKey, AutoIncrement, Indexed]
        public int? Id { get; set; }

        public DateTime CreatedAt { get; set; }
        public DateTime ModifiedAt { get; set; }
        public string LibraryId { get; set; }
        public string ImageKey { get; set; }
        public string Environment { get; set; }
        public int ImageStyle { get; set; }
        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }

        [Column("Image")]
        public string HiXImageValue { get; set; }
    }
}

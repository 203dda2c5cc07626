using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// Has view in offline cache
    /// </summary>
    [Table("HasViews")]
    public sealed class HasView
    {
        /// <summary>
        /// View uri
        /// </summary>
        [PrimaryKey, Indexed]
        public string Uri { get; set; }

        /// <summary>
        /// View object with view definition
        /// </summary>
        public string ViewObject { get; set; }
    }
}

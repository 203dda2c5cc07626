using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// An encrypted download call record that uses strongly typed unique IDs.
    /// </summary>
    public sealed class StoredHasDownloadServiceCall : StoredDownloadServiceCall
    {
        /// <summary>Gets or sets the dossier ID.</summary>
        [Column("DossierId"),Indexed]
        public string HashedDossierId { get; set; }

        /// <summary>Gets or sets the session ID.</summary>
        [Column("SessionId"), Indexed]
        public string HashedSessionId { get; set; }
    }
}

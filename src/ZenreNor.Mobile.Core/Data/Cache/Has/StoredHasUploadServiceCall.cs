using SQLite;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// An encrypted upload call record that uses strongly typed unique IDs.
    /// </summary>
    public sealed class StoredHasUploadServiceCall : StoredUploadServiceCall
    {
        /// <summary>Gets or sets the encrypted dossier ID.</summary>
        [Column("DossierId"), Indexed]
        public string EncryptedDossierId { get; set; }

        /// <summary>Gets or sets the hashed session ID.</summary>
        [Column("SessionId"), Indexed]
        public string HashedSessionId { get; set; }
    }
}

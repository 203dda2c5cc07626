namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System.Runtime.Serialization;

    /// <summary>
    /// CHANGING THIS TYPE WILL INVALIDATE RECORDS OF THE SQLITE CACHE. 
    /// </summary>
    [DataContract]
    internal sealed class ReadCacheParameter
    {
        /// <summary>
        /// Member names are part of the serialized form, so renaming one breaks reading rows that
        /// are already stored.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SerializedValue { get; set; }

        [DataMember]
        public string ValueType { get; set; }
    }
}

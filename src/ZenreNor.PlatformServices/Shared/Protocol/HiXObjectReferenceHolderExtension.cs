namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// The HiXObjectReferenceHolderExtension extension methods
    /// </summary>
    public static class HiXObjectReferenceHolderExtension
    {
        /// <summary>
        /// Checks if this instance is null reference or null HiXId
        /// </summary>
        /// <param name="holder">The holder.</param>
        /// <returns>true when this instance is null reference or null HiXId</returns>
        public static bool IsNull(this HiXObjectReferenceHolder holder)
        {
            // A holder that exists but has no id counts as null here. Use IsNullReference when
            // only the reference itself matters.
            return (holder == null || holder.HiXId == null);
        }

        /// <summary>
        /// Checks if this instance is null reference
        /// </summary>
        /// <param name="holder">The holder.</param>
        /// <returns>true when this instance is null reference</returns>
        public static bool IsNullReference(this HiXObjectReferenceHolder holder)
        {
            // Unlike IsNull, this returns false for a holder whose HiXId is null.
            return ReferenceEquals(holder, null);
        }

        /// <summary>
        /// Gets the Hi-X id.
        /// </summary>
        /// <param name="holder">The holder.</param>
        /// <returns>Hi-X id.</returns>
        public static HiXObjectReference GetHiXId(this HiXObjectReferenceHolder holder)
        {
            // This is safe to call on a null holder because an extension method receives null
            // instead of throwing.
            return (holder == null ? null : holder.HiXId);
        }
    }
}

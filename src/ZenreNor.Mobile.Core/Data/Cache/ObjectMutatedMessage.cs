namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;

    /// <summary>
    /// Contains information about a mutation to the cached data.
    /// </summary>
    public sealed class ObjectMutatedMessage : IMessage
    {
        /// <summary>
        /// Exposes read-only views of the mutation, so receivers never see the encrypted value or
        /// the upload ID.
        /// </summary>
        private readonly Mutation _mutation;

        internal ObjectMutatedMessage(Mutation mutation)
        {
            _mutation = mutation ?? throw new ArgumentNullException(nameof(mutation));
        }

        /// <summary>
        /// Contains the type of the mutation.
        /// </summary>
        public MutationType Type => _mutation.Type;

        /// <summary>
        /// Contains the class ID of the mutated object.
        /// </summary>
        public string SubjectClassId => _mutation.SubjectClassId;

        /// <summary>
        /// Contains the IDs of the mutated object.
        /// </summary>
        public string SubjectId => _mutation.SubjectId;

        /// <summary>
        /// Contains the moment this mutation occurred.
        /// </summary>
        public DateTime Timestamp => _mutation.Timestamp;
    }
}

/*
 * Base for all mutation builders: it checks and holds the target class ID and object IDs. It also
 * fixes one timestamp that every mutation it emits will share.
 */
namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal abstract class MutationBuilder : IMutationBuilder, IMutationProvider
    {
        protected abstract Task<List<Mutation>> CreateMutationsAsync();

        protected string[] Ids { get; }

        protected string ClassId { get; }

        protected DateTime Timestamp { get; }

        protected MutationBuilder(string classId, string[] ids)
        {
            ClassId = classId ?? throw new ArgumentNullException(nameof(classId));
            Ids = ids ?? throw new ArgumentNullException(nameof(ids));
            // An empty ID array is rejected so that SubjectIds never joins to an empty SubjectId.
            if (Ids.Length == 0)
                throw new ArgumentException("Id length cannot be 0", nameof(ids));

            // Set once at construction, not at build time, so a create and its field updates share
            // one moment.
            Timestamp = DateTime.UtcNow;
        }

        Task<List<Mutation>> IMutationProvider.CreateMutationsAsync() => CreateMutationsAsync();
    }
}

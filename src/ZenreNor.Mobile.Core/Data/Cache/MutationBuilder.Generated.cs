/*
 * Turns a pending object change into an ordered list of Mutation rows. A create reuses the update
 * builder's per-field mutations and puts one Create row in front of them. A delete yields a single
 * Delete row with no field data.
 */
namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    internal sealed class CreateMutationBuilder : UpdateMutationBuilder, ICreateMutationBuilder
    {
        public CreateMutationBuilder(string classId, string[] ids)
            : base(classId, ids)
        {
        }

        protected override async Task<List<Mutation>> CreateMutationsAsync()
        {
            // The Create row goes at index 0 so that anything replaying the list sees the object
            // created before its fields are updated.
            var first = new Mutation { Type = MutationType.Create, SubjectClassId = ClassId, SubjectIds = Ids, Timestamp = Timestamp };
            var mutations = await base.CreateMutationsAsync();
            mutations.Insert(0, first);
            return mutations;
        }
    }

    internal sealed class DeleteMutationBuilder : MutationBuilder, IDeleteMutationBuilder
    {
        public DeleteMutationBuilder(string classId, string[] ids)
            : base(classId, ids)
        {
        }

        protected override Task<List<Mutation>> CreateMutationsAsync()
        {
            // A delete carries no field path or value, so exactly one mutation is produced
            // whatever fields might otherwise apply.
            return Task.FromResult(new List<Mutation>
            {
            new Mutation { Type = MutationType.Delete, SubjectClassId = ClassId, SubjectIds = Ids, Timestamp = Timestamp },
            });
        }
    }
}

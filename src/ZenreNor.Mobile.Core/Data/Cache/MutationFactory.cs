/*
 * Hands out create, update or delete builders for an object, given as a class ID and IDs or as an
 * object reference. A create without IDs gets a freshly generated identifier.
 */
namespace ZenreNor.Mobile.Core.Data.Cache
{
    using System;
    using PlatformServices.Shared.Protocol;

    internal sealed class MutationFactory : IMutationFactory
    {
        public ICreateMutationBuilder Create(string classId)
        {
            // Format "N" gives the Guid as 32 hex digits with no hyphens, so the single ID never
            // contains a comma that would split SubjectId.
            return Create(classId, new [] { Guid.NewGuid().ToString("N") });
        }

        public ICreateMutationBuilder Create(string classId, string[] ids)
        {
            return new CreateMutationBuilder(classId, ids);
        }

        public ICreateMutationBuilder Create(HiXObjectReference id)
        {
            // The reference is only unpacked here. Null class IDs or IDs are caught by the
            // MutationBuilder constructor.
            return Create(id.ClassId, id.ObjectIds);
        }

        public IUpdateMutationBuilder Update(string classId, string[] ids)
        {
            return new UpdateMutationBuilder(classId, ids);
        }

        public IUpdateMutationBuilder Update(HiXObjectReference id)
        {
            return Update(id.ClassId, id.ObjectIds);
        }

        public IDeleteMutationBuilder Delete(string classId, string[] ids)
        {
            return new DeleteMutationBuilder(classId, ids);
        }

        public IDeleteMutationBuilder Delete(HiXObjectReference id)
        {
            return Delete(id.ClassId, id.ObjectIds);
        }
    }
}

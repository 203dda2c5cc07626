using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Factory for creating mutation builders
    /// </summary>
    public interface IMutationFactory
    {
        /// <summary>
        /// Creates a new Create mutation builder for a given class
        /// </summary>
        /// <param name="classId"></param>
        ICreateMutationBuilder Create(string classId);

        /// <summary>
        /// Creates a new Create mutation builder for a given class.
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="ids"></param>
        ICreateMutationBuilder Create(string classId, string[] ids);

        /// <summary>
        /// Creates a new Create mutation builder for a given identifier
        /// </summary>
        /// <param name="id"></param>
        ICreateMutationBuilder Create(HiXObjectReference id);

        /// <summary>
        /// Creates a new Update mutation builder for a given class and its instance identifiers
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="ids"></param>
        IUpdateMutationBuilder Update(string classId, string[] ids);

        /// <summary>
        /// Creates a new Update mutation builder for a given identifier
        /// </summary>
        /// <param name="id"></param>
        IUpdateMutationBuilder Update(HiXObjectReference id);

        /// <summary>
        /// Creates a new Delete mutation builder for a given class and its instance identifiers
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="ids"></param>
        IDeleteMutationBuilder Delete(string classId, string[] ids);

        /// <summary>
        /// Creates a new Delete mutation builder for a given identifier
        /// </summary>
        /// <param name="id"></param>
        IDeleteMutationBuilder Delete(HiXObjectReference id);
    }
}

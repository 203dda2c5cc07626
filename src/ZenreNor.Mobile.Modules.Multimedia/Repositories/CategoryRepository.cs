/*
 * Creates service callers that fetch categories as ICategory values backed by CategoryObject,
 * either unfiltered or for one referenced object; running each caller is left to whoever receives
 * it.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Repositories
{
    internal class CategoryRepository : Repository, ICategoryRepository
    {
        /// <summary>
        /// Explicit interface implementation, so this is callable only through an
        /// ICategoryRepository reference.
        /// </summary>
        IServiceCaller<IEnumerable<ICategory>> ICategoryRepository.CategoriesServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<ICategory, CategoryObject>(new GetCategoryServiceCallDefinition());
        }

        IServiceCaller<IEnumerable<ICategory>> ICategoryRepository.CategoriesServiceCaller(HiXObjectReference objectId)
        {
            // The definition gets just the first id of the reference; the rest are ignored.
            return Factory.CreateCollectionServiceCaller<ICategory, CategoryObject>(new GetCategoryServiceCallDefinition(objectId.ObjectIds[0]));
        }
    }
}

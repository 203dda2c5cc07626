using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// The categories of multimedia documents.
    /// </summary>
    public interface ICategoryRepository : IRepository
    {
        /// <summary>
        /// Gets the categories.
        /// </summary>
        IServiceCaller<IEnumerable<ICategory>> CategoriesServiceCaller();

        /// <summary>
        /// Gets the categories for an object.
        /// </summary>
        IServiceCaller<IEnumerable<ICategory>> CategoriesServiceCaller(HiXObjectReference objectId);
    }
}

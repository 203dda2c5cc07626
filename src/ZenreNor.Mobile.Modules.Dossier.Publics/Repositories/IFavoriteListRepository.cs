using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    public interface IFavoriteListRepository : IRepository
    {
        /// <summary>
        /// Inspecteert of de GetFavoriteListsServiceCaller beschikbaar is.
        /// </summary>
        Task<bool> IsFavoriteListsAvailableAsync();
    }
}

/*
 * Provides a lookup of a single administer action by its reference: the one method wraps the id in
 * a call definition, hands it to the inherited Factory and returns the caller, which yields an
 * AdministerAction. The static Instance property gets the repository from ServiceLocator on first
 * use and caches it, and its cast throws if the registered repository is of another type.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Models.Infusions;
using ZenreNor.Mobile.Modules.Medication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Diagnostics.CodeAnalysis;
namespace ZenreNor.Mobile.Modules.Medication.Repositories
{
    /// <summary>
    /// Implementation of the <see cref="IAdministerActionRepository"/>.
    /// </summary>
    public class AdministerActionRepository : Repository, IAdministerActionRepository
    {
        #region Private members

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static AdministerActionRepository _instance;

        #endregion

        #region Public properties

        /// <summary>
        /// Singleton instance of the repository.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static AdministerActionRepository Instance => _instance ?? (_instance = (AdministerActionRepository)ServiceLocator.Default
            .GetService<IRepositoryService>().GetRepository<IAdministerActionRepository>());

        #endregion

        #region Implementation of IAdministerActionRepository

        /// <inheritdoc />
        public IServiceCaller<AdministerAction> GetReadOnlyAdministerAction(HiXObjectReference administerActionId)
        {
            // Besides the id, the definition receives the "AdministerAction" resource string and a
            // false flag, both fixed here, so every call through this method gets the same two
            // values.
            return this.Factory.CreateObjectServiceCaller<AdministerAction>(new GetAdministerActionByIdServiceCallDefinition(administerActionId, "AdministerAction", false));
        }

        #endregion
    }
}

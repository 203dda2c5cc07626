using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <summary>
    /// The repository to work with PatientMenuDishes
    /// </summary>
    public class PatientMenuDishRepository : Repository, IPatientMenuDishRepository
    {
        /// <summary>
        /// Resolved through the service locator on every read, so the cast fails if something else
        /// is registered for IPatientMenuDishRepository.
        /// </summary>
        public static PatientMenuDishRepository Instance => (PatientMenuDishRepository)ServiceLocator.Default.GetService<Mobile.Core.Services.Interface.IRepositoryService>().GetRepository<IPatientMenuDishRepository>();

        #region Web Services

        /// <summary>
        /// Create the service caller for the GetConsumedPatientMenuDishDetails call.
        /// </summary>
        /// <param name="patientMenuDish">the consumed patient menu dish</param>
        /// <returns>the service caller.</returns>
        public IServiceCaller<PatientMenuDishDetails> GetConsumedPatientMenuDishDetails(HiXObjectReference patientMenuDish)
        {
            // The definition name has no Consumed in it; only this method name and the parameter
            // note tie it to consumed dishes.
            return Factory.CreateObjectServiceCaller<PatientMenuDishDetails>(
                new GetPatientMenuDishServiceCallDefinition(patientMenuDish));
        }

        #endregion

    }
}

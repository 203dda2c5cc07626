using System.Collections.Generic;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <summary>
    /// Repository for Mealmoments.
    /// </summary>
    public class MealMomentRepository : Repository, IMealMomentRepository
    {
        /// <summary>
        /// Gets the singleton instance of this Repository.
        /// </summary>
        public static MealMomentRepository Instance => (MealMomentRepository)ServiceLocator.Default.GetService<Mobile.Core.Services.Interface.IRepositoryService>().GetRepository<IMealMomentRepository>();

        #region Web Services

        /// <summary>
        /// Gets a <see cref="IServiceCaller{T}"/> that defines a call to the GetPlannableMealMomentsOnDate webservice.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<MealMomentOnDate>> GetPlannableMealMomentsOnDate(System.DateTime date, HiXObjectReference menuTargetGroup)
        {
            // The caller is only built here, not run; nothing goes over the network until the
            // returned caller is executed, so a caller can be stored and reused.
            return Factory.CreateCollectionServiceCaller<MealMomentOnDate>(
                new GetPlannableMealMomentsOnDateServiceCallDefinition(date, menuTargetGroup));
        }

        /// <summary>
        /// Gets a <see cref="IServiceCaller{T}"/> that defines a call to the GetSortedMealMomentsOnDatesToQuery webservice.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<MealMomentOnDate>> GetSortedMealMomentsOnDatesToQuery(System.DateTime date, HiXObjectReference menuTargetGroup)
        {
            // Same date and menu target group as the plannable variant, but a different call
            // definition; the name says the server returns these sorted, which this code does not
            // do itself.
            return Factory.CreateCollectionServiceCaller<MealMomentOnDate>(
                new GetSortedMealMomentsOnDatesToQueryServiceCallDefinition(date, menuTargetGroup));
        }

        #endregion
    }
}

/*
 * Builds service callers that fetch patient meal groups for a date, either for a general selection
 * or for a patient selection, and answers two questions about backend support. Each getter wraps
 * its arguments in a call definition and hands it to the inherited Factory, which returns a caller
 * of PatientMealGroup items. One check goes through a built caller; the other asks VersionChecker
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Repositories.Base;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <summary>
    /// Repository for PatientMealGroups.
    /// </summary>
    public class PatientMealGroupRepository : NutritionBaseRepository, IPatientMealGroupRepository
    {
        /// <summary>
        /// Gets the singleton instance of this Repository.
        /// </summary>
        public static PatientMealGroupRepository Instance => (PatientMealGroupRepository)ServiceLocator.Default.GetService<Mobile.Core.Services.Interface.IRepositoryService>().GetRepository<IPatientMealGroupRepository>();

        #region Web Services

        /// <summary>
        /// Gets a <see cref="IServiceCaller{T}"/> that defines a call to the GetPatientMealGroupsForSelection webservice.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<PatientMealGroup>> GetPatientMealGroupsForSelection(DateTime date, HiXObjectReference menuTargetGroup, HiXObjectReference location)
        {
            // Date, menu target group and location pass unchanged, in this order, into the
            // definition; location has no default here, unlike in the patient-selection variant
            // below.
            return Factory.CreateCollectionServiceCaller<PatientMealGroup>(
                new GetPatientMealGroupsServiceCallDefinition(date, menuTargetGroup, location));
        }

        /// <summary>
        /// Gets a <see cref="IServiceCaller{T}"/> that defines a call to the GetPatientMealGroupsForPatientSelection webservice.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<PatientMealGroup>> GetPatientMealGroupsForPatientSelection(DateTime date, HiXObjectReference menuTargetGroup, HiXObjectReference location = null)
        {
            // Uses a different definition type than GetPatientMealGroupsForSelection; when
            // location is left out, it reaches the definition as null.
            return Factory.CreateCollectionServiceCaller<PatientMealGroup>(
                new GetPatientMealGroupsForPatientSelectionServiceCallDefinition(date, menuTargetGroup, location));
        }

        /// <inheritdoc />
        public async Task<bool> IsPatientMealGroupsForSelectionServiceCallerAvailableAsync()
        {
            // new DateTime() is DateTime.MinValue (0001-01-01) and both references are null; the
            // flag is whatever IsAvailableAsync reports for this selection caller.
            return await GetPatientMealGroupsForSelection(new DateTime(), null, null).IsAvailableAsync();
        }

        public async Task<bool> IsLocationDescriptionSupported()
        {
            // Checks by definition type rather than through a built caller, so no date or
            // references are needed; this is the same definition type that
            // GetPatientMealGroupsForSelection uses.
            return await VersionChecker.IsAvailableAsync<GetPatientMealGroupsServiceCallDefinition>();
        }

        #endregion
    }
}

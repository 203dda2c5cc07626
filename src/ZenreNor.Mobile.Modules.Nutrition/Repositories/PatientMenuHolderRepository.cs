/*
 * Builds service callers that fetch patient menu holders for a date, either generally or for a
 * patient selection narrowed by meal moment and an optional location, plus two availability
 * checks. Each getter wraps its arguments in a call definition and hands it to the inherited
 * Factory for a caller of PatientMenuHolder items. Each check builds a caller through the matching
 * getter and awaits its IsAvailableAsync.
 */
using System;
using System.Collections;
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
    /// Repository for PatientMenuHolders.
    /// </summary>
    internal class PatientMenuHolderRepository : NutritionBaseRepository, IPatientMenuHolderRepository
    {
        /// <summary>
        /// Gets the singleton instance of this Repository.
        /// </summary>
        public static PatientMenuHolderRepository Instance => (PatientMenuHolderRepository)ServiceLocator.Default.GetService<Mobile.Core.Services.Interface.IRepositoryService>().GetRepository<IPatientMenuHolderRepository>();

        #region Web Services

        /// <summary>
        /// Gets a <see cref="IServiceCaller{T}"/> that defines a call to the GetPatientMenuHolders webservice.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<PatientMenuHolder>> GetPatientMenuHolders(DateTime date, HiXObjectReference menuTargetGroup = null)
        {
            // menuTargetGroup is optional, so callers may pass only a date; it then reaches the
            // definition as null.
            return Factory.CreateCollectionServiceCaller<PatientMenuHolder>(
                new GetPatientMenuHoldersServiceCallDefinition(date, menuTargetGroup));
        }

        /// <summary>
        /// Gets a <see cref="IServiceCaller{T}"/> that defines a call to the GetPatientMenuHoldersForPatientSelection webservice.
        /// </summary>
        /// <returns>The <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<PatientMenuHolder>> GetPatientMenuHoldersForPatientSelection(DateTime date, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference location = null)
        {
            // Arguments flow into the definition in the same order. Only location has a default,
            // so menuTargetGroup and mealMoment must always be passed, even if null.
            return Factory.CreateCollectionServiceCaller<PatientMenuHolder>(
                new GetPatientMenuHoldersForPatientSelectionServiceCallDefinition(date, menuTargetGroup, mealMoment, location));
        }

        /// <inheritdoc />
        public async Task<bool> IsPatientMenuHoldersServiceCallerAvailableAsync()
        {
            // Only the date is passed, so menuTargetGroup stays null; new DateTime() is
            // DateTime.MinValue (0001-01-01).
            return await GetPatientMenuHolders(new DateTime()).IsAvailableAsync();
        }

        public async Task<bool> IsGetPatientMenuHoldersForPatientSelectionAvailable()
        {
            // Passes new DateTime(), null menu target group and meal moment, and location left at
            // its null default; the flag is whatever IsAvailableAsync reports for the
            // patient-selection caller.
            return await GetPatientMenuHoldersForPatientSelection(new DateTime(), null, null).IsAvailableAsync();
        }
        #endregion
    }
}

/*
 * Builds service callers that fetch preparation rounds, either for an existing patient menu or for
 * a menu described only by its date, selection type, target group, meal moment, template and
 * recurrence pattern. Each method wraps one call definition in a collection caller from the base
 * Factory.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Repositories.Base;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    public class PreparationRoundRepository : NutritionBaseRepository, IPreparationRoundRepository
    {
        /// <summary>
        /// Resolves the registered repository through the service locator on every access. The cast
        /// throws unless the repository registered for IPreparationRoundRepository is this type.
        /// </summary>
        public static PreparationRoundRepository Instance => (PreparationRoundRepository)Core.ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPreparationRoundRepository>();

        public IServiceCaller<IEnumerable<PreparationRound>> GetPreparationRoundLookUp(HiXObjectReference patientMenu)
        {
            return Factory.CreateCollectionServiceCaller<PreparationRound>(new ServiceCallDefinitions.GetPreparationRoundLookUpServiceCallDefinition(patientMenu));
        }
        public IServiceCaller<IEnumerable<PreparationRound>> GetPreparationRoundLookUpForNewPatientMenu(DateTime date, string menuSelectionTypeCode, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment,
            HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            return Factory.CreateCollectionServiceCaller<PreparationRound>(
                new ServiceCallDefinitions.GetPreparationRoundLookUpForNewPatientMenuServiceCallDefinition(date, new HiXObjectReference("NUT_MENUSELTYPE", menuSelectionTypeCode), menuTargetGroup, mealMoment, menuTemplate, recurrencePattern));
        }
    }
}

/*
 * Lists patient menu holders for one date, menu target group, meal moment and location as a
 * multi-select collection, tagged NUT_PMHOLD. The four inputs are captured at construction.
 * ExecuteCallAsync builds query options from the call context and selects the
 * PatientMenuHolderForPatientSelection view. It then forwards date, group, meal moment and
 * location in that order to the patient menu holder service.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMenuHolderServiceAsync), "GetPatientMenuHoldersForPatientSelectionAsync")]
    internal sealed class GetPatientMenuHoldersForPatientSelectionServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientMenuHolderServiceAsync>
    {
        private DateTime _date;
        private HiXObjectReference _menuTargetGroup;
        /// <summary>
        /// An extra input compared with GetPatientMenuHoldersServiceCallDefinition, which takes
        /// only a date and a menu target group.
        /// </summary>
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _location;

        protected override string ResultClassId => "NUT_PMHOLD";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.MultipleSelectable; }
        }

        public GetPatientMenuHoldersForPatientSelectionServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference location)
        {
            _date = date;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _location = location;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            // Plain query options with no data template, unlike the overview variant, which
            // versions PatientMenuHolderForOverviewDataTemplate.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PatientMenuHolderForPatientSelection";

            return await GetService(context).GetPatientMenuHoldersForPatientSelectionAsync(_date, _menuTargetGroup, _mealMoment, _location, options);
        }
    }
}

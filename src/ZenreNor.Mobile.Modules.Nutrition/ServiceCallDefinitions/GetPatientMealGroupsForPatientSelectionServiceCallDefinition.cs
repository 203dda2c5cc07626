/*
 * Lists the patient meal groups for one date, menu target group and location so that several can
 * be picked. It uses the patient meal group service rather than the menu service. The three inputs
 * are captured at construction. ExecuteCallAsync builds query options from the call context,
 * selects the PatientMealGroupForPatientSelection view and passes date, group and location in that
 * order.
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
    [RequiresHasOperation(typeof(IPatientMealGroupServiceAsync), "GetPatientMealGroupsForPatientSelectionAsync")]
    internal sealed class GetPatientMealGroupsForPatientSelectionServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientMealGroupServiceAsync>
    {
        private DateTime _date;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _location;

        protected override string ResultClassId => "NUT_PATMEALGRP";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            // MultipleSelectable, while GetPatientMealGroupsServiceCallDefinition, which returns
            // the same NUT_PATMEALGRP class from the same three inputs, is Required.
            get { return ClientActionHelperLevel.MultipleSelectable; }
        }

        public GetPatientMealGroupsForPatientSelectionServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroup, HiXObjectReference location)
        {
            _date = date;
            _menuTargetGroup = menuTargetGroup;
            _location = location;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PatientMealGroupForPatientSelection";

            // No data template is set here, unlike the plain list variant, which versions one
            // before calling.
            return await GetService(context).GetPatientMealGroupsForPatientSelectionAsync(_date, _menuTargetGroup, _location, options);
        }
    }
}

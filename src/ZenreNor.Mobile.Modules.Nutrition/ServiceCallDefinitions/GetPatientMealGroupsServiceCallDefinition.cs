/*
 * Lists patient meal groups for a date, menu target group and location from the menu service,
 * tagged NUT_PATMEALGRP. ExecuteCallAsync first builds query options with ServiceDataOptions.None.
 * It then awaits the version checker to choose a data template name and sets the
 * PatientMealGroupForSelection view. Only after that does it call the service, because the options
 * object is what carries the template to it.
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
    [RequiresHasOperation(typeof(IMenuServiceAsync), "GetPatientMealGroupsAsync")]
    [RequiresHasDataTemplate("PatientMealGroupForSelectionDataTemplate")]
    internal sealed class GetPatientMealGroupsServiceCallDefinition : HasCollectionServiceCallDefinition<IMenuServiceAsync>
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
            get { return ClientActionHelperLevel.Required; }
        }

        public GetPatientMealGroupsServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroup, HiXObjectReference location)
        {
            _date = date;
            _menuTargetGroup = menuTargetGroup;
            _location = location;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, null, null, ServiceDataOptions.None);
            // Candidates are given newest first, V2 and then the unversioned name, which is the
            // one the RequiresHasDataTemplate attribute declares.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "PatientMealGroupForSelectionDataTemplateV2",
                "PatientMealGroupForSelectionDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PatientMealGroupForSelection";

            // The service takes group, location, date, an order different from the constructor's,
            // so keep this mapping when editing.
            return await GetService(context).GetPatientMealGroupsAsync(_menuTargetGroup, _location, _date, options);
        }
    }
}

/*
 * Lists patient menu holders for a date and menu target group for the overview, tagged NUT_PMHOLD.
 * ExecuteCallAsync builds query options with null extra arguments and ServiceDataOptions.None,
 * then awaits the version checker to pick a data template from two candidates. It sets the
 * PatientMenuHolderForOverview view and only then calls the patient menu holder service, so the
 * template is in the options before the call.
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
    [RequiresHasOperation(typeof(IPatientMenuHolderServiceAsync), "GetPatientMenuHoldersAsync")]
    [RequiresHasDataTemplate("PatientMenuHolderForOverviewDataTemplate")]
    public class GetPatientMenuHoldersServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientMenuHolderServiceAsync>
    {
        private DateTime _date;
        private HiXObjectReference _menuTargetGroup;

        protected override string ResultClassId => "NUT_PMHOLD";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetPatientMenuHoldersServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroup)
        {
            _date = date;
            _menuTargetGroup = menuTargetGroup;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context, null, null, ServiceDataOptions.None);
            // Names go newest first, V2 and then the unversioned template, which is the one the
            // RequiresHasDataTemplate attribute on the class declares.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "PatientMenuHolderForOverviewDataTemplateV2",
                "PatientMenuHolderForOverviewDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PatientMenuHolderForOverview";

            // Date comes before the group here, matching the constructor order.
            return await GetService(context).GetPatientMenuHoldersAsync(_date, _menuTargetGroup, options);
        }
    }
}

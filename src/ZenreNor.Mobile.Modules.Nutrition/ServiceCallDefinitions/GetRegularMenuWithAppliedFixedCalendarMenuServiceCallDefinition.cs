/*
 * Reads a regular patient menu with a fixed calendar menu applied to it, returning one object
 * without writing anything. Two references are stored by the constructor. ExecuteCallAsync then
 * prepares view options, picks the regular menu edit template through the version checker, sets
 * the regular menu edit view, and calls GetPatientMenuWithAppliedFixedCalendarMenuAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.GetPatientMenuWithAppliedFixedCalendarMenuAsync))]
    internal sealed class GetRegularMenuWithAppliedFixedCalendarMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private readonly HiXObjectReference _patientMenu;
        private readonly HiXObjectReference _fixedCalendarMenu;

        /// <summary>
        /// The same class id that the regular menu add call returns.
        /// </summary>
        protected override string ResultClassId => "NUT_REGULARMENU";
        /// <summary>
        /// Read-only: the result shows the menu with the calendar menu applied.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.AllClientActionsForMenu;

        public GetRegularMenuWithAppliedFixedCalendarMenuServiceCallDefinition(HiXObjectReference patientMenu, HiXObjectReference fixedCalendarMenu)
        {
            _patientMenu = patientMenu;
            _fixedCalendarMenu = fixedCalendarMenu;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);
            // Candidates run from V4 down to the unversioned template, newest first. The regular
            // menu add call starts its list at V5.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("RegularMenuForEditDataTemplateV4",
                                                                                   "RegularMenuForEditDataTemplateV3",
                                                                                   "RegularMenuForEditDataTemplateV2",
                                                                                   "RegularMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            // Passes the patient menu reference, then the fixed calendar menu reference, then the
            // options.
            return await GetService(context).GetPatientMenuWithAppliedFixedCalendarMenuAsync(_patientMenu, _fixedCalendarMenu, options);
        }
    }
}

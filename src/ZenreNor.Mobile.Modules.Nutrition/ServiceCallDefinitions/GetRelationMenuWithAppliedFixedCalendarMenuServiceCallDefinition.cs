/*
 * Reads a relation menu with a fixed calendar menu applied, using the same service operation as
 * the regular menu variant. It returns one object read-only. The template candidates come from the
 * shared NutritionCompatibility list instead of inline names. The result is tagged with the
 * relation menu class id and shown in the relation menu edit view.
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
    internal sealed class GetRelationMenuWithAppliedFixedCalendarMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private readonly HiXObjectReference _patientMenu;
        private readonly HiXObjectReference _fixedCalendarMenu;

        /// <summary>
        /// The relation menu class id; apart from this, the template source and the view, the class
        /// matches its regular menu counterpart.
        /// </summary>
        protected override string ResultClassId => "NUT_RELATIONMENU";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.AllClientActionsForMenu;

        public GetRelationMenuWithAppliedFixedCalendarMenuServiceCallDefinition(HiXObjectReference patientMenu, HiXObjectReference fixedCalendarMenu)
        {
            _patientMenu = patientMenu;
            _fixedCalendarMenu = fixedCalendarMenu;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);
            // Hands the shared candidate list to the version checker, so changing the relation
            // menu templates means changing that list rather than this call.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";
            // Patient menu first, then fixed calendar menu, then options.
            return await GetService(context).GetPatientMenuWithAppliedFixedCalendarMenuAsync(_patientMenu, _fixedCalendarMenu, options);
        }
    }
}

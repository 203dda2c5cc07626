using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Loads one patient menu as a relation menu for editing, through the shared patient menu
    /// operation.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "GetOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class GetOrderableIssuableConsumableRelationMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_RELATIONMENU";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetOrderableIssuableConsumableRelationMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The load (get-data) of a relationmenu is a lot like an EditObject without commit. 
            // The results here are therefore used for displaying (possibly modified) data.
            // What the results look like (data and views) is therefore determined as follows:
            // * DataTemplate: The required data (and some more data) of the menu. Fill in an older version if you only use the older version.
            //   This is especially useful if a customer upgrades with an older module then the rest of their environment, but you shouldn't need it otherwise.

            var options = CreateViewOptions(context, null, null, ServiceDataOptions.None);
            // Template candidates come from the shared compatibility list; edit that list to add
            // or drop versions.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            // The view name and result class both name the relation menu and must change together.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            return await GetService(context).GetOrderableIssuableConsumablePatientMenuAsync(_patientMenu, options);
        }
    }
}

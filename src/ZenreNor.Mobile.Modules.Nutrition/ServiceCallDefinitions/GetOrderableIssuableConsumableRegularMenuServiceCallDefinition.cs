using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Besides the operation, this call also declares a dependency on the base regular menu data
    /// template.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "GetOrderableIssuableConsumablePatientMenuAsync")]
    [RequiresHasDataTemplate("RegularMenuForEditDataTemplate")]
    internal sealed class GetOrderableIssuableConsumableRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_REGULARMENU";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetOrderableIssuableConsumableRegularMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The load (get-data) of a regularmenu is a lot like an EditObject without commit. 
            // The results here are therefore used for displaying (possibly modified) data.
            // What the results look like (data and views) is therefore determined as follows:
            // * DataTemplate: The required data (and some more data) of the menu. Fill in an older version if you only use the older version.
            //   This is especially useful if a customer upgrades with an older module then the rest of their environment, but you shouldn't need it otherwise.

            var options = CreateViewOptions(context, null, null, ServiceDataOptions.None);
            // The candidate template names come from a shared list rather than an inline one, so
            // new versions are added there and not here.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            // The view is paired with the regular menu result class; the two must stay in step.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            return await GetService(context).GetOrderableIssuableConsumablePatientMenuAsync(_patientMenu, options);
        }
    }
}

using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Loads one patient menu as an extra menu for editing, through the shared patient menu
    /// operation named in the attribute.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "GetOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class GetOrderableIssuableConsumableExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_EXTRAMENU";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetOrderableIssuableConsumableExtraMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <summary>
        /// The result class id, data template and view must all describe the extra menu; changing
        /// one without the others mixes menu kinds.
        /// </summary>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The load (get-data) of an extramenu is a lot like an EditObject without commit. 
            // The results here are therefore used for displaying (possibly modified) data.
            // What the results look like (data and views) is therefore determined as follows:
            // * DataTemplate: The required data (and some more data) of the menu. Fill in an older version if you only use the older version.
            //   This is especially useful if a customer upgrades with an older module then the rest of their environment, but you shouldn't need it otherwise.

            var options = CreateViewOptions(context, null, null, ServiceDataOptions.None);
            // Ordered from newest to oldest template; keep the bare name last since it is the
            // final fallback.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "ExtraMenuForEditDataTemplateV5",
                "ExtraMenuForEditDataTemplateV4",
                "ExtraMenuForEditDataTemplateV3",
                "ExtraMenuForEditDataTemplateV2",
                "ExtraMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            return await GetService(context).GetOrderableIssuableConsumablePatientMenuAsync(_patientMenu, options);
        }
    }
}

using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Same shape as the other patient menu loads, but it yields the custom menu class and its own
    /// view and templates.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "GetOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class GetOrderableIssuableConsumableCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetOrderableIssuableConsumableCustomMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <summary>
        /// Passing null and ServiceDataOptions.None leaves the data template unset here, so the
        /// line below must set it before the call.
        /// </summary>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The load (get-data) of a custommenu is a lot like an EditObject without commit. 
            // The results here are therefore used for displaying (possibly modified) data.
            // What the results look like (data and views) is therefore determined as follows:
            // * DataTemplate: The required data (and some more data) of the menu. Fill in an older version if you only use the older version.
            //   This is especially useful if a customer upgrades with an older module then the rest of their environment, but you shouldn't need it otherwise.

            var options = CreateViewOptions(context, null, null, ServiceDataOptions.None);
            // Newest template first, with the unversioned name as the last fallback; adding a V6
            // means placing it before V5.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "CustomMenuForEditDataTemplateV5",
                "CustomMenuForEditDataTemplateV4",
                "CustomMenuForEditDataTemplateV3",
                "CustomMenuForEditDataTemplateV2",
                "CustomMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            return await GetService(context).GetOrderableIssuableConsumablePatientMenuAsync(_patientMenu, options);
        }
    }
}

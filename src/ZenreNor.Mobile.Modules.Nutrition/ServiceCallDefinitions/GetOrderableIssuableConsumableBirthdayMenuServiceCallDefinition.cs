using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// The attribute declares the service operation this call depends on, so the call is tied to
    /// GetOrderableIssuableConsumablePatientMenuAsync being offered.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "GetOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class GetOrderableIssuableConsumableBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetOrderableIssuableConsumableBirthdayMenuServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <summary>
        /// All menu kinds share one service operation; only the data template, view name and result
        /// class id tell a birthday menu apart from the others.
        /// </summary>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The load (get-data) of a birthdaymenu is a lot like an EditObject without commit. 
            // The results here are therefore used for displaying (possibly modified) data.
            // What the results look like (data and views) is therefore determined as follows:
            // * DataTemplate: The required data (and some more data) of the menu. Fill in an older version if you only use the older version.
            //   This is especially useful if a customer upgrades with an older module then the rest of their environment, but you shouldn't need it otherwise.

            var options = CreateViewOptions(context, null, null, ServiceDataOptions.None);
            // The names are listed newest first; the versioner picks one of them, so a new version
            // goes at the top and the plain name stays last.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "BirthdayMenuForEditDataTemplateV5",
                "BirthdayMenuForEditDataTemplateV4",
                "BirthdayMenuForEditDataTemplateV3",
                "BirthdayMenuForEditDataTemplateV2",
                "BirthdayMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            return await GetService(context).GetOrderableIssuableConsumablePatientMenuAsync(_patientMenu, options);
        }
    }
}

using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Fetches one future patient menu by id, with a caller-chosen view, templates and class id.
    /// </summary>
    [RequiresHasOperation(typeof(IMenuServiceAsync), "GetPatientMenuAsync")]
    internal sealed class GetPatientMenuServiceCallDefinition : HasObjectServiceCallDefinition<IMenuServiceAsync>
    {
        private string _view;
        private string[] _dataTemplates;

        /// <summary>
        /// De id van het toekomstige patienten menu 
        /// </summary>
        private HiXObjectReference _patientMenuId;

        /// <summary>
        /// Complete level, the same as the other patient menu calls.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Complete;
        /// <summary>
        /// Set only by the constructor from classId.
        /// </summary>
        protected override string ResultClassId { get; }

        /// <summary>
        /// configureert de service call aan.
        /// De service haalt het toekomstige patienten menu
        /// </summary>
        /// <param name="patientMenuId">De specifieke afwijkende aanmaken patientenmenu</param>
        /// <param name="view">Query view die opgehaald moet worden</param>
        /// <param name="dataTemplates">De gewenste datatemplate versies</param>
        /// <param name="classId">De class id van hetgeen dat gecreerd moet worden</param>
        public GetPatientMenuServiceCallDefinition(HiXObjectReference patientMenuId, string view,
            string[] dataTemplates, string classId)
        {
            // The view, template and class settings are stored first. The menu id after them goes
            // to the service call.
            _view = view;
            _dataTemplates = dataTemplates;
            ResultClassId = classId;

            _patientMenuId = patientMenuId;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Resolves the newest template from the caller's list that the server supports.
            var dataTemplateWanted = await VersionChecker.DataTemplateVersionerAsync(_dataTemplates);

            // includebeforeaftersave is requested here as well, although this call only reads a
            // menu.
            var options = CreateViewOptions(context, dataTemplateWanted,
                ApplicationInfo.ApplicationViewFolder + _view, ServiceDataOptions.includebeforeaftersave);
            return await GetService(context).GetPatientMenuAsync(_patientMenuId,
                options);
        }
    }
}

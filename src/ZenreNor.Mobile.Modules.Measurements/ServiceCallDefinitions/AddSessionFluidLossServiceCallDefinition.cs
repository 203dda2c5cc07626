/*
 * Posts a fluid loss for a session through the measurements service under a data context, and
 * returns the created object. Unlike the fluid administration call, it takes the data template as
 * given to the constructor, with no version check. At execution it passes that template with the
 * view name into CreateViewOptions.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.AddSessionFluidLossAsync))]
    internal class AddSessionFluidLossServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeObject>
    {
        private string _dataTemplate;

        private string _viewName;

        /// <summary>
        /// The payload is sent as it is; nothing here inspects it.
        /// </summary>
        private SessionFluidLossPostData _postData;

        private HiXObjectReference _dataContextId;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        internal AddSessionFluidLossServiceCallDefinition(SessionFluidLossPostData postData, HiXObjectReference dataContextId, string dataTemplate = null, 
            string viewName = null)
        {
            _postData = postData;
            _dataContextId = dataContextId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Required;

        protected override string ResultClassId => "METINGEN_FLUIDOUT";

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The variable is named queryOptions but comes from CreateViewOptions; a null template
            // and view name are passed on as null.
            var queryOptions = CreateViewOptions(context,_dataTemplate,_viewName);
            return GetService(context).AddSessionFluidLossAsync(_postData,_dataContextId,queryOptions);
        }
    }
}

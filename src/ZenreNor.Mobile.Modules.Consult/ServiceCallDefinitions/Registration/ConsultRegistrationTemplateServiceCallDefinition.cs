/*
 * Loads the mobile consult template through GetMyMobileConsultTemplateAsync and returns it as an
 * exchange object with result class CONSULT_TEMPLATE. No ids are needed. The call sends only view
 * options that request editable objects and name no template or view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration
{
    [RequiresHasOperation(typeof(IConsultRegistrationServiceAsync), nameof(IConsultRegistrationServiceAsync.GetMyMobileConsultTemplateAsync))]
    internal class ConsultRegistrationTemplateServiceCallDefinition : HasObjectServiceCallDefinition<IConsultRegistrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SystemResourcesOutOfBox;
        protected override string ResultClassId => "CONSULT_TEMPLATE";

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = base.CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.EditableObjects);

            // The constructor takes no arguments, so every instance makes the same request.
            return await GetService(context).GetMyMobileConsultTemplateAsync(options);
        }
    }
}

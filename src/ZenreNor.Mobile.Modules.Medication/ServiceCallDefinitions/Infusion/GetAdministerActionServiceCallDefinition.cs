/*
 * Wraps one request that fetches an infusion administer action, keyed by its reference together
 * with a dosage-on-time reference, an action type code and a prescribe-action reference. The
 * constructor only stores these values with an editable flag and an optional view name. At call
 * time ExecuteCallAsync asks the version checker for a data template name and builds query options
 * from it plus the view path. It then sets EditableObjects from the stored flag and returns the
 * service's ExchangeObject.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion
{
    /// <summary>
    /// Call Definition for calling the <see cref="IInfusionServiceAsync.GetAdministerActionAsync"/> service
    /// </summary>
    [RequiresHasOperation(typeof(IInfusionServiceAsync), "GetAdministerActionAsync")]
    internal class GetAdministerActionServiceCallDefinition : HasObjectServiceCallDefinition<IInfusionServiceAsync>
    {
        /// <summary>
        /// May be null because the constructor parameter defaults to null; it is only used when the
        /// view path is built.
        /// </summary>
        private readonly string _view;
        private readonly HiXObjectReference _administerActionId;
        private readonly string _actionTypeCode;
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly HiXObjectReference _prescribeAction;
        /// <summary>
        /// Supplied by the caller rather than inherited, and applied to the options on every
        /// execution.
        /// </summary>
        private readonly bool _editable;

        /// <inheritdoc />
        protected override string ResultClassId => "MEDICAT_INFADMACT";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        public GetAdministerActionServiceCallDefinition(
            HiXObjectReference administerActionId,
            HiXObjectReference dosageOnTimeId,
            string actionTypeCode,
            HiXObjectReference prescribeAction,
            bool editable,
            string view = null)
        {
            _view = view;
            _administerActionId = administerActionId;
            _actionTypeCode = actionTypeCode;
            _dosageOnTimeId = dosageOnTimeId;
            _prescribeAction = prescribeAction;
            _editable = editable;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name is resolved before any options exist, because CreateQueryOptions
            // needs it as an argument.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync("AdministerActionDataTemplate2", "AdministerActionDataTemplate2");
            // With view left null, C# concatenation treats null as empty, so the path is the view
            // folder string alone.
            var options = CreateQueryOptions(context, dataTemplate, ApplicationInfo.ApplicationViewFolder + _view);
            // Must come after the options are created and before the service call, or the flag
            // would not reach the request.
            options.EditableObjects = _editable;
            return await GetService(context).GetAdministerActionAsync(_administerActionId, _dosageOnTimeId, _actionTypeCode, _prescribeAction, options);
        }
    }
}

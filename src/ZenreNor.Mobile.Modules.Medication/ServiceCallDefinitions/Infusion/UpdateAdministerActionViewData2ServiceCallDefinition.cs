/*
 * Wraps one request that applies a list of element-value mutations to an infusion administer
 * action's view data and returns the resulting ExchangeObject. The constructor stores the action
 * and its related references, the action type code, the mutation list and the view.
 * ExecuteCallAsync asks the version checker to choose between two template names and builds query
 * options from that template and the view path. It then sends everything in one service call. No
 * EditableObjects flag is set on the options.
 */
using System.Collections.Generic;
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
    /// Call definition for <see cref="IInfusionServiceAsync.UpdateAdministerActionViewData2Async"/>
    /// </summary>
    [RequiresHasOperation(typeof(IInfusionServiceAsync), "UpdateAdministerActionViewData2Async")]
    public class UpdateAdministerActionViewData2ServiceCallDefinition : HasObjectServiceCallDefinition<IInfusionServiceAsync>
    {
        private readonly string _view;
        private readonly HiXObjectReference _administerAction;
        private readonly string _actionTypeCode;
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly HiXObjectReference _prescribeActionId;
        /// <summary>
        /// Stored by reference, not copied, so the list's contents at execution time are what the
        /// service receives.
        /// </summary>
        private readonly List<ElementValue> _mutations;

        /// <inheritdoc />
        protected override string ResultClassId => "MEDICAT_INFADMACT";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.InitializeAndSendEveryTime;

        /// <summary>
        /// View has no default here, but a null view is still accepted and stored.
        /// </summary>
        public UpdateAdministerActionViewData2ServiceCallDefinition(
            HiXObjectReference administerAction,
            HiXObjectReference dosageOnTimeId,
            string actionTypeCode,
            HiXObjectReference prescribeActionId,
            List<ElementValue> mutations,
            string view)
        { 
            _view = view;
            _administerAction = administerAction;
            _actionTypeCode = actionTypeCode;
            _dosageOnTimeId = dosageOnTimeId;
            _prescribeActionId = prescribeActionId;
            _mutations = mutations;
        }
        
        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Of the two names passed, the version checker's result decides which template the
            // options ask for.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync("AdministerActionDataTemplate2", "AdministerActionDataTemplate");
            // The view path is the application view folder plus the view, so a null view leaves
            // the folder string alone.
            var options = CreateQueryOptions(context, dataTemplate, ApplicationInfo.ApplicationViewFolder + _view);
            // The argument order matches the constructor's order, with options appended last.
            return await GetService(context).UpdateAdministerActionViewData2Async(_administerAction, _dosageOnTimeId, _actionTypeCode, _prescribeActionId, _mutations, options);
        }
    }
}

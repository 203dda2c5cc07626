/*
 * Wraps one request that saves changes to an infusion administer action and returns the saved
 * object together with a PostStatus. The constructor stores the identifying references, the action
 * type code, a list of element values, a batch number and an optional view. At call time
 * ExecuteCallAsync asks the version checker to pick between two template names, builds query
 * options from that template and the view path, and sends every stored value in one service call.
 * Unlike the fetch definition, it sets no EditableObjects flag on the options.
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
    /// Call definition for <see cref="IInfusionServiceAsync.UpdateAdministerActionAsync"/>
    /// </summary>
    [RequiresHasOperation(typeof(IInfusionServiceAsync), "UpdateAdministerActionAsync")]
    public class UpdateAdministerActionServiceCallDefinition : HasServiceCallDefinition<IInfusionServiceAsync, ExchangeObjectWithStatus<PostStatus>>
    {
        private readonly string _view;
        private readonly HiXObjectReference _administerActionId;
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly string _actionTypeCode;
        private readonly HiXObjectReference _prescribeActionId;
        /// <summary>
        /// Holds the caller's list itself, not a copy, so items the caller adds or removes before
        /// execution are sent too.
        /// </summary>
        private readonly List<ElementValue> _values;
        private readonly string _batchnumber;

        /// <inheritdoc />
        protected override string ResultClassId => "MEDICAT_INFADMACT";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Client;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.InitializeAndSendEveryTime;

        /// <summary>
        /// View defaults to null, and nothing here checks any argument for null or emptiness.
        /// </summary>
        public UpdateAdministerActionServiceCallDefinition(
            HiXObjectReference administerActionId,
            HiXObjectReference dosageOnTimeId,
            string actionTypeCode,
            HiXObjectReference prescribeActionId,
            List<ElementValue> values,
            string batchnumber,
            string view = null)
        {
            _view = view;
            _administerActionId = administerActionId;
            _dosageOnTimeId = dosageOnTimeId;
            _actionTypeCode = actionTypeCode;
            _prescribeActionId = prescribeActionId;
            _values = values;
            _batchnumber = batchnumber;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObjectWithStatus<PostStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Two different template names are passed, and the version checker's answer decides
            // which one the options use.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync("AdministerActionDataTemplate2", "AdministerActionDataTemplate");
            // A null view adds nothing to the concatenation, leaving only the application view
            // folder as the path.
            var options = CreateQueryOptions(context, dataTemplate, ApplicationInfo.ApplicationViewFolder + _view);
            // Arguments follow the constructor's order with options last, so adding a parameter
            // means keeping both lists aligned.
            return await GetService(context).UpdateAdministerActionAsync(
                _administerActionId,
                _dosageOnTimeId,
                _actionTypeCode,
                _prescribeActionId,
                _values,
                _batchnumber,
                options);
        }
    }
}

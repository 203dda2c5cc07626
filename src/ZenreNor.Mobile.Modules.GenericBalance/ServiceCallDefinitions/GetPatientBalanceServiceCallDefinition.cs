/*
 * Fetches one patient balance object from the generic balance service for a component definition
 * and a date range. The constructor keeps the filter values and hands the view and editable flag
 * to the base class, which prefixes the view with the application view folder. ExecuteCallAsync
 * then looks up the data template version, builds view options from it and the view, and forwards
 * the stored filters to GetPatientBalanceAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions.Base;
using ZenreNor.PlatformServices.GenericBalance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions
{
    /// <summary>
    /// Represents the definition of the get patient balance service call.
    /// </summary>
    [RequiresHasOperation(typeof(IGenericBalanceServiceAsync), "GetPatientBalanceAsync")]
    [RequiresHasDataTemplate("BalanceTemplate")]
    class GetPatientBalanceServiceCallDefinition : GenericBalanceBaseObjectServiceCallDefinition<IGenericBalanceServiceAsync>
    {
        /// <summary>
        /// Same class id as the default fluid balance call; the repository turns both results into
        /// Models.Balance.
        /// </summary>
        protected override string ResultClassId => "BALANCE_BALANCE";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionUser;

        private HiXObjectReference _componentDefinition;
        private DateTime _startDateTime;
        private DateTime _endDateTime;

        /// <summary>
        /// The component definition may be null: IsBalanceAvailable builds this call with null and
        /// DateTime.Now for both start and end.
        /// </summary>
        public GetPatientBalanceServiceCallDefinition(HiXObjectReference componentDefinition, DateTime startDateTime, DateTime endDateTime, string view, bool editable) : base(view, editable)
        {
            _componentDefinition = componentDefinition;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The version is fetched first because CreateViewOptions takes it as an argument.
            var templateVersion = await VersionChecker.DataTemplateVersionerAsync("BalanceDataTemplate", "BalanceTemplate");
            var balanceGenericServiceCallViewOptions = CreateViewOptions(context, templateVersion, View);
            // The repository passes false here, so balances are fetched as read-only objects.
            balanceGenericServiceCallViewOptions.EditableObjects = Editable;

            return await GetService(context).GetPatientBalanceAsync(_componentDefinition, _startDateTime, _endDateTime, balanceGenericServiceCallViewOptions);
        }
    }
}

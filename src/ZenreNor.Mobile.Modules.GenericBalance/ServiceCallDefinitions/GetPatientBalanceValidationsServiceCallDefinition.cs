/*
 * Fetches the collection of balance validation moments for a component definition from a start
 * time onward. The class derives straight from the collection definition rather than the generic
 * balance base, so it has no view folder prefix or editable flag. ExecuteCallAsync builds view
 * options from the context and one name string, then passes the stored values to
 * GetPatientBalanceValidationsAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.PlatformServices.GenericBalance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions
{
    /// <summary>
    /// Represents the definition of the get patient balance validations service call.
    /// </summary>
    public class GetPatientBalanceValidationsServiceCallDefinition : HasCollectionServiceCallDefinition<IGenericBalanceServiceAsync>
    {
        protected override string ResultClassId => "BALANCE_VALIDATION";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionUser;

        /// <summary>
        /// Set once in the constructor; the call takes no end date, only a start.
        /// </summary>
        private HiXObjectReference _componentDefinition;
        private DateTime _startDateTime;

        public GetPatientBalanceValidationsServiceCallDefinition(HiXObjectReference componentDefinition, DateTime startDateTime)
        {
            _componentDefinition = componentDefinition;
            _startDateTime = startDateTime;

        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the balance call, there is no template version lookup here; only the context
            // and this name are given.
            var balanceValidationServiceCallViewOptions = CreateViewOptions(context, "BalanceValidationTemplate");
            return await GetService(context).GetPatientBalanceValidationsAsync(_componentDefinition, _startDateTime, balanceValidationServiceCallViewOptions);
        }
    }
}

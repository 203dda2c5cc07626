using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;

using ZenreNor.Mobile.Modules.Billing.Publics.Models;

using ZenreNor.PlatformServices.Billing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Billing.ServiceCallDefinitions
{
    /// <summary>
    ///     This service call definition updates the current act.
    /// </summary>
    /// <seealso cref="HasServiceCallDefinition{TService, TResult}" />
    /// <seealso cref="IBillingServiceAsync" />
    /// <seealso cref="ISupportsCache" />
    [RequiresHasOperation(typeof(IBillingServiceAsync), nameof(IBillingServiceAsync.UpdateActAsync))]
    internal class GetUpdateActServiceCallDefinition
        : HasServiceCallDefinition<
            IBillingServiceAsync,
            ExchangeObjectWithStatus<PostObjectStatus>>,
            ISupportsCache
    {
        /// <summary>
        ///     The BillingAmb template.
        /// </summary>
        public const string BillingAmbTemplate = "BillingAmbTemplate";

        /// <summary>
        ///     The BillingAmb version 2 template.
        /// </summary>
        private const string BillingAmbTemplateV2 = "BillingAmbTemplateV2";

        /// <summary>
        ///     Stores the template name.
        /// </summary>
        private string _dataTemplate;

        /// <summary>
        ///     Gets the data access mode.
        /// </summary>
        /// <value>
        ///     The data access mode.
        /// </value>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.ManipulateData;

        /// <summary>
        ///     Gets the result class identifier.
        /// </summary>
        /// <value>
        ///     The result class identifier.
        /// </value>
        protected override string ResultClassId { get; } = "AMBULANT_VERRICHT";

        /// <summary>
        ///     Initializes a new instance of the <see cref="GetUpdateActServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="patient">
        ///     The patient.
        /// </param>
        /// <param name="act">
        ///     The act.
        /// </param>
        public GetUpdateActServiceCallDefinition(IPatientInfo patient, IActInfo act)
        {
            // Arguments are stored without checks and are first read when the call executes.
            Patient = patient;
            Act = act;
        }

        /// <summary>
        ///     Gets the patient.
        /// </summary>
        /// <value>
        ///     The patient.
        /// </value>
        private IPatientInfo Patient { get; }

        /// <summary>
        ///     Gets the act.
        /// </summary>
        /// <value>
        ///     The act.
        /// </value>
        private IActInfo Act { get; }

        /// <summary>
        ///     Implements the interface <see cref="ISupportsCache" />.
        /// </summary>
        /// <returns> </returns>
        IEnumerable<CacheInput> ISupportsCache.Inputs => null;

        /// <summary>
        ///     Gets the level.
        /// </summary>
        /// <value>
        ///     The level.
        /// </value>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Craft;

        /// <summary>
        ///     Executes the call asynchronous.
        /// </summary>
        /// <param name="context">
        ///     The context.
        /// </param>
        /// <returns>
        ///     The call result.
        /// </returns>
        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(
            ServiceCallContext context)
        {
            // The version 2 template is probed first, so it wins whenever both exist. The original
            // template is probed only when version 2 is missing, so up to two existence checks run
            // one after the other before the update.
            if (await VersionChecker.DataTemplatesExistsAsync(BillingAmbTemplateV2))
            {
                _dataTemplate = BillingAmbTemplateV2;
            }
            else if (await VersionChecker.DataTemplatesExistsAsync(BillingAmbTemplate))
            {
                _dataTemplate = BillingAmbTemplate;
            }

            // When neither template exists, this call does not set _dataTemplate. It then keeps
            // the value from an earlier call on this instance, or null on the first call. The view
            // folder is the application view folder with "BillingAmb" appended.
            var options = CreateViewOptions(
                context,
                _dataTemplate,
                ApplicationInfo.ApplicationViewFolder + "BillingAmb",
                ServiceDataOptions.Amsl);
            // The act is identified to the service by its object id and number. A null Act throws
            // here, not in the constructor.
            return await GetService(context).UpdateActAsync(Act.ObjectId, Act.Number, options);
        }
    }
}

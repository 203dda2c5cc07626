using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Haalt een lookup op met de keuzemogelijkheden voor het patroon van terugkerende workflows.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderConfigurationServiceAsync), nameof(IOrderConfigurationServiceAsync.GetRecurrencePatternDefinitionsAsync))]
    public class GetRecurrencePatternDefinitionsServiceCallDefinition : HasCollectionServiceCallDefinition<IOrderConfigurationServiceAsync>
    {
        /// <summary>
        /// De id van de te gebruiken workflow-definitie.
        /// </summary>
        private readonly HiXObjectReference _orderDefinitionId;

        /// <summary>
        /// De te gebruiken data template.
        /// </summary>
        private readonly string _dataTemplate;

        /// <summary>
        /// De (optioneel mee te geven) view met de configuratie.
        /// </summary>
        private readonly string _view;

        /// <summary>
        /// <see cref="ServiceQueryOptions.ClassId"/>
        /// </summary>
        protected override string ResultClassId => "ORDERCOM_TKPATRNI";

        /// <param name="orderDefinitionId">De id van de te gebruiken workflow-definitie. Het patroon is standaard voor alle workflows van dezelfde definitie geldig.</param>
        /// <param name="dataTemplate">De data template die aangeeft welke gegevens over het patroon worden opgehaald.</param>
        /// <param name="view">De (optionele) view met de configuratie.</param>
        public GetRecurrencePatternDefinitionsServiceCallDefinition(HiXObjectReference orderDefinitionId, string dataTemplate, string view = null)
        {
            // The recurrence pattern is tied to the workflow definition, so every workflow of that
            // definition shares these choices.
            _orderDefinitionId = orderDefinitionId;
            // Unlike the other lookups here, the caller supplies the template, so this class has
            // no RequiresHasDataTemplate attribute to check it.
            _dataTemplate = dataTemplate;
            // The view may be null; it is later appended to the application view folder rather
            // than passed on by itself.
            _view = view;
        }

        /// <summary>
        /// <see cref="ServiceCallDefinition.Level"/>
        /// </summary>
        protected override ClientActionHelperLevel Level
        {
            // Uses the same Important level as the other workflow lookups.
            get { return ClientActionHelperLevel.Important; }
        }

        /// <summary>
        /// <see cref="ServiceCallDefinition.ExecuteCall(ZenreNor.Mobile.Core.Data.ServiceCallContext)"/>
        /// </summary>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name is prefixed with the application view folder, so callers pass only the
            // name. With a null view, string interpolation leaves just the folder path.
            var options = CreateQueryOptions(context, _dataTemplate, $"{ApplicationInfo.ApplicationViewFolder}{_view}");
            // This calls the configuration service rather than the order service, and the class
            // has no IPerformLiveCallDuringOfflineMode marker, unlike the other lookups here.
            return await GetService(context).GetRecurrencePatternDefinitionsAsync(_orderDefinitionId, options);
        }
    }
}

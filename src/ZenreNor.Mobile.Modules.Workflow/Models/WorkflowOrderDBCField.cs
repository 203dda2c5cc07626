namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading.Tasks;

    using Core.Data;
    using Publics.Models;

    using Modules.Billing.Publics.Models;

    using PlatformServices.Shared.Protocol;

    using Classes;

    internal class WorkflowOrderDBCField : WorkflowOrderObjectField, IDisposable
    {
        /// <summary>
        /// No extra constructor arguments; the lookup is filled later by UpdateLookup.
        /// </summary>
        public WorkflowOrderDBCField(ExchangeObject dataSource)
            : base(dataSource, (ILookupProvider)null, null)
        {
        }

        /// <summary>
        /// De data die het veld beïnvloed.
        /// </summary>
        internal DBCRelatedOrderData RelatedWorkflowData
        {
            get => _relatedWorkflowData;
            set
            {
                // Handlers are attached every time this is set and old data is not unhooked, so
                // setting it twice subscribes twice.
                _relatedWorkflowData = value;
                if (_relatedWorkflowData != null)
                {
                    var locationField = _relatedWorkflowData.LocationField;
                    if (locationField != null)
                    {
                        locationField.OnValueChanged += RelatedFieldValueChanged;
                    }

                    var requestingPhysicianField = _relatedWorkflowData.RequestingPhysicianField;
                    if (requestingPhysicianField != null)
                    {
                        requestingPhysicianField.OnValueChanged += RelatedFieldValueChanged;
                    }

                    var startDateField = _relatedWorkflowData.StartDateField;
                    if (startDateField != null)
                    {
                        startDateField.OnValueChanged += RelatedFieldValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Wordt aangeroepen als een veld dat het DBC-field beïnvloedt verandert.
        /// </summary>
        /// <param name="field">Het veld.</param>
        /// <param name="oldValue">De oude waarde.</param>
        /// <param name="newValue">De nieuwe waarde.</param>
        /// <returns>Een al dan niet awaitable taak.</returns>
        private async Task RelatedFieldValueChanged(IWorkflowOrderField field, object oldValue, object newValue)
        {
            // Every change to location, requesting physician or start date reloads the billing
            // code lookup.
            await UpdateLookup();
        }

        /// <summary>
        /// Ververst de lookup.
        /// </summary>
        public async Task UpdateLookup()
        {
            // RelatedWorkflowData must be set first; a null here throws.
            var requestingPhysician = RelatedWorkflowData.RequestingPhysician;
            var startDate = RelatedWorkflowData.StartDate;
            var location = RelatedWorkflowData.Location;
            // Without both a requesting physician and a location no lookup can be made, so the
            // options are cleared.
            if (requestingPhysician?.IsVoid == false && location?.IsVoid == false)
            {
                LookupServiceCaller = OrderRepository
                    .GetDBCLookupForWorkflow(RelatedWorkflowData.Order.ObjectId, requestingPhysician, location, startDate)
                    .AsPager();

                // Only the first page is fetched; the current value is checked against that page
                // alone.
                var callResult = await LookupServiceCaller.ExecuteAsync();
                if (callResult?.Result != null)
                {
                    UpdateCurrentValue(callResult);
                }
            }
            else
            {
                LookupServiceCaller = null;
            }
        }

        /// <summary>
        /// Update de huidige waarde met verkregen informatie om te kijken of een waarde kan worden automatisch gevuld,
        /// als dit niet mogelijk is wordt de huidige waarde op null gezet als die niet meer binnen de opties valt.
        /// </summary>
        /// <param name="callResult">De verkregen data.</param>
        private void UpdateCurrentValue(ServiceCallResult<System.Collections.Generic.IEnumerable<IObjectModel>> callResult)
        {
            // A chosen value that is no longer in the new options is cleared so an outdated
            // billing code is not sent.
            if (Value != null && !Value.ObjectId.IsVoid && !LookupPageContainsObject(Value))
            {
                Value = null;
            }

            // Taking two is enough to tell whether there is exactly one option.
            var elementsInPage = callResult.Result.Take(2).ToList();

            // When there is no value and exactly one option, that option is picked automatically.
            if ((Value == null || Value.ObjectId.IsVoid) && elementsInPage.Count() == 1 &&
                elementsInPage.FirstOrDefault() is IDBC dbc)
            {
                Value = dbc;
            }
        }

        /// <summary>
        /// Controleert of de lijst met waarden van het veld het opgegeven <see cref="IObjectModel" /> object bevat.
        /// </summary>
        /// <param name="obj">Het <see cref="IObjectModel" /> object om te controleren.</param>
        /// <returns><c>true</c> wanneer het object voorkomt in de lijst, anders <c>false</c>.</returns>
        private bool LookupPageContainsObject(IObjectModel obj)
        {
            var lookupValues = LookupServiceCaller?.DataSource;
            return obj != null && lookupValues != null && lookupValues.Any(item => obj.ObjectId.Equals(item.ObjectId));
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Removes the same three handlers added in RelatedWorkflowData so the related fields
            // stop keeping this field alive.
            if (_relatedWorkflowData != null)
            {
                var locationField = _relatedWorkflowData.LocationField;
                if (locationField != null)
                {
                    locationField.OnValueChanged -= RelatedFieldValueChanged;
                }

                var requestingPhysicianField = _relatedWorkflowData.RequestingPhysicianField;
                if (requestingPhysicianField != null)
                {
                    requestingPhysicianField.OnValueChanged -= RelatedFieldValueChanged;
                }

                var startDateField = _relatedWorkflowData.StartDateField;
                if (startDateField != null)
                {
                    startDateField.OnValueChanged -= RelatedFieldValueChanged;
                }
            }
        }

        /// <summary>
        /// De relatie met andere velden die het veld beïnvloeden.
        /// </summary>
        private DBCRelatedOrderData _relatedWorkflowData;
    }
}

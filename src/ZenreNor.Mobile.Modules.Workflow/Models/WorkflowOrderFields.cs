/*
 * Wraps an exchange object's field list as typed workflow order fields and derives two observable
 * subsets from them: fields the user must see, and optional ones. CreateField routes the Fields
 * collection through a factory that picks a field class by its "Veldnaam" value, hooks
 * value-change handling, and records the requester, location and start date fields in shared DBC
 * data. InitializeOrderFields must run before either subset fills: it seeds values from the
 * workflow, initializes the supported fields, prepares the setting-linked and DBC fields, then
 * sets the initialized flag and invalidates. A change to the Setting field reruns visibility, and
 * every value change is broadcast as a message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Classes;
using ZenreNor.Mobile.Modules.Workflow.Models.LookupProviders;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics.Enums;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using static ZenreNor.Mobile.Modules.Workflow.Constants;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <inheritdoc cref="IWorkflowOrderFields" />
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CA2213:Disposable fields should be disposed", Justification = "False-positive, the fields are being disposed in the method 'Dispose'")]
    internal class WorkflowOrderFields : ObjectModel, IWorkflowOrderFields, IDisposable
    {
        /// <summary>
        /// Resolved from RepositoryService on every access instead of being cached.
        /// </summary>
        private IOrderRepository OrderRepository => RepositoryService.GetRepository<IOrderRepository>();

        /// <summary>
        /// Replaced by the workflow passed to InitializeOrderFields. It is read by the lookups
        /// created in the converter and put into change messages.
        /// </summary>
        private IWorkflow _workflow;

        private readonly IContextFilter _contextFilter;
        private readonly bool _isNewOrder;
        /// <summary>
        /// Dirty flag set by InvalidateVisibleFields. The VisibleFields getter reconciles lazily on
        /// its next read and then clears the flag.
        /// </summary>
        private bool _visibleFieldsInvalidated = false;
        private ObservableCollection<IWorkflowOrderField> _visibleFields;
        /// <summary>
        /// Same lazy dirty flag as above, for OptionalFields.
        /// </summary>
        private bool _optionalFieldsInvalidated = false;
        private ObservableCollection<IWorkflowOrderField> _optionalFields;

        /// <summary>
        /// Gates both subset generators: until InitializeOrderFields finishes, they yield nothing.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Filled by the converter as the requester, location and start date fields are created. It
        /// is handed to the DBC field in PrepareDBCField.
        /// </summary>
        private readonly DBCRelatedOrderData _dbcRelatedData;

        /// <summary>
        ///     Initialization of a new instance of the <see cref="WorkflowOrderFields" /> class.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="workflow">The workflow.</param>
        /// <param name="contextFilter">The current context.</param>
        /// <param name="isNewOrder">Flag denoting whether the workflow will be created or modified</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Security", "CA5394:Do not use insecure randomness", Justification = "Not used in a security sensitive context.")]
        public WorkflowOrderFields(ExchangeObject dataSource, IWorkflow workflow, IContextFilter contextFilter, bool isNewOrder) : base(dataSource)
        {
            _workflow = workflow;
            // Created before any field exists so that the converter can register fields into it.
            _dbcRelatedData = new DBCRelatedOrderData(workflow);
            _contextFilter = contextFilter;
            _isNewOrder = isNewOrder;
        }

        /// <inheritdoc />
        public IEnumerable<IWorkflowOrderField> Fields => this[nameof(Fields)].Value as IEnumerable<IWorkflowOrderField>;

        /// <summary>
        /// Yields initialized, supported fields that are either mandatory, or optional but required
        /// without a valid value. For example, an optional required field that is still empty shows
        /// here. Once it holds a valid value and the lists are invalidated, it moves to the
        /// optional list.
        /// </summary>
        private IEnumerable<IWorkflowOrderField> GetVisibleFields()
        {
            if (!_initialized)
                yield break;

            // Each field is cast to IWorkflowOrderFieldInternal. A field that did not implement it
            // would throw InvalidCastException.
            foreach (var field in Fields.Where(field => ((IWorkflowOrderFieldInternal)field).IsInitialized &&
                     (field.Visibility == OrderFieldVisibility.Mandatory ||
                     field.Visibility == OrderFieldVisibility.Optional && field.Required && !field.HasValidValue) &&
                     field.OrderFieldType != OrderFieldTypes.Unsupported))
                yield return field;
        }

        /// <inheritdoc />
        public ObservableCollection<IWorkflowOrderField> VisibleFields
        {
            get
            {
                // The first read takes a snapshot. Before initialization this is an empty
                // collection, which is filled later through invalidation.
                if (_visibleFields == null)
                {
                    _visibleFields = new ObservableCollection<IWorkflowOrderField>(GetVisibleFields());
                }

                if (_visibleFieldsInvalidated)
                {
                    // The existing collection is reconciled in place rather than replaced, so
                    // bound views keep the same instance and see only remove and add
                    // notifications. Newly visible fields are appended at the end, so their order
                    // can differ from Fields.
                    var newFields = GetVisibleFields().ToList();

                    // ToList materializes the removals first, because removing from the collection
                    // while enumerating it would throw.
                    foreach (var f in _visibleFields
                        .Where(f => !newFields.Contains(f))
                        .ToList())
                    {
                        _visibleFields.Remove(f);
                    }

                    // This enumerates newFields, not _visibleFields, so adding inside the loop is
                    // allowed. The Contains check prevents duplicates.
                    foreach (var f in newFields.Where(f => !_visibleFields.Contains(f)))
                    {
                        _visibleFields.Add(f);
                    }

                    _visibleFieldsInvalidated = false;
                }

                return _visibleFields;
            }
        }

        /// <summary>
        /// Complements the optional branch of GetVisibleFields. An initialized, supported optional
        /// field appears here when it is not required, or is required and valid. So at any time it
        /// sits in exactly one of the two lists.
        /// </summary>
        private IEnumerable<IWorkflowOrderField> GetOptionalFields()
        {
            if (!_initialized)
                yield break;

            foreach (var field in Fields.Where(field => ((IWorkflowOrderFieldInternal)field).IsInitialized && 
            field.Visibility == OrderFieldVisibility.Optional &&
                       field.OrderFieldType != OrderFieldTypes.Unsupported &&
                                    (!field.Required || (field.Required && field.HasValidValue))))
                yield return field;
        }

        /// <inheritdoc />
        public ObservableCollection<IWorkflowOrderField> OptionalFields
        {
            get
            {
                if (_optionalFields == null)
                {
                    _optionalFields = new ObservableCollection<IWorkflowOrderField>(GetOptionalFields());
                }

                if (_optionalFieldsInvalidated)
                {
                    var newFields = GetOptionalFields().ToList();

                    foreach (var field in _optionalFields
                        .Where(f => !newFields.Contains(f))
                        .ToList())
                    {
                        _optionalFields.Remove(field);
                    }

                    foreach (var f in newFields.Where(f => !_optionalFields.Contains(f)))
                    {
                        _optionalFields.Add(f);
                    }

                    _optionalFieldsInvalidated = false;

                    // HasOptionalFields is notified only after a reconcile. Reading
                    // HasOptionalFields itself goes through this getter, so it triggers the
                    // reconcile too.
                    RaisePropertyChanged(nameof(HasOptionalFields));
                }

                return _optionalFields;
            }
        }

        /// <inheritdoc />
        public bool HasOptionalFields => OptionalFields.Any();

        /// <inheritdoc />
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            // Only Fields gets the typed collection built by the factory below; every other field
            // uses the base behaviour.
            if (name == nameof(Fields))
                return new CollectionObjectModelField<IWorkflowOrderField>(
                    name,
                    field,
                    GetWorkflowOrderFieldForExchangeObject,
                    this);

            return base.CreateField(name, field);
        }

        /// <summary>
        /// Read by the converter at the moment a DBC field is created. A field built while this is
        /// false becomes an unsupported field and stays one.
        /// </summary>
        internal bool IsDBCFieldSupported { get; set; } = false;

        internal async Task InitializeOrderFields(IWorkflow workflow)
        {
            // The workflow given here replaces the one from the constructor for all later steps.
            _workflow = workflow;

            // Materialized once so that value seeding and asynchronous initialization work on the
            // same fields.
            var supportedFields = Fields.Where(field => field.OrderFieldType != OrderFieldTypes.Unsupported).ToList();

            foreach (var field in supportedFields)
            {
                // For a new order, "Omschrijving" gets no value from the workflow; every other
                // supported field is seeded.
                if (!_isNewOrder || !field.FieldName.Equals("Omschrijving"))
                {
                    if (field.FieldName.Equals("Aanvrager"))
                    {
                        var objectField = field as WorkflowOrderObjectField;
                        // Legacy search is chosen only when the current lookup's service caller is
                        // not searchable and the repository reports legacy physician search as
                        // supported. The && skips the repository call when the caller is
                        // searchable. In the legacy case the lookup provider is swapped for the
                        // searchable physician one.
                        objectField.UseLegacySearch = !await DataProvider.IsSearchableAsync(objectField.LookupProvider?.ServiceCaller) && 
                            await OrderRepository.IsLegacySearchForPhysiciansLookupSupported();
                        if (objectField.UseLegacySearch)
                        {
                            objectField.LookupProvider = new SearchableRequestingPhysicianLookupProvider(_workflow);
                        }
                    }
                    // The value is seeded after any lookup swap, so it goes to the field's final
                    // configuration.
                    field.InitializeValue(workflow.GetFieldValue(field.FieldName));
                }
            }

            // If any field's initialization throws, the exception propagates and _initialized
            // never becomes true, so both lists stay empty.
            await InitializeSupportedFieldsAsync(supportedFields);
            // Set only after asynchronous initialization, then invalidated, so the next read of
            // either list fills it with fully initialized fields.
            _initialized = true;
            InvalidateVisibleFields();
        }

        /// <summary>
        /// This method loads the availabilty for all the available fields.
        /// Only after this has completed, the order is in a save state.
        /// </summary>
        /// <param name="fields">The fields the user can fill/select.</param>
        private async Task InitializeSupportedFieldsAsync(IEnumerable<IWorkflowOrderField> fields)
        {
            // All fields initialize concurrently. The setting-linked and DBC preparation run only
            // after every field has finished.
            await Task.WhenAll(fields.Select(field => field.InitializeAsync()));
            
                // Uses the workflow's current Setting to decide the setting-linked field's
                // visibility.
                await PrepareSettingLinkedObjectField(_workflow);

                // Relies on the converter having already filled _dbcRelatedData while the fields
                // were created.
                PrepareDBCField(_workflow, fields);
        }

        /// <summary>
        /// This method loads the availability of the linked object dependent on the setting.
        /// </summary>
        /// <param name="workflow">Workflow that requests the linked object availability</param>
        private async Task PrepareSettingLinkedObjectField(IWorkflow workflow)
        {
            // Only the first setting-linked field is considered.
            var settingLinkedObjectField = Fields.OfType<ISettingLinkedObjectField>().FirstOrDefault();

            // False when no such field exists. The lists are invalidated only when
            // ReinitializeVisibility reports a change.
            var isSettingUpdated = settingLinkedObjectField != null && await settingLinkedObjectField.ReinitializeVisibility(workflow.Setting, workflow);

            if (isSettingUpdated) InvalidateVisibleFields();
        }

        /// <summary>
        /// This method loads the requesting physician and start date for dbc determination, and creates lookup
        /// </summary>
        /// <param name="workflow">Workflow that requests the linked object availability</param>
        /// <param name="fields">Workflow Fields to update the dbcField</param>
        private void PrepareDBCField(IWorkflow workflow, IEnumerable<IWorkflowOrderField> fields)
        {
            // A DBC field of this type exists only if IsDBCFieldSupported was true when it was
            // converted.
            var dbcField = fields.OfType<WorkflowOrderDBCField>().FirstOrDefault();

            if (dbcField != null)
            {
                dbcField.RelatedWorkflowData = _dbcRelatedData;
                dbcField.UpdateLookup();
            }
        }

        /// <summary>
        /// Method to get a workflow order field using the current exchange object.
        /// </summary>
        /// <param name="obj"> The exchange object containing all the information of the current workflow.</param>
        /// <returns>Specific implementation of a workflow order field.</returns>
        private IWorkflowOrderField GetWorkflowOrderFieldForExchangeObject(ExchangeObject obj)
        {
            var field = ConvertExchangeObjectToWorkflowOrderField(obj);

            // Every created field is subscribed here, and Dispose unsubscribes it.
            field.OnValueChanged += OrderFieldValueChanged;

            return field;
        }



        /// <summary>
        /// nameof(WorkflowFieldNames.Setting) is the string "Setting". Unlike initialization, the
        /// workflow argument is null here, and the lists are invalidated whatever
        /// ReinitializeVisibility returns. Every change, including Setting, is then sent as an
        /// OrderFieldValueChangedMessage with this object as sender.
        /// </summary>
        private async Task OrderFieldValueChanged(IWorkflowOrderField field, object oldValue, object newValue)
        {
            if (field.FieldName == nameof(WorkflowFieldNames.Setting))
            {
                var settingLinkedObjectField = this.Fields.OfType<ISettingLinkedObjectField>().FirstOrDefault();
                if (settingLinkedObjectField != null)
                    await settingLinkedObjectField.ReinitializeVisibility(newValue as IObjectModel, null);

                InvalidateVisibleFields();
            }

            ServiceLocator.Default.GetService<IMessagingService>().Send(
                new OrderFieldValueChangedMessage(
                    _workflow,
                    field.FieldName,
                    oldValue,
                    newValue),
                this
            );
        }

        /// <summary>
        /// Method that converts an exchange object to a workflow order field.
        /// </summary>
        /// <param name="obj"> The exchange object containing all the information of the current workflow.</param>
        /// <returns>Specific implementation of an workflow order field based on the conditions</returns>
        private IWorkflowOrderFieldInternal ConvertExchangeObjectToWorkflowOrderField(ExchangeObject obj)
        {
            // The field class is chosen by the "Veldnaam" value. Unknown names become unsupported
            // fields, which are filtered out of both lists.
            var internalFieldName = obj.GetField("Veldnaam", true).Value.AsString();
            switch (internalFieldName)
            {
                case "Aanvrager":
                    // Defaults to the context physician when a context is present, and is recorded
                    // for DBC determination.
                    var requestingPhysiciansField = new WorkflowOrderObjectField(
                        obj,
                        new RequestingPhysicianLookupProvider(_workflow),
                        _contextFilter?.Physician);

                        _dbcRelatedData.RequestingPhysicianField = requestingPhysiciansField;
                    
                    return requestingPhysiciansField;
                        
                case "AanvragendeAfdeling":
                    // Defaults to the context department when a context is present.
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetRequestingDepartmentsLookupForWorkflow(_workflow.ObjectId).AsPager(), _contextFilter?.Department);
                case "AfwijkendeTBI":
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetChargeOrganizationsLookupForWorkflow(_workflow.ObjectId).AsPager());
                case "Locatie":
                    // Defaults to the context location, and is recorded for DBC determination.
                    var locationsField = new WorkflowOrderObjectField(
                        obj, 
                        OrderRepository.GetLocationsLookupForWorkflow(_workflow.ObjectId).AsPager(), _contextFilter?.Location);

                    _dbcRelatedData.LocationField = locationsField;
      
                    return locationsField;
                case "NamensRol":
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetRolesLookupForWorkflow(_workflow.ObjectId).AsPager());
                case "Ontvanger":
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetRecipientsLookupForWorkflow(_workflow.ObjectId).AsPager());
                case "Prioriteit":
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetPrioritiesLookupForWorkflow(_workflow.ObjectId).AsPager());
                case "Setting":
                    // Changes to this field go through the Setting branch of
                    // OrderFieldValueChanged.
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetConsultSettingsLookupForWorkflow(_workflow.ObjectId).AsPager());
                case "SettingLinkedObject":
                    return new WorkflowOrderSettingLinkedObjectField(obj);
                case "Terugkeerpatroon":
                    return new WorkflowOrderObjectField(
                    obj,
                    OrderRepository.GetRecurrencePatternsLookupForWorkflow(_workflow.ObjectId).AsPager());
                case "Einddatum":
                    return new WorkflowOrderDateField(obj);
                // Only "StartDatum" lands in StartDateField for DBC determination.
                case "StartDatum":
                    var dateField = new WorkflowOrderDateField(obj);

                    _dbcRelatedData.StartDateField = dateField;
                    
                    return dateField;
                case "EinddatumTijd":
                    return new WorkflowOrderDateTimeField(obj);
                case "StartDatumTijd":
                    // Of "StartDatum" and "StartDatumTijd", the last one created wins the
                    // StartDateField slot.
                    var dateTimeField = new WorkflowOrderDateTimeField(obj);

                    _dbcRelatedData.StartDateField = dateTimeField;
                    
                    return dateTimeField;
                case "StartTijd":
                case "Eindtijd":
                    // Start and end times share the same time field class.
                    return new WorkflowOrderTimeField(obj);
                case "GewensteDuur":
                    return new WorkflowOrderPreferredDurationField(obj);
                case "Contactnummer":
                case "Seinnummer":
                case "Rapportagenummer":
                case "Omschrijving":
                    // Create a field string type.
                    return new WorkflowOrderStringField(obj);
                case "Opmerking":
                    return new WorkflowOrderMemoField(obj);
                // The DBC field type depends on IsDBCFieldSupported at the moment of creation.
                case "DBC":
                    // Create a field dbc type.
                    return IsDBCFieldSupported ? (IWorkflowOrderFieldInternal)new WorkflowOrderDBCField(obj) :
                        new WorkflowOrderUnsupportedField(obj);
                default:
                    return new WorkflowOrderUnsupportedField(obj);
            }
        }

        /// <inheritdoc />
        public void InvalidateVisibleFields()
        {
            // Only flags are set and notifications raised; the actual recomputation waits until
            // each getter is read.
            _visibleFieldsInvalidated = true;
            _optionalFieldsInvalidated = true;
            RaisePropertyChanged(nameof(VisibleFields));
            RaisePropertyChanged(nameof(OptionalFields));
        }

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            // Check validity of all fields
            var result = Fields.Select(f => f.ValidateAsync().Result).ToList().Any(vr => !vr.IsValid)
                ? ValidationResult.CreateError(ResourceService.GetResource("Workflow", "PleaseCheckFields"))
                : ValidationResult.CreateValid();

            // The result above waits on each field's ValidateAsync synchronously through Result.
            // ToList validates every field before Any checks them. Any invalid field produces one
            // generic resource message, returned as an already completed task.
            return Task.FromResult(result);
        }

        /// <summary>
        ///     Handles the dispose.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribes each field's value handler before disposing the fields that are
            // disposable.
            foreach (var field in Fields)
            {
                if (field is IWorkflowOrderFieldInternal internalField)
                    internalField.OnValueChanged -= OrderFieldValueChanged;

                (field as IDisposable)?.Dispose();
            }
        }
    }
}

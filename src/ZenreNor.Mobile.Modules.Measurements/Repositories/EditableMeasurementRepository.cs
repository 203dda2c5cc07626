/*
 * Builds service callers for editing draft measurements: creating a draft from a template or an
 * existing measurement, updating single values, date or time, turning a draft into a measurement,
 * and deleting a draft. Every method only wraps a service call definition in a caller from
 * Factory; nothing is sent until the caller returned is executed. The template path and the
 * field-update path each pick their definition by matching a string, and throw on any string they
 * don't know. The availability check reuses the template path rather than a separate call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions.EditableMeasurement;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Repositories {
    internal class EditableMeasurementRepository : Repository, IEditableMeasurementRepository {
        /// <summary>
        /// Resolved through the service locator on every read, since the property is
        /// expression-bodied; no instance is cached here.
        /// </summary>
        public static IEditableMeasurementRepository Instance => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IEditableMeasurementRepository>();

        /// <summary>
        /// Availability is judged only by the by-template caller built for class id
        /// METINGEN_PARSJABL with no context or options; the caller is asked whether it is
        /// available but is never executed.
        /// </summary>
        public Task<bool> EditableMeasurementFunctionsAvailableAsync() => GetAddMeasurementDraftByTemplateServiceCaller(new HiXObjectReference("METINGEN_PARSJABL"), null, null).IsAvailableAsync();

        public IServiceCaller<IEditableMeasurement> GetAddMeasurementDraftByTemplateServiceCaller(HiXObjectReference templateId, HiXObjectReference? contextId, HasOptions? hasOptions = null) {
            // Exact, case-sensitive match on ClassId; each of the three ids selects its own
            // definition, but all return EditableMeasurement objects exposed as
            // IEditableMeasurement.
            switch (templateId.ClassId) {
                case "METINGEN_PARSJABL":
                    return Factory.CreateObjectServiceCaller<IEditableMeasurement, EditableMeasurement>(new AddDraftMeasurementByMeasurementTemplateServiceCallDefinition(templateId, contextId, hasOptions));
                case "METINGEN_SJABVERZ":
                    return Factory.CreateObjectServiceCaller<IEditableMeasurement, EditableMeasurement>(new AddDraftMeasurementByCombinedTemplateServiceCallDefinition(templateId, contextId, hasOptions));
                case "METINGEN_PARAMS":
                    return Factory.CreateObjectServiceCaller<IEditableMeasurement, EditableMeasurement>(new AddDraftMeasurementByParameterObjectServiceCallDefinition(templateId, contextId, hasOptions));
            }
            // Any other class id throws here, while the caller is being built and before any
            // service call is made.
            throw new ArgumentException($"ClassID {templateId.ClassId} is not supported");
        }

        public IServiceCaller<IEditableMeasurement> GetAddMeasurementDraftByMeasurementServiceCaller(HiXObjectReference measurementId, HasOptions? hasOptions = null) => Factory.CreateObjectServiceCaller<IEditableMeasurement, EditableMeasurement>(new AddDraftMeasurementByExistingMeasurementServiceCallDefinition(measurementId, hasOptions));

        /// <summary>
        /// The field name chooses the definition that carries the value; the name itself is also
        /// passed on, so a shared definition can tell which field to write.
        /// </summary>
        public IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> GetUpdateFieldValueForMeasurementServiceCaller(HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object? value, HasOptions? hasOptions = null) {
            UpdateFieldValueForMeasurementServiceCallDefinition updateFieldValueForMeasurementServiceCallDefinition;
            switch (field) {
                case "BOOLEAN1":
                    updateFieldValueForMeasurementServiceCallDefinition = new UpdateBooleanValueForMeasurementAndReturnNewValuesServiceCallDefinition(measurementId, parameterId, field, value, hasOptions);
                    break;
                case "DATA1":
                    updateFieldValueForMeasurementServiceCallDefinition = new UpdateTextValueForMeasurementAndReturnNewValuesServiceCallDefinition(measurementId, parameterId, field, value, hasOptions);
                    break;
                case "ExtraInfo":
                    updateFieldValueForMeasurementServiceCallDefinition = new UpdateExtraInfoValueForMeasurementAndReturnNewValuesServiceCallDefinition(measurementId, parameterId, field, value, hasOptions);
                    break;
                case "ExtraInfoObject":
                    updateFieldValueForMeasurementServiceCallDefinition = new UpdateExtraInfoObjectValueForMeasurementAndReturnNewValuesServiceCallDefinition(measurementId, parameterId, field, value, hasOptions);
                    break;
                case "FLOAT1":
                case "FLOAT2":
                case "FLOAT3":
                    // FLOAT1, FLOAT2 and FLOAT3 share one definition and are told apart only by
                    // the field argument.
                    updateFieldValueForMeasurementServiceCallDefinition = new UpdateFloatValueForMeasurementAndReturnNewValuesServiceCallDefinition(measurementId, parameterId, field, value, hasOptions);
                    break;
                default:
                    // Field names are matched case-sensitively, so "float1" or any name not listed
                    // above throws here.
                    throw new NotImplementedException();
            }

            // A plain caller rather than an object caller, so the list of parameter values comes
            // back as the definition yields it, with no mapping to a model type.
            return Factory.CreateServiceCaller(updateFieldValueForMeasurementServiceCallDefinition);
        }

        /// <summary>
        /// The date is not tied to a parameter; it is set on the measurement as a whole.
        /// </summary>
        public IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> GetUpdateDateValueForMeasurementServiceCaller(HiXObjectReference measurementId, DateTime date, HasOptions? hasOptions = null) => Factory.CreateServiceCaller(new UpdateDateValueForMeasurementServiceCallDefinition(measurementId, date, hasOptions));

        public IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> GetUpdateTimeValueForMeasurementServiceCaller(HiXObjectReference measurementId, DateTime time, HasOptions? hasOptions = null) => Factory.CreateServiceCaller(new UpdateTimeValueForMeasurementServiceCallDefinition(measurementId, time, hasOptions));

        public IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetConvertDraftToMeasurementServiceCaller(HiXObjectReference draftId, HasOptions? hasOptions = null) => Factory.CreateServiceCaller(new ConvertDraftToMeasurementServiceCallDefinition(draftId, hasOptions));

        /// <summary>
        /// Unlike the other methods, delete takes no options.
        /// </summary>
        public IServiceCaller<bool> GetDeleteDraftMeasurementServiceCaller(HiXObjectReference measurementId) => Factory.CreateServiceCaller(new DeleteDraftMeasurementServiceCallDefinition(measurementId));
    }
}

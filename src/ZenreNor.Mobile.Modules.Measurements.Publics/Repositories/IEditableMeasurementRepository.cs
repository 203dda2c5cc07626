using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Repositories {
  /// <summary>
  /// Contract for editing measurements as drafts on the server. A draft is started from a template
  /// within a context, or copied from an existing measurement. It is then edited one field, date or
  /// time at a time, and finally either converted to a measurement or deleted. Each update returns
  /// a list of parameter values with validation info, so the client can show validation results
  /// after every edit. Conversion returns a post status rather than a bool, so a draft that fails
  /// to convert is reported through that status. Each method returns a service caller instead of a
  /// result. Call EditableMeasurementFunctionsAvailableAsync first, because the other methods
  /// depend on those server functions being present. Where hasOptions is an optional parameter, it
  /// defaults to null. The delete method takes no hasOptions at all.
  /// </summary>
  public interface IEditableMeasurementRepository : IRepository {
    /// <summary>
    /// Returns true when functions related to Editable Measurements are available
    /// </summary>
    Task<bool> EditableMeasurementFunctionsAvailableAsync();
    /// <summary>
    /// Returns a new Editable Measurement based on a template.
    /// </summary>
    /// <param name="templateId">ID of the measurement template</param>
    /// <param name="contextId">ID of the context</param>
    /// <param name="hasOptions">HASOptions that need to be used</param>
    IServiceCaller<IEditableMeasurement> GetAddMeasurementDraftByTemplateServiceCaller(
      HiXObjectReference templateId, HiXObjectReference contextId, HasOptions.HasOptions hasOptions = null);

    /// <summary>
    /// Copies an existing measurement to a new draft
    /// </summary>
    /// <param name="measurementId">ID of the measurement</param>
    /// <param name="hasOptions">HASOptions that need to be used</param>
    IServiceCaller<IEditableMeasurement> GetAddMeasurementDraftByMeasurementServiceCaller(
      HiXObjectReference measurementId, HasOptions.HasOptions hasOptions = null);

    /// <summary>
    /// Updates the value field for the measurement parameter.
    /// </summary>
    /// <param name="measurementId">ID of the measurement draft</param>
    /// <param name="parameterId">ID of the parameter</param>
    /// <param name="field">Field that will be updated</param>
    /// <param name="value">Value of the field</param>
    /// <param name="hasOptions">HASOptions that need to be used</param>
    IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> GetUpdateFieldValueForMeasurementServiceCaller(
      HiXObjectReference measurementId, HiXObjectReference parameterId, string field, object value, 
      HasOptions.HasOptions hasOptions = null);

    /// <summary>
    /// Updates the value for the date field of a time stamp / table.
    /// </summary>
    /// <param name="objectId">ID of the measurement or time stamp</param>
    /// <param name="date">Date to set</param>
    /// <param name="hasOptions">HASOptions that need to be used</param>
    IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> GetUpdateDateValueForMeasurementServiceCaller(
      HiXObjectReference objectId, DateTime date, HasOptions.HasOptions hasOptions = null);

    /// <summary>
    /// Updates the value for the time field of a time stamp / table.
    /// </summary>
    /// <param name="objectId">ID of the measurement or time stamp</param>
    /// <param name="date">Date to set</param>
    /// <param name="hasOptions">HASOptions that need to be used</param>
    IServiceCaller<List<ParameterValueExtendedExchangeObjectWithValidationInfo>> GetUpdateTimeValueForMeasurementServiceCaller(
      HiXObjectReference objectId, DateTime date, HasOptions.HasOptions hasOptions = null);

    /// <summary>
    /// Tries to convert the measurement draft to a measurement
    /// </summary>
    /// <param name="draftId">ID of the measurement draft</param>
    /// <param name="hasOptions">HASOptions that need to be used</param>
    IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetConvertDraftToMeasurementServiceCaller(
      HiXObjectReference draftId, HasOptions.HasOptions hasOptions = null);

    /// <summary>
    /// Deletes an existing draft measurement
    /// </summary>
    /// <param name="measurementId">ID of the measurement draft</param>
    IServiceCaller<bool> GetDeleteDraftMeasurementServiceCaller(HiXObjectReference measurementId);
  }
}

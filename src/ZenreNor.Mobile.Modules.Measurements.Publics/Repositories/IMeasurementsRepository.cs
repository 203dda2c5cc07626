using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Repositories {

  /// <summary>
  /// Low level repository which uses pass through to the MediGrams service.
  /// Based on the applications repository. To get measures 
  /// and insert new measures.
  /// </summary>
  public interface IMeasurementsRepository : IRepository {
    /// <summary>
    /// Returns a template
    /// </summary>
    /// <param name="templateReference">ID of the template</param>
    /// <param name="dataTemplate">Datatemplate the parameter must use</param>
    /// <param name="view">View on the datatemplate</param>
    IServiceCaller<IMeasurementTemplate> GetMeasurementTemplateServiceCaller(HiXObjectReference templateReference, string dataTemplate, string view);

    /// <summary>
    /// Returns a combined template
    /// </summary>
    /// <param name="templateReference">ID of the template</param>
    /// <param name="contextId">The context object better known as the patient.</param>
    /// <param name="dataTemplate">Datatemplate the parameter must use</param>
    /// <param name="view">View on the datatemplate</param>
    IServiceCaller<IMeasurementCombinedTemplate> GetCombinedTemplateServiceCaller(HiXObjectReference templateReference, 
      HiXObjectReference contextId, string dataTemplate, string view);

    /// <summary>
    /// Returns a list of all the available tables and input templates
    /// </summary>
    /// <param name="dataTemplate">Datatemplate the parameter must use</param>
    /// <param name="view">View on the datatemplate</param>
    IServiceCaller<IEnumerable<IMeasurementTemplateCollectionCombination>> GetMeasurementsInputTemplatesServiceCaller(
      string dataTemplate, string view);

    /// <summary>
    /// Insert a measurement which based on a measurement template
    /// </summary>
    /// <param name="templateId">ID of the template</param>
    /// <param name="postValues">Filled with the value of the parameter</param>
    /// <param name="contextId">ID of the context</param>
    /// <param name="dataTemplate">Datatemplate the parameter must use</param>
    /// <param name="view">View on the datatemplate</param>
    IServiceCaller<IHASMeasurements> GetAddMeasurementServiceCaller(HiXObjectReference templateId,
      List<PostParameterValue> postValues, HiXObjectReference contextId, string dataTemplate = null, string view = null);

    /// <summary>
    /// Returns the measurements for the specified template as a tabular data object
    /// </summary>
    /// <param name="templateId">ID of the template that specifies the measurement table</param>
    /// <param name="contextObjectId">
    /// ID of any static reference in the current care path tree. Normally the current stay or patient. 
    /// For example used to look up the patient weight for certain bottom-up calculations.
    /// </param>
    /// <param name="dataTemplate">Datatemplate the parameter must use</param>
    /// <param name="view">View on the datatemplate</param>
    IServiceCaller<IMeasurementsTabularData> GetMeasurementsTabularServiceCaller(HiXObjectReference templateId, 
      HiXObjectReference contextObjectId, string dataTemplate, string view);

    /// <summary>
    /// Returns a list of parameter values with validation results for a measurement, before that
    /// measurement is added to the measurement table.
    /// </summary>
    /// <param name="templateId">ID of the template that specifies the measurement table</param>
    /// <param name="values">All the values for this measurement</param>
    /// <param name="contextId">ID of the context</param>
    IServiceCaller<List<MeasurementParameterValidationResult>> GetValidateMeasurementServiceCaller(HiXObjectReference templateId,  
      List<PostParameterValue> values, HiXObjectReference contextId);

    /// <summary>
    /// Returns a list of all the available tables and input templates that the current user has access to
    /// </summary>
    /// <param name="dataTemplate">Datatemplate the parameter must use</param>
    /// <param name="view">View on the datatemplate</param>
    IServiceCaller<IEnumerable<IMeasurementTemplateCollectionCombination>> GetOverviewTemplatesServiceCaller(
      string dataTemplate, string view = null);

    /// <summary>
    /// Returns a <see cref="IParameterValue"/> provided a <see cref="IParameterObject"/> and a 
    /// <see cref="IParameterDisplayOptions"/>.
    /// This parameter value is based on what is returned by GetMeasurements and can be used
    /// to post new measurements with.
    /// </summary>
    /// <param name="parameterObject">The selected parameter</param>
    /// <param name="displayOptions">The selected display options</param>
    IParameterValue GetParameterValueFromParameterAndDisplayOptions(
        IParameterObject parameterObject, 
        IParameterDisplayOptions displayOptions);

    /// <summary>
    /// Returns the last measurement datetime by template id and contextId
    /// </summary>
    /// <param name="templateId">Template ID</param>
    /// <param name="dataObjectId">Context ID</param>
    /// <param name="dataType">Data type of the returned last measurement.
    /// If MeasurementOrEvent is used then the last measurement (datetime) is chosen by both measurements and events.
    /// </param>
    IServiceCaller<DateTime> GetLastMeasurementDateTimeServiceCaller(HiXObjectReference templateId,
      HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType);

    /// <summary>
    /// Call My_GetMeasurementSessionInsertedMaterials
    /// Get session inserted materials linked to a specific dataObject instance 
    /// on which (non-empty) registrations of the 
    /// Administration Input Template data are stored are requested.
    /// </summary>
    IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> GetMeasurementSessionInsertedMaterialsServiceCaller(
      HiXObjectReference dataObjectId,
      bool onlyActive,
      string dataTemplate,
      string view);

    /// <summary>
    /// Call My_GetFrequentMeasurementsTabular
    /// Get tabular data for the given measurement template 
    /// 
    /// Paging is handled by the customer itself.
    /// </summary>
    IPager<IEnumerable<ITabularMeasurementsColumnData>> GetTabularMeasurementsPagerServiceCaller(
      HiXObjectReference templateId, HiXObjectReference dataObjectId, int pageSize, string dataTemplate = null, string viewName = null);

    /// <summary>
    /// Checks if measurements view is available (PageableMeasurements) by testing
    /// My_GetFrequentMeasurementsTabular and My_GetNextMeasurementsTabularByIteratorIndex.
    /// Please use this function before any further calls to those service calls!
    /// </summary>
    Task<bool> PageableMeasurementsAvailable();

    /// <summary>
    /// Will test MEDIGRAM/Configuration/API_Source/XML/_2021/Requests/ServicesRequest.xsd is at least 3.1.
    /// Returns true or false based on this version.
    /// </summary>
    Task<bool> IsMeasurementTemplate2AvailableAsync();
    /// <summary>
    /// Will test MEDIGRAM/Configuration/API_Source/XML/_2021/Requests/ServicesRequest.xsd is at least 3.3.
    /// Returns true or false based on this version.
    /// </summary>
    Task<bool> IsMobileTemplate2AvailableAsync();
  }
}

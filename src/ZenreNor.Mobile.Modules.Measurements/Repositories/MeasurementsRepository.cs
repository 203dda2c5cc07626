using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Models.TabularMeasurements;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models.TabularMeasurements;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Repositories
{
    /// <summary>
    /// Repository for all operations on measurements data template on the server.
    /// </summary>
    public class MeasurementsRepository : Repository, IMeasurementsRepository
    {
        public static IMeasurementsRepository Instance => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMeasurementsRepository>();

        public MeasurementsRepository()
        {
            /* Set logon time to prevent total refresh when properties from repository are retrieved. */
            MeasurementsModule.LastLogonTime = DateTime.Now;

            /* Register for UserLoggedOnMessage, required to update LastLogonTime. */
            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<UserLoggedOnMessage>(this, UserLoggedOn);
        }

        /// <summary>
        /// Updates LastLogontime to now, so that after user logs on, repository functions will return new values.
        /// </summary>
        private void UserLoggedOn(object arg1, UserLoggedOnMessage arg2)
        {
            MeasurementsModule.LastLogonTime = DateTime.Now;
        }

        /// <summary>
        /// Returns whether the pageable functions are supported by the server
        /// </summary>
        /// <returns>True if the pageable functions are available, false if the must be simulated</returns>
        public async Task<bool> PageableMeasurementsAvailable()
        {
            return await VersionChecker.IsAvailableAsync<GetTabularMeasurementsByMeasurementTemplateServiceCallDefinition>();
        }

        /// <summary>
        /// Creates a ServiceCaller that allows adding a measurement to the server
        /// </summary>
        /// <param name="templateId">Identifier of the parameter template</param>
        /// <param name="postValues">List of PostParameterValues that will be send to the server</param>
        /// <param name="contextId">The Id of the data-object to link the measurement to</param>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that allows addition of the object</returns>
        public IServiceCaller<IHASMeasurements> GetAddMeasurementServiceCaller(HiXObjectReference templateId, List<PostParameterValue> postValues, HiXObjectReference contextId, string dataTemplate, string view)
        {
            return templateId.ClassId switch
            {
                "METINGEN_PARSJABL" => this.Factory.CreateObjectServiceCaller<IHASMeasurements, HASMeasurements>(new AddMeasurementByMeasurementTemplateServiceCaller(templateId, postValues, contextId, dataTemplate, view)),
                "METINGEN_SJABVERZ" => this.Factory.CreateObjectServiceCaller<IHASMeasurements, HASMeasurements>(new AddMeasurementByMeasurementCombinedTemplateServiceCaller(templateId, postValues, contextId, dataTemplate, view)),
                _ => null,
            };
        }

        /// <summary>
        /// Creates a ServiceCaller that gets a combined template from the server
        /// </summary>
        /// <param name="templateReference">Identifier of the combined template</param>
        /// <param name="contextId">The Id of the data-object to link the measurement to</param>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that retrieves the combined template</returns>
        public IServiceCaller<IMeasurementCombinedTemplate> GetCombinedTemplateServiceCaller(HiXObjectReference templateReference, HiXObjectReference contextId, string dataTemplate, string view)
        {
            return this.Factory.CreateObjectServiceCaller<IMeasurementCombinedTemplate, MeasurementCombinedTemplate>(new CombinedTemplateServiceCaller(templateReference, contextId, dataTemplate, view));
        }

        /// <summary>
        /// Creates a ServiceCaller that allows retrieval of all measurementsInput templates for the current dossier, which are not registered on "MeasurementOccurances"
        /// </summary>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that allows retrieval of measurements that have not yet been registered</returns>
        public IServiceCaller<IEnumerable<IMeasurementTemplateCollectionCombination>> GetMeasurementsInputTemplatesServiceCaller(string dataTemplate, string view)
        {
            return this.Factory.CreateCollectionServiceCaller<IMeasurementTemplateCollectionCombination, MeasurementTemplateCollectionCombination>(new MeasurementsInputTemplatesServiceCaller(dataTemplate, view));
        }

        /// <summary>
        /// Creates a ServiceCaller that allows retrieval of all tabular data for a specific measurement template or combined template
        /// </summary>
        /// <param name="templateId">The measurement template or combined template to get the data for</param>
        /// <param name="contextObjectId">The Id of the data-object to look for measurements of</param>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that allows retrieval of measurement data</returns>
        public IServiceCaller<IMeasurementsTabularData> GetMeasurementsTabularServiceCaller(HiXObjectReference templateId, HiXObjectReference contextObjectId, string dataTemplate, string view)
        {
            MeasurementsTabularServiceCaller serviceCaller;
            if (templateId == null)
            {
                serviceCaller = new GetTabularDataForCurrentApplicationServiceCallDefinition(dataTemplate, view);
            }
            else
            {
                switch (templateId.ClassId)
                {
                    case "METINGEN_PARSJABL":
                        {
                            if (contextObjectId != null)
                            {
                                serviceCaller = new GetTabularDataWithContextServiceCallDefinition(templateId, contextObjectId, dataTemplate, view);
                            }
                            else
                            {
                                serviceCaller = new GetTabularDataServiceCallDefinition(templateId, contextObjectId, dataTemplate, view);
                            }

                            break;
                        }
                    case "METINGEN_SJABVERZ":
                        {
                            if (contextObjectId != null)
                            {
                                serviceCaller = new GetTabularDataWithContextByCombinedTemplateServiceCallDefinition(templateId, contextObjectId, dataTemplate, view);
                            }
                            else
                            {
                                serviceCaller = new GetTabularDataByCombinedTemplateServiceCallDefinition(templateId, contextObjectId, dataTemplate, view);
                            }

                            break;
                        }
                    default:
                        throw new InvalidOperationException("MeasurementsTabularServiceCaller.ExecuteCallAsync called with an invalid template Id");
                }
            }
            return this.Factory.CreateObjectServiceCaller<IMeasurementsTabularData, MeasurementsTabularData>(serviceCaller);
        }

        /// <summary>
        /// Creates a ServiceCaller that allows retrieval of a measurement template
        /// </summary>
        /// <param name="templateReference">The template reference used to identify the measurement template</param>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that allows retrieval of the measurement template</returns>
        public IServiceCaller<IMeasurementTemplate> GetMeasurementTemplateServiceCaller(HiXObjectReference templateReference, string dataTemplate, string view)
        {
            return this.Factory.CreateObjectServiceCaller<IMeasurementTemplate, MeasurementTemplate>(new MeasurementTemplateServiceCaller(templateReference, dataTemplate, view));
        }

        /// <summary>
        /// Creates a ServiceCaller that validates the parameters before adding the measurement.
        /// </summary>
        /// <param name="templateId">Identifier of the parameter template</param>
        /// <param name="values">List of PostParameterValues that will be send to the server</param>
        /// <param name="contextId">The Id of the data-object to link the measurement to</param>
        /// <returns>The ServiceCaller that validates the measurement</returns>
        public IServiceCaller<List<MeasurementParameterValidationResult>> GetValidateMeasurementServiceCaller(HiXObjectReference templateId, List<PostParameterValue> values, HiXObjectReference contextId)
        {
            return templateId.ClassId switch
            {
                "METINGEN_PARSJABL" => this.Factory.CreateServiceCaller(new ValidateMeasurementServiceCallDefinition(templateId, values, contextId, false)),
                "METINGEN_SJABVERZ" => this.Factory.CreateServiceCaller(new ValidateMeasurementCombinedServiceCallDefinition(templateId, values, contextId, false)),
                _ => this.Factory.CreateServiceCaller(new ValidateMeasurementUnsupportedServiceCaller()),
            };
        }
        /// <summary>
        /// Retrieves the correct parametervalue for the parameter based on the given displayOptions
        /// </summary>
        /// <param name="parameterObject">The parameter object to create the correct parametervalue for.</param>
        /// <param name="displayOptions">Displayoptions that detail what value needs to be returned.</param>
        /// <returns>The value of a ParameterObject that has been correctly configured.</returns>
        public IParameterValue GetParameterValueFromParameterAndDisplayOptions(IParameterObject parameterObject, IParameterDisplayOptions displayOptions)
        {
            var sharedParameterValue = SharedParameterValue.Create(parameterObject, parameterObject.Type);
            var parameterValue = new Models.ParameterValue(displayOptions, sharedParameterValue)
            {
                Name = parameterObject.Label,
                Unit = parameterObject.Unit,
            };
            return parameterValue;
        }

        /// <summary>
        /// Creates a collection ServiceCaller that gets multiple measurements templates for the overview screen
        /// </summary>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that retrieves multiple measurements templates</returns>
        public IServiceCaller<IEnumerable<IMeasurementTemplateCollectionCombination>> GetOverviewTemplatesServiceCaller(string dataTemplate, string view)
        {
            return this.Factory.CreateCollectionServiceCaller<IMeasurementTemplateCollectionCombination, MeasurementTemplateCollectionCombination>(new GetOverviewTemplatesServiceCallDefinition(dataTemplate, view));
        }

        /// <summary>
        /// Creates a ServiceCaller that allows retrieval of all measurement session inserted materials for the specified measurement object
        /// </summary>
        /// <param name="dataObjectId">The measurement object</param>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="view">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The ServiceCaller that allows retrieval of measurement session inserted materials</returns>
        public IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> GetMeasurementSessionInsertedMaterialsServiceCaller(HiXObjectReference dataObjectId, bool onlyActive, string dataTemplate, string view)
        {
            return Factory.CreateCollectionServiceCaller<IMeasurementSessionInsertedMaterial, MeasurementSessionInsertedMaterial>(new MeasurementSessionInsertedMaterialsServiceCallDefinition(dataObjectId, onlyActive, dataTemplate, view));
        }

        /// <summary>
        /// Creates a ServiceCaller that gets the date and time of the last measurement
        /// </summary>
        /// <param name="templateId">Identifier of the parameter template</param>
        /// <param name="dataObjectId">The Id of the data-object to look for the last measurement whit.</param>
        /// <param name="dataType">The data type of the last measurement</param>
        /// <returns>The ServiceCaller that gets the date and time of the last measurement</returns>
        public IServiceCaller<DateTime> GetLastMeasurementDateTimeServiceCaller(HiXObjectReference templateId, HiXObjectReference dataObjectId, MeasurementTemplateDataType dataType)
        {
            if (templateId.ClassId == "METINGEN_SJABVERZ")
            {
                return Factory.CreateServiceCaller(new GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync(templateId, dataObjectId, dataType));
            }
            else
            {
                return Factory.CreateServiceCaller(new LastMeasurementDateTimeServiceCallDefinition(templateId, dataObjectId, dataType));
            }
        }

        /// <summary>
        /// Creates an Pager ServiceCaller that allows retrieving enumerable tabular measurements ColumnData for a specified measurement(combination) template and data-object
        /// </summary>
        /// <param name="templateId">The template used to retrieve the data</param>
        /// <param name="dataObjectId">The object the measurements are connected to</param>
        /// <param name="pageSize">The amount of items per page</param>
        /// <param name="dataTemplate">The dataTemplate to use for the call, or null if you want to use the default</param>
        /// <param name="viewName">The view to use for the call, or null if you want to use the default</param>
        /// <returns>The Pager ServiceCaller that allows retrieving enumerable tabular measurements ColumnData</returns>
        /// <exception cref="InvalidOperationException">Thrown when the templateId is not supported</exception>
        public IPager<IEnumerable<ITabularMeasurementsColumnData>> GetTabularMeasurementsPagerServiceCaller(HiXObjectReference templateId, HiXObjectReference dataObjectId, int pageSize, string dataTemplate = null, string viewName = null)
        {
            switch (templateId.ClassId)
            {
                case "METINGEN_SJABVERZ":
                    return Factory.CreateCollectionServiceCaller<ITabularMeasurementsColumnData, TabularMeasurementsColumnData>(new GetTabularMeasurementsByCombinedTemplateServiceCallDefinition(templateId, dataObjectId, pageSize, dataTemplate, viewName)).AsPager();
                case "METINGEN_PARSJABL":
                    return Factory.CreateCollectionServiceCaller<ITabularMeasurementsColumnData, TabularMeasurementsColumnData>(new GetTabularMeasurementsByMeasurementTemplateServiceCallDefinition(templateId, dataObjectId, pageSize, dataTemplate, viewName)).AsPager();
            }
            throw new InvalidOperationException("Unsupported template");
        }

        /// <summary>
        /// Function which returns whether or not the MeasurementTemplate2 is available on the server
        /// </summary>
        /// <returns>True if "MeasurementTemplateMobile2" is a valid dataTemplate on the server, false if not</returns>
        public async Task<bool> IsMeasurementTemplate2AvailableAsync()
        {
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new [] { "MeasurementTemplateMobile2" });
        }

        /// <summary>
        /// Function which returns whether or not the MeasurementCombinedTemplate2 is available on the server
        /// </summary>
        /// <returns>True if "MeasurementCombinedTemplateMobile2" is a valid dataTemplate on the server, false if not</returns>
        public async Task<bool> IsMobileTemplate2AvailableAsync()
        {
            return (bool)await VersionChecker.DataTemplatesExistsAsync(new[] { "MeasurementCombinedTemplateMobile2" });
        }
    }
}

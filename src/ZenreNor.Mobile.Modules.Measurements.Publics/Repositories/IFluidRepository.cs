using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Repositories {
  /// <summary>
  /// LowLevelRepository to retrieve fluid component data or save fluid data.
  /// Calls methods from MEDIGRAM.SessionAccess
  /// </summary>
  public interface IFluidRepository : IRepository {

    /// <summary>
    /// Checks if registration of Fluid Administration is possible by checking the functions
    /// all(My_GetMyFluidAdministrationDefinitions,My_GetAdministrationDefinition,My_GetVersionedAdministrationDefinition)
    /// </summary>
    /// <exception cref="FunctionMissingException">If any of the functions are missing</exception>
    Task<bool> IsFluidAdministrationRegistrationPossible();

    /// <summary>
    /// Checks if registration of Fluid Loss is possible by checking the functions
    /// all(My_GetFluidLossDefinitions,My_GetFluidLossDefinition,My_GetPrefillMaterialForFluidLoss,My_ConnectFluidLossAndMaterials,My_GetRegisteredCumulativeTotalForFluidLoss)
    /// </summary>
    /// <exception cref="FunctionMissingException">If any of the functions are missing</exception>
    Task<bool> IsFluidLossRegistrationPossible();

    /// <summary>
    /// Call My_GetAdministrationMethodsByLinePositionType
    /// Obtain the list of administration methods for a fluid line position type
    /// 
    /// In order to use this operation, the user must at least have:
    /// 1. At least one device administration in a role of which this information is in its reference data
    /// </summary>
    IServiceCaller<IEnumerable<IAdministrationMethod>> GetAdministrationMethodsByLinePositionTypeServiceCaller(
      LinePositionType linePositionType,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetFluidLossPositions
    /// Obtain the list of administration methods that are marked as fluid loss positions
    /// or return an empty collection list when no items were found.
    /// 
    /// In order to use this operation, the user must at least have:
    /// 1. At least one device administration in a role of which this information is in its reference data
    /// </summary>
    IServiceCaller<IEnumerable<IAdministrationMethod>> GetFluidLossPositionsServiceCaller(
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Retrieve the active lines connected to the given Session Inserted Material
    /// </summary>
    IServiceCaller<IEnumerable<ISessionInsertedLine>> GetActiveLinesForSessionInsertedMaterial(
      HiXObjectReference insertedMaterialId,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null
      );

    /// <summary>
    /// Call My_GetSessionInsertedMaterialsForFluidLoss.
    /// Obtains the Session Inserted Materials linked to a Fluid LOSS Definition and AdministrationMethod  
    /// specified by ID.
    /// It can also be called with empty id's: in those cases the 'default' Fluid Loss Element should be used.
    /// </summary>
    IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> GetSessionInsertedMaterialsForFluidLoss(
      HiXObjectReference fluidLossId,
      HiXObjectReference administrationMethodId,
      HiXObjectReference dataContextId,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetSessionInsertedMaterialsForFluidAdministration.
    /// Obtains the Session Inserted Materials linked to the Fluid Administration Definition 
    /// and AdministrationMethod indicated.
    /// 
    /// Before using this operation, the user is expected to receive the tab, function or envi var name 
    /// used to recover the data. The operation expects the fluidAdministrationId,
    /// administrationMethodId and sessionId are of Reference Type: FluidAdministrationDefinition, 
    /// AdministrationMethod and Session, respectively.
    /// 
    /// In case the user gives an invalid identifier (of any of the three), an empty list will be returned.
    /// </summary>
    IServiceCaller<IEnumerable<IMeasurementSessionInsertedMaterial>> GetSessionInsertedMaterialsForFluidAdministration(
      HiXObjectReference fluidAdministrationId,
      HiXObjectReference administrationMethodId,
      HiXObjectReference dataContextId,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetMyFluidAdministrationDefinitions
    /// Retrieve Fluid Administration Definitions for the current user
    /// 
    /// In order to use this operation, the user must at least have:
    /// 1. At least one device administration in a role of which this information is in its reference data
    /// </summary>
    IServiceCaller<IEnumerable<IFluidAdministrationDefinition>> GetMyFluidAdministrationDefinitionsServiceCaller(
      string dataTemplate = null,
      string view = null);

    /// <summary>
    /// Call My_GetMyFluidAdministrationDefinitions
    /// Retrieve Fluid Loss Definitions for the current user
    /// 
    /// In order to use this operation, the user must at least have:
    /// 1. At least one device administration in a role of which this information is in its reference data
    /// </summary>
    IServiceCaller<IEnumerable<IFluidLossDefinition>> GetMyFluidLossDefinitionsServiceCaller(
      string dataTemplate = null,
      string view = null);

    /// <summary>
    /// Call My_GetAdministrationDefinition
    /// Retrieve an Administration Definition
    /// </summary>
    IServiceCaller<IFluidAdministrationDefinition> GetAdministrationDefinitionServiceCaller(
      HiXObjectReference administrationDefinitionId,
      string dataTemplate = null,
      string view = null);

    /// <summary>
    /// Call My_GetVersionedAdministrationDefinition
    /// Retrieve a versioned Administration Definition
    /// </summary>
    Task<IServiceCaller<IFluidAdministrationDefinition>> GetVersionedAdministrationDefinitionServiceCaller(
      HiXObjectReference administrationDefinitionId,
      params (string dataTemplate, string view)[] dataTemplateViewPairs);

    /// <summary>
    /// Call My_AddSessionFluidAdministration
    /// Persist a fluid administration
    /// </summary>
    IServiceCaller<ISessionFluidAdministration> GetAddSessionFluidAdministrationServiceCaller(
      SessionFluidAdministrationPostData postValues, HiXObjectReference dataContextId,
      string view = null);

    /// <summary>
    /// Call My_GetFluidLossDefinitions
    /// Get fluid loss definitions
    /// </summary>
    /// <example>
    /// Retrieve Fluid Loss Definitions for a specific Input Template:
    /// <code>
    ///   var inputTemplateIds = new HiXCollectionReference() {HiXObjectReferences = new List<HiXObjectReference>{myInputTemplateId}};
    ///   var result = repository.GetFluidLossDefinitionsServiceCaller(inputTemplateIds: inputTemplateIds).Result.ToList();
    ///   uiConsole.RenderLine("{0}", result); 
    /// </code>
    /// </example>
    IServiceCaller<IEnumerable<IFluidLossDefinition>> GetFluidLossDefinitionsServiceCaller(
      HiXCollectionReference inputTemplateIds = null,
      HiXObjectReference fluidLossTypeId = null,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetFluidAdministrationDefinitions
    /// Get fluid administration definitions
    /// </summary>
    /// <example>
    /// Retrieve Fluid Administration Definitions for a specific Input Template and Fluid Administration Type:
    /// <code>
    ///   var inputTemplateIds = new HiXCollectionReference() {HiXObjectReferences = new List<HiXObjectReference>{myInputTemplateId}};
    ///   var adminTypeId = new myFluidAdminTypeId();
    ///   var result = repository.GetFluidAdministrationDefinitionsServiceCaller(
    ///                           inputTemplateIds: inputTemplateIds,
    ///                           fluidAdministrationTypeId: adminTypeId)
    ///                .Result
    ///                .ToList();
    ///   uiConsole.RenderLine("{0}", result); 
    /// </code>
    /// </example>
    IServiceCaller<IEnumerable<IFluidAdministrationDefinition>> GetFluidAdministrationDefinitionsServiceCaller(
      HiXObjectReference dataContextId,
      HiXCollectionReference inputTemplateIds = null,
      HiXObjectReference fluidAdministrationTypeId = null,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetFluidLossTypeForInputTemplates
    /// Given a collection of input template ids, or current context data object when empty id is given, returns every possible fluid loss type
    /// the user is able to view
    /// </summary>
    IServiceCaller<IEnumerable<IFluidLossType>> GetFluidLossTypeForInputTemplatesServiceCaller(
      HiXCollectionReference inputTemplateIds = null,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetFluidAdministrationTypesForInputTemplates
    /// Given a collection of input template ids, or current context data object when empty id is given, returns every possible fluid administration type
    /// the user is able to view
    /// </summary>
    IServiceCaller<IEnumerable<IFluidAdministrationType>> GetFluidAdministrationTypesForInputTemplatesServiceCaller(
      HiXObjectReference dataContextId,
      HiXCollectionReference inputTemplateIds = null,
      string dataTemplate = null,
      string viewName = null,
      IEnumerable<SortOption> sortOptions = null);

    /// <summary>
    /// Call My_GetFluidLossDefinition
    /// Retrieves a fluid loss definition
    /// </summary>
    /// <example>
    /// Retrieve a fluid loss definition:
    /// <code>
    ///   var fluidLossDefinitionId = new myFluidLossDefinitionId();
    ///   var result = repository.GetFluidLossDefinitionServiceCaller(fluidLossDefinitionId).Result;
    ///   uiConsole.RenderLine("{0}", result); 
    /// </code>
    /// </example>
    IServiceCaller<IFluidLossDefinition> GetFluidLossDefinitionServiceCaller(
      HiXObjectReference fluidLossDefinitionId,
      string dataTemplate = null,
      string view = null);

    /// <summary>
    /// Call My_GetRegisteredCumulativeTotalForFluidLoss
    /// Retrieves the sum of all registered fluid losses of the given definition and material.
    /// Will only consider non-aborted fluid losses equal or after the current registration (even if none provided)
    /// If no currentRegistration is provided then the sum of losses starting from the material inserting-time is considered.
    /// </summary>
    /// <example>
    /// Retrieve a cumulative total for losses:
    /// <code>
    ///   var fluidLossDefinitionId = new myFluidLossDefinitionId();
    ///   var someMaterialId = new myMaterialId();
    ///   var currentRegistrationId = new myRegistrationId();
    ///   someMaterialId
    ///   var result = repository.GetRegisteredCumulativeTotalForFluidLossServiceCaller(fluidLossDefinitionId).Result;
    ///   uiConsole.RenderLine("{0}", result); 
    /// </code>
    /// </example>
    IServiceCaller<double> GetRegisteredCumulativeTotalForFluidLossServiceCaller(
      HiXObjectReference fluidLossDefinitionId,
      HiXObjectReference sessionInsertedMaterialId,
      string description,
      HiXObjectReference currentRegistrationId,
      HiXObjectReference dataContextId);

    /// <summary>
    /// Call My_AddSessionFluidLoss
    /// Persist a fluid loss
    /// </summary>
    IServiceCaller<ISessionFluidLoss> GetAddSessionFluidLossServiceCaller(
      SessionFluidLossPostData postData,
      HiXObjectReference dataContextId,
      string dataTemplate = null,
      string view = null);

    /// <summary>
    /// Call My_GetPrefillMaterialForFluidLoss
    /// </summary>
    IServiceCaller<IMeasurementSessionInsertedMaterial> GetPreFillMaterialForFluidLossServiceCaller(
      HiXObjectReference fluidLossDefinitionId,
      HiXObjectReference administrationMethodId,
      HiXObjectReference dataContextId,
      string dataTemplate = null,
      string viewName = null);

    /// <summary>
    /// Call My_GetPrefillMaterialForFluidAdministration
    /// </summary>
    IServiceCaller<IMeasurementSessionInsertedMaterial> GetPreFillMaterialForFluidAdministrationServiceCaller(
      HiXObjectReference fluidAdministrationDefinitionId,
      HiXObjectReference administrationMethodId,
      HiXObjectReference dataContextId,
      string dataTemplate = null,
      string viewName = null);

    /// <summary>
    /// Call My_GetVersionedSessionFluidLoss (ServicesRequest.xsd=1.11) OR My_GetSessionFluidLoss (ServicesRequest.xsd<>1.11)
    /// </summary>
    Task<IServiceCaller<ISessionFluidLoss>> GetSessionFluidLossServiceCaller(
      HiXObjectReference sessionFluidLossId,
      params (string dataTemplate, string view)[] dataTemplateViewPairs);

    /// <summary>
    /// Call My_GetSessionFluidAdministration
    /// </summary>
    IServiceCaller<ISessionFluidAdministration> GetSessionFluidAdministrationServiceCaller(
      HiXObjectReference sessionFluidAdministrationId,
      string dataTemplate = null,
      string viewName = null
    );
  }
}

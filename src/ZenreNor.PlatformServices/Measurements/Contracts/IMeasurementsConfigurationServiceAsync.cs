/*
 * Declares the asynchronous service contract for reading measurement configuration: templates,
 * combined templates, template types, parameters, input templates, fluid administration and fluid
 * loss definitions, administration types and location couplings. Every single-object operation
 * takes an HiXObjectReference plus ServiceViewOptions and returns an ExchangeObject, and every
 * list or search operation takes ServiceQueryOptions and returns an ExchangeCollection. HiXClassId
 * attributes tag results and reference parameters with class ids, and matching ids show how
 * operations chain: input templates from GetInputTemplates (METINGEN_INVSJABL) are the references
 * GetFluidLossDefinitions and GetFluidLossTypesForInputTemplates accept. The contract Name omits
 * the Async suffix, so wire operation names come from each OperationContract Name.
 */
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
  /// <exclude />
  [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMeasurementsConfigurationService")]
  public interface IMeasurementsConfigurationServiceAsync
  {
    /// <summary>
    /// Reference and result share the METINGEN_PARSJABL class id; registered with the client
    /// registry as the get method for that class, alongside SearchTemplates as its search method.
    /// </summary>
    [OperationContract(Name = "GetTemplate")]
    [return: HiXClassId("METINGEN_PARSJABL")]
    [ClientRegistryRegisterGetMethod]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    Task<ExchangeObject> GetTemplateAsync([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceViewOptions options);

    /// <summary>
    /// Works on METINGEN_SJABVERZ rather than GetTemplate's class, so template references from
    /// GetTemplate do not match this parameter's class id.
    /// </summary>
    [OperationContract(Name = "GetCombinedTemplate")]
    [return: HiXClassId("METINGEN_SJABVERZ")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    Task<ExchangeObject> GetCombinedTemplateAsync([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, ServiceViewOptions options);

    /// <summary>
    /// Returns the same class id as GetTemplate and SearchTemplates, filtered only through the
    /// query options.
    /// </summary>
    [OperationContract(Name = "GetTemplates")]
    [return: HiXClassId("METINGEN_PARSJABL")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    Task<ExchangeCollection> GetTemplatesAsync(ServiceQueryOptions options);

    /// <summary>
    /// searchText is marked nullable through HiXParameter, so a call without search text is valid
    /// at contract level.
    /// </summary>
    [OperationContract(Name = "SearchTemplates")]
    [return: HiXClassId("METINGEN_PARSJABL")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    [ClientRegistryRegisterSearchMethod]
    Task<ExchangeCollection> SearchTemplatesAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

    /// <summary>
    /// Search counterpart for METINGEN_PARAMS, the class GetParameter registers as its get method.
    /// </summary>
    [OperationContract(Name = "SearchParameters")]
    [return: HiXClassId("METINGEN_PARAMS")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    [ClientRegistryRegisterSearchMethod]
    Task<ExchangeCollection> SearchParametersAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

    /// <summary>
    /// Haalt templates op IN COMBINATIE met meetkop-koppelingen. 
    /// </summary>
    [OperationContract(Name = "GetMeasurementInputTemplates")]
    [return: HiXClassId("METINGEN_SJABVRZC")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    Task<ExchangeCollection> GetMeasurementInputTemplatesAsync(ServiceQueryOptions options);

    /// <summary>
    /// Uses METINGEN_MEETKOPP, the same class id GetActiveLocationCouplings returns, so references
    /// from that list match this parameter.
    /// </summary>
    [OperationContract(Name = "GetTemplateType")]
    [return: HiXClassId("METINGEN_MEETKOPP")]
    [ClientRegistryRegisterGetMethod]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    Task<ExchangeObject> GetTemplateTypeAsync([HiXClassId("METINGEN_MEETKOPP")] HiXObjectReference templateId, ServiceViewOptions options);

    /// <summary>
    /// List form of GetTemplateType with the same METINGEN_MEETKOPP class id.
    /// </summary>
    [OperationContract(Name = "GetTemplateTypes")]
    [return: HiXClassId("METINGEN_MEETKOPP")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    Task<ExchangeCollection> GetTemplateTypesAsync(ServiceQueryOptions options);

    /// <summary>
    /// Declares no RequiredSecurityLevel of its own and takes only query options.
    /// </summary>
    [OperationContract(Name = "GetParameterCategories")]
    [return: HiXClassId("METINGEN_PARAMCAT")]
    Task<ExchangeCollection> GetParameterCategoriesAsync(ServiceQueryOptions options);

    /// <summary>
    /// The reference parameter is named objectId but carries the same METINGEN_PARAMS class id as
    /// the result.
    /// </summary>
    [OperationContract(Name = "GetParameter")]
    [return: HiXClassId("METINGEN_PARAMS")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.BasicAccess)]
    [ClientRegistryRegisterGetMethod]
    Task<ExchangeObject> GetParameterAsync([HiXClassId("METINGEN_PARAMS")] HiXObjectReference objectId, ServiceViewOptions options);

    /// <summary>
    /// List form of GetParameter; like GetParameterCategories it declares no RequiredSecurityLevel.
    /// </summary>
    [OperationContract(Name = "GetParameters")]
    [return: HiXClassId("METINGEN_PARAMS")]
    Task<ExchangeCollection> GetParametersAsync(ServiceQueryOptions options);

    /// <summary>
    /// The LinePositionType enum narrows the result; the returned METINGEN_TOEDIENM class is the
    /// same one GetFluidLossPositions returns.
    /// </summary>
    [OperationContract(Name = "GetAdministrationMethodsByLinePositionType")]
    [return: HiXClassId("METINGEN_TOEDIENM")]
    Task<ExchangeCollection> GetAdministrationMethodsByLinePositionTypeAsync(
      LinePositionType linePositionType,
      ServiceQueryOptions options);

    /// <summary>
    /// Requires DeniedForAnonymousWithoutClientType; its METINGEN_INVSJABL results are the class
    /// expected by the inputTemplateIds collections of the fluid loss operations below.
    /// </summary>
    [OperationContract(Name = "GetInputTemplates")]
    [return: HiXClassId("METINGEN_INVSJABL")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetInputTemplatesAsync(ServiceQueryOptions queryOptions);

    /// <summary>
    /// Same class id as GetInputTemplates; no user is passed in, so the "my" selection is not
    /// driven by any parameter of this signature.
    /// </summary>
    [OperationContract(Name = "GetMyDefaultInputTemplates")]
    [return: HiXClassId("METINGEN_INVSJABL")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetMyDefaultInputTemplatesAsync(ServiceQueryOptions queryOptions);

    /// <summary>
    /// Returns METINGEN_INVFBIN, the class GetFluidAdministrationDefinition accepts as its
    /// reference.
    /// </summary>
    [OperationContract(Name = "GetMyFluidAdministrationDefinitions")]
    [return: HiXClassId("METINGEN_INVFBIN")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetMyFluidAdministrationDefinitionsAsync(ServiceQueryOptions options);

    /// <summary>
    /// Retourneert de invloeddefinitie van type toedieningen voor de opgegeven definitieId (administrationDefinitionId).
    /// </summary>
    /// <param name="administrationDefinitionId">Dit object kan van drie verschillende onderliggende class-ids zijn, afhankelijk van waaraan het object is gekoppeld: 
    /// ExtendedInputTemplate / CombinedInputTemplate / HistoricInputTemplate, Measurements par. PatientEpisode of Measurements par. PatientSession.</param>
    /// <param name="options">Hierin wordt aangegeven of het object gecached moet worden.</param>
    [OperationContract(Name = "GetFluidAdministrationDefinition")]
    [return: HiXClassId("METINGEN_INVFBIN")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeObject> GetFluidAdministrationDefinitionAsync([HiXClassId("METINGEN_INVFBIN")] HiXObjectReference administrationDefinitionId, ServiceViewOptions options);

    /// <summary>
    /// Returns METINGEN_TOEDIENM like GetAdministrationMethodsByLinePositionType and declares no
    /// RequiredSecurityLevel.
    /// </summary>
    [OperationContract(Name = "GetFluidLossPositions")]
    [return: HiXClassId("METINGEN_TOEDIENM")]
    Task<ExchangeCollection> GetFluidLossPositionsAsync(ServiceQueryOptions options);

    /// <summary>
    /// Retourneert de uitgaandevochtdefinities die gekoppeld zijn aan de abonnee van de aanroepende gebruiker.
    /// </summary>
    /// <param name="options">In 'ReferenceObjects' moet classId of systemObjectId, en gegevensgroep 'ClinicalObjectRecordData' worden opgegeven, dan wordt de identifiers van Measurements par. PatientEpisode of Measurements par. PatientSession ingevuld.</param>
    [OperationContract(Name = "GetMyFluidLossDefinitions")]
    [return: HiXClassId("METINGEN_INVFBOUT")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetMyFluidLossDefinitionsAsync(ServiceQueryOptions options);

    /// <summary>
    /// Single-object form for METINGEN_INVFBOUT, the class returned by GetMyFluidLossDefinitions
    /// and GetFluidLossDefinitions.
    /// </summary>
    [OperationContract(Name = "GetFluidLossDefinition")]
    [return: HiXClassId("METINGEN_INVFBOUT")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeObject> GetFluidLossDefinitionAsync([HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId, ServiceViewOptions options);

    /// <summary>
    /// Both filters are nullable: a collection of METINGEN_INVSJABL input template references and
    /// one METINGEN_TYPFBOUT loss type reference. For example, pass templates from
    /// GetInputTemplates plus a type from GetFluidLossTypesForInputTemplates to narrow the result
    /// to that type.
    /// </summary>
    [OperationContract(Name = "GetFluidLossDefinitions")]
    [return: HiXClassId("METINGEN_INVFBOUT")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetFluidLossDefinitionsAsync([HiXClassId("METINGEN_INVSJABL")]
    [HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds, [HiXClassId("METINGEN_TYPFBOUT")][HiXParameter(AllowNull = true)] HiXObjectReference fluidLossTypeId, ServiceQueryOptions options);

    /// <summary>
    /// Returns METINGEN_TYPFBOUT, the class GetFluidLossDefinitions accepts as fluidLossTypeId;
    /// inputTemplateIds may be null.
    /// </summary>
    [OperationContract(Name = "GetFluidLossTypesForInputTemplates")]
    [return: HiXClassId("METINGEN_TYPFBOUT")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetFluidLossTypesForInputTemplatesAsync([HiXClassId("METINGEN_INVSJABL")]
    [HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds, ServiceQueryOptions options);

    /// <summary>
    /// Returns METINGEN_TOEDIENSRT under the DeniedForAnonymousWithoutClientType level, taking only
    /// query options.
    /// </summary>
    [OperationContract(Name = "GetAdministrationTypes")]
    [return: HiXClassId("METINGEN_TOEDIENSRT")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetAdministrationTypesAsync(ServiceQueryOptions options);

    /// <summary>
    /// Haalt alle meetkopkoppelingen op die een combinatiemeting representeren en alle meetpunten die voor de aanroepende gebruiker kunnen voorkomen in combinatiemetingen. 
    /// </summary>
    [OperationContract(Name = "GetActiveLocationCouplings")]
    [return: HiXClassId("METINGEN_MEETKOPP")]
    [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.DeniedForAnonymousWithoutClientType)]
    Task<ExchangeCollection> GetActiveLocationCouplingsAsync(ServiceQueryOptions options);
  }
}

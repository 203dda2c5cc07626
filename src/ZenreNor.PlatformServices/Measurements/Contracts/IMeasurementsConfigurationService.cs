/*
 * Declares the WCF service contract for reading measurement configuration: parameter templates,
 * combined and input templates, parameters and their categories, administration methods, fluid
 * administration and fluid loss definitions and types, administration types and location
 * couplings. Every operation is a get or a search. A single item comes back as an ExchangeObject,
 * looked up by a HiXObjectReference and shaped by ServiceViewOptions. A list comes back as an
 * ExchangeCollection, shaped by ServiceQueryOptions. HiXClassId attributes label each return value
 * and each reference parameter with the class id it refers to, and most operations state a minimum
 * security level of None or Care.
 */
using ZenreNor.PlatformServices.Measurements.Contracts.Enums;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// The contract namespace becomes part of the WCF message and action names, so changing it
    /// stops existing clients from matching these operations.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
    public interface IMeasurementsConfigurationService
    {
        #region Parameter sjabloon

        /// <summary>
        /// Returns one template by reference; it is one of three operations here marked with
        /// ClientRegistryRegisterGetMethod, alongside GetTemplateType and GetParameter.
        /// </summary>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("METINGEN_PARSJABL")]
        ExchangeObject GetTemplate(
            [HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId,
            ServiceViewOptions options);

        /// <summary>
        /// Uses its own class id, METINGEN_SJABVERZ, for both the reference and the result, so a
        /// METINGEN_PARSJABL reference from GetTemplate is a different class.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("METINGEN_SJABVERZ")]
        ExchangeObject GetCombinedTemplate(
            [HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId,
            ServiceViewOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("METINGEN_PARSJABL")]
        ExchangeCollection GetTemplates(ServiceQueryOptions options);

        /// <summary>
        /// searchText is declared with AllowNull, so null is a legal argument here.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("METINGEN_PARSJABL")]
        ExchangeCollection SearchTemplates(
            [HiXParameter(AllowNull = true)] string searchText,
            ServiceQueryOptions options);

        /// <summary>
        /// Results carry METINGEN_PARAMS, the same class GetParameter takes as its reference, so a
        /// search hit can be passed straight to GetParameter.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("METINGEN_PARAMS")]
        ExchangeCollection SearchParameters(
            [HiXParameter(AllowNull = true)] string searchText,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns METINGEN_SJABVRZC, a class id distinct from the METINGEN_SJABVERZ that
        /// GetCombinedTemplate returns.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("METINGEN_SJABVRZC")]
        ExchangeCollection GetMeasurementInputTemplates(ServiceQueryOptions options);

        #endregion

        #region Meetkop

        /// <summary>
        /// The parameter is named templateId, yet it is tagged METINGEN_MEETKOPP, the same class
        /// that GetTemplateTypes and GetActiveLocationCouplings return.
        /// </summary>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("METINGEN_MEETKOPP")]
        ExchangeObject GetTemplateType(
            [HiXClassId("METINGEN_MEETKOPP")] HiXObjectReference templateId,
            ServiceViewOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("METINGEN_MEETKOPP")]
        ExchangeCollection GetTemplateTypes(ServiceQueryOptions options);

        #endregion

        #region Parameter categorie

        /// <summary>
        /// Carries no RequiredSecurityLevel attribute, unlike the template and template-type
        /// operations above it.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("METINGEN_PARAMCAT")]
        ExchangeCollection GetParameterCategories(ServiceQueryOptions options);

        #endregion

        #region Parameter

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("METINGEN_PARAMS")]
        ExchangeObject GetParameter(
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference objectId,
            ServiceViewOptions options);

        /// <summary>
        /// Like GetParameterCategories, this list operation declares no RequiredSecurityLevel,
        /// while GetParameter and SearchParameters declare None.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("METINGEN_PARAMS")]
        ExchangeCollection GetParameters(ServiceQueryOptions options);

        #endregion

        #region Toedienmethode

        /// <summary>
        /// The LinePositionType value comes from the contracts Enums namespace and is passed as a
        /// plain enum rather than as an object reference.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("METINGEN_TOEDIENM")]
        ExchangeCollection GetAdministrationMethodsByLinePositionType(
            LinePositionType linePositionType,
            ServiceQueryOptions options);

        #endregion

        #region Invoersjabloon

        /// <summary>
        /// Requires at least the Care security level, as does every operation from here to the end
        /// of the interface apart from GetFluidLossPositions.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVSJABL")]
        ExchangeCollection GetInputTemplates(ServiceQueryOptions queryOptions);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVSJABL")]
        ExchangeCollection GetMyDefaultInputTemplates(ServiceQueryOptions queryOptions);

        #endregion

        #region Vochttoediening definitie

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVFBIN")]
        ExchangeCollection GetMyFluidAdministrationDefinitions(
            ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVFBIN")]
        ExchangeObject GetFluidAdministrationDefinition(
            [HiXClassId("METINGEN_INVFBIN")] HiXObjectReference administrationDefinitionId,
            ServiceViewOptions options);

        #endregion

        #region Vochtverlies positie

        /// <summary>
        /// Returns METINGEN_TOEDIENM, the same class id as
        /// GetAdministrationMethodsByLinePositionType, and declares no security level attribute.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("METINGEN_TOEDIENM")]
        ExchangeCollection GetFluidLossPositions(ServiceQueryOptions options);

        #endregion

        #region Vochtverlies definitie

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVFBOUT")]
        ExchangeCollection GetMyFluidLossDefinitions(
            ServiceQueryOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVFBOUT")]
        ExchangeObject GetFluidLossDefinition(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId,
            ServiceViewOptions options);

        /// <summary>
        /// Both filters accept null. inputTemplateIds is a collection reference tagged
        /// METINGEN_INVSJABL, the class GetInputTemplates returns, so its results can serve as this
        /// filter. fluidLossTypeId is tagged METINGEN_TYPFBOUT, the class
        /// GetFluidLossTypesForInputTemplates returns.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_INVFBOUT")]
        ExchangeCollection GetFluidLossDefinitions(
            [HiXClassId("METINGEN_INVSJABL")][HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds,
            [HiXClassId("METINGEN_TYPFBOUT")][HiXParameter(AllowNull = true)] HiXObjectReference fluidLossTypeId,
            ServiceQueryOptions options);

        #endregion

        #region Vochtverlies type

        /// <summary>
        /// Takes the same nullable METINGEN_INVSJABL collection filter as GetFluidLossDefinitions,
        /// so one set of input-template references can drive both calls.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_TYPFBOUT")]
        ExchangeCollection GetFluidLossTypesForInputTemplates(
            [HiXClassId("METINGEN_INVSJABL")][HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds,
            ServiceQueryOptions options);

        #endregion

        #region Toedienserie type

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_TOEDIENSRT")]
        ExchangeCollection GetAdministrationTypes(ServiceQueryOptions options);

        #endregion

        #region Locatiekoppeling

        /// <summary>
        /// Returns METINGEN_MEETKOPP objects, the same class as GetTemplateTypes, under the
        /// stricter Care level instead of None.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Care)]
        [return: HiXClassId("METINGEN_MEETKOPP")]
        ExchangeCollection GetActiveLocationCouplings(ServiceQueryOptions options);

        #endregion
    }
}

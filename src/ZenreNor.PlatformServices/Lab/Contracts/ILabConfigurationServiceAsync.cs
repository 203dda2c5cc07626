using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared;
using static ZenreNor.PlatformServices.Shared.AllowExecution;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Lab.Contracts
{
    [ServiceContract(Name = "ILabConfigurationService", Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface ILabConfigurationServiceAsync
    {
        #region Sjablonen

        /// <summary>
        /// Vraagt gedetailleerde informatie op over de opgegeven sjabloon.
        /// </summary>
        /// <param name="labTemplate">De te bevragen sjabloon.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Gedetailleerde informatie over de opgegeven sjabloon.</returns>
        [OperationContract(Name = "GetLabTemplate")]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("LAB_SJABLO")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeObject> GetLabTemplateAsync([HiXClassId("LAB_SJABLO")] HiXObjectReference labTemplate, ServiceViewOptions options);

        /// <summary>
        /// Vraagt inkomende sjablonen op voor het Lab-domein dat bij de huidige zorgverlener hoort.
        /// </summary>
        /// <param name="source">De te gebruiken template bronnen.</param>
        /// <param name="options">De te gebruiken query opties.</param>
        /// <returns>Collectie met sjablonen die bij het Lab-domein van de huidige zorgverlener horen.</returns>
        [OperationContract(Name = "GetMyLabTemplates")]
        [return: HiXClassId("LAB_SJABLO")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeCollection> GetMyLabTemplatesAsync([HiXClassId("LAB_BRON")] HiXObjectReference source, ServiceQueryOptions options);

        #endregion

        #region Volgordes

        /// <summary>
        /// Vraagt de opties voor de orderstatussen op.
        /// </summary>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De beschikbare orderstatussen.</returns>
        [OperationContract(Name = "GetLabRequestStatuses")]
        [return: HiXClassId("LAB_O_STATUS")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeCollection> GetLabRequestStatusesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Vraagt de opties voor de uitslagstatussen op.
        /// </summary>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De beschikbare uitslagstatussen.</returns>
        [OperationContract(Name = "GetLabResultStatuses")]
        [return: HiXClassId("LAB_U_STATUS")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeCollection> GetLabResultStatusesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Vraagt de lab-volgordebronnen op.
        /// </summary>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De beschikbare volgordebronnen.</returns>
        [OperationContract(Name = "GetLabSources")]
        [return: HiXClassId("LAB_BRON")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeCollection> GetLabSourcesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Vraagt informatie op over de opgevraagde lab-volgordebron.
        /// </summary>
        /// <param name="labSource">De in te zien volgordebron.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Detailinformatie over de opgevraagde lab-volgordebron.</returns>
        [OperationContract(Name = "GetLabSource")]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("LAB_BRON")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeObject> GetLabSourceAsync([HiXClassId("LAB_BRON")] HiXObjectReference labSource, ServiceViewOptions options);

        #endregion

        #region Opties Van Een Aanvraag

        /// <summary>
        /// Vraagt informatie op over de opgegeven laboratorium-aanvraagdefinitie.
        /// </summary>
        /// <param name="definitionId">De aanvraagdefinitie waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Laboratorium-aanvraagdefinitie met alle benodigde informatie.</returns>
        [OperationContract(Name = "GetLabOrderDefinition")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<LabOrderDefinitionModel> GetLabOrderDefinitionAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceViewOptions options);

        /// <summary>
        /// Vraagt informatie op over de prikkronden van de opgegeven laboratorium-aanvraagdefinitie.
        /// </summary>
        /// <param name="definitionId">De aanvraagdefinitie waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Gegevens over de prikkromden van de opgegeven aanvraagdefinitie.</returns>
        [OperationContract(Name = "GetLabRequestSampleCollectionMoments")]
        [return: HiXClassId("ORDERLAB_PRIKRONDE")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeCollection> GetLabRequestSampleCollectionMomentsAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Vraagt informatie op over de prikkronden van de opgegeven laboratorium-aanvraagdefinitie.
        /// </summary>
        /// <param name="momentId">De prikkronden waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Gegevens over de prikkromden van de opgegeven aanvraagdefinitie.</returns>
        [OperationContract(Name = "GetLabRequestSampleCollectionMoment")]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("ORDERLAB_PRIKRONDE")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Lowest)]
        Task<ExchangeObject> GetLabRequestSampleCollectionMomentAsync([HiXClassId("ORDERLAB_PRIKRONDE")] HiXObjectReference momentId, ServiceViewOptions options);

        /// <summary>
        /// Vraag de lab-volgordes van een volgordedefinitie op.
        /// </summary>
        /// <param name="definitionId">De ID van de volgordedefinitie.</param>
        /// <param name="options">Opties hoe de data opgevraagd dient te worden.</param>
        /// <returns>Gegevens van de lab-volgordedefinitie.</returns>
        [OperationContract(Name = "GetLabRequestDefinition")]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("ORDERLAB_AANVRDEF")]
        Task<ExchangeObject> GetLabRequestDefinitionAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceViewOptions options);

        /// <summary>
        /// Vraagt informatie op over de prikkronden van de opgegeven laboratorium-aanvraagdefinitie.
        /// </summary>
        /// <param name="definitionId">De aanvraagdefinitie waarover informatie opgevraagd wordt.</param>
        /// <param name="settingId">De instelling voor de prikkronden waarover informatie opgevraagd wordt.</param>
        /// <param name="locationId">De locatie voor de prikkronden waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Gegevens over de prikkromden van de opgegeven aanvraagdefinitie.</returns>
        [OperationContract(Name = "GetLabRequestSampleCollectionMomentsByParameters")]
        [return: HiXClassId("ORDERLAB_PRIKRONDE")]
        Task<ExchangeCollection> GetLabRequestSampleCollectionMomentsByParametersAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, [HiXClassId("CSZISLIB_CONSSET")] HiXObjectReference settingId,
            [HiXClassId("CSZISLIB_LOCCODE")] HiXObjectReference locationId, ServiceQueryOptions options);

        /// <summary>
        /// Vraagt op op welke locaties een laboratoriumaanvraag beschikbaar is.
        /// </summary>
        /// <param name="definitionId">De aanvraagdefinitie waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Locaties waarop een laboratoriumaanvraag beschikbaar is.</returns>
        [OperationContract(Name = "GetLocationsForLabRequest")]
        [return: HiXClassId("CSZISLIB_LOCCODE")]
        Task<ExchangeCollection> GetLocationsForLabRequestAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        #endregion

        #region Material-Origin Services

        /// <summary>
        /// Vraagt alle laboratoriuminformatie informatie op. Dit
        /// zijn alle labhelpers, labmedewerkers en laboratoria.
        /// </summary>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De aanvragers, aanvraaghelpers en laboratoria.</returns>
        [OperationContract(Name = "GetOrigins")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        Task<ExchangeCollection> GetOriginsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Vraagt alle beschikbare materialen op.
        /// </summary>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De beschikbare laboratoriummaterialen</returns>

        [OperationContract(Name = "GetMaterials")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        Task<ExchangeCollection> GetMaterialsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Vraagt alle laboratoriuminformatie op gekoppeld aan een laboratoriumaanvraag. Dit zijn de
        /// labhelpers, labmedewerkers en laboratoria.
        /// </summary>
        /// <param name="definitionId">De aanvraagdefinitie waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De aanvragers, aanvraaghelpers en laboratoria gekoppeld aan een laboratoriumaanvraag.</returns>
        [OperationContract(Name = "GetLabRequestOrigins")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        Task<ExchangeCollection> GetLabRequestOriginsAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Vraagt alle materialen op gekoppeld aan een laboratoriumaanvraag.
        /// </summary>
        /// <param name="definitionId">De aanvraagdefinitie waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De laboratoriummaterialen gekoppeld aan een laboratoriumaanvraag</returns>
        [OperationContract(Name = "GetLabRequestMaterials")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        Task<ExchangeCollection> GetLabRequestMaterialsAsync([HiXClassId("ORDERLAB_AANVRDEF")] HiXObjectReference definitionId, ServiceQueryOptions options);

        /// <summary>
        /// Vraagt aanvragers op die bij een materiaal horen.
        /// </summary>
        /// <param name="materialId">Het materiaal waar informatie voor wordt opgevraagd.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De aanvragers op die bij een materiaal horen.</returns>
        [OperationContract(Name = "GetLabRequestOriginsFromMaterial")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        Task<ExchangeCollection> GetLabRequestOriginsFromMaterialAsync([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceQueryOptions options);

        /// <summary>
        /// Vraagt informatie op over de opgegeven laboratoriumherkomst
        /// </summary>
        /// <param name="originId">De laboratoriumherkomst waarover informatie opgevraagd wordt.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>De laboratoriumherkomst met alle benodigde informatie.</returns>
        [OperationContract(Name = "GetOrigin")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("ORDERLAB_HERKOMST")]
        Task<ExchangeObject> GetOriginAsync([HiXClassId("ORDERLAB_HERKOMST")] HiXObjectReference originId, ServiceViewOptions options);

        /// <summary>
        /// Vraagt informatie op over het opgegeven materiaal.
        /// </summary>
        /// <param name="materialId">Het materiaal waar informatie voor wordt opgevraagd.</param>
        /// <param name="options">De te gebruiken opties.</param>
        /// <returns>Het materiaal met de gevraagde informatie</returns>
        [OperationContract(Name = "GetMaterial")]
        [AsAuthenticatedUser()]
        [AsApplicationForAuthenticatedUser()]
        [ClientRegistryRegisterGetMethod()]
        [return: HiXClassId("ORDERLAB_MATERIAAL")]
        Task<ExchangeObject> GetMaterialAsync([HiXClassId("ORDERLAB_MATERIAAL")] HiXObjectReference materialId, ServiceViewOptions options);



        #endregion

        #region Examination Sequences

        /// <summary>
        /// Vraagt de instelling voor de uitslagvolgorde op.
        /// </summary>
        /// <param name="source">De gevraagde bron.</param>
        /// <returns>De waarde van de instelling.</returns>
        [OperationContract(Name = "GetExaminationSequenceSetting")]
        [AsAuthenticatedUser]
        [AsApplicationForAuthenticatedUser]
        Task<string> GetExaminationSequenceSettingAsync(String source);

        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Metingen Service
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IMeasurementsService")]
    public interface IMeasurementsServiceAsync
    {
        /// <summary>
        /// Geeft grafiekdata behorend bij de opgegeven parametersjabloon. Dit heeft alleen zin als het
        /// parametersjabloon binnen de klinische context van de patient is.
        /// </summary>
        /// <param name="templateId">Parametersjabloon</param>
        /// <param name="options">Service query options</param>
        /// <returns>Grafiekdata</returns>
        [OperationContract(Name = "GetChartData")]
        [HiXPatientRequired()]
        [return: HiXClassId("DYN_CHARTDATA")]
        Task<ExchangeObject> GetChartDataAsync([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceQueryOptions options);

        /// <summary>
        /// Geeft grafiekdata behorend bij de opgegeven parametersjabloon en context. Dit heeft alleen zin als het
        /// parametersjabloon en context binnen de klinische context van de patient zijn.
        /// </summary>
        /// <param name="templateId">Parametersjabloon</param>
        /// <param name="contextObjectId">Context</param>
        /// <param name="options">Service query options</param>
        /// <returns>Grafiekdata</returns>
        [OperationContract(Name = "GetChartDataWithContext")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.HiXTag)]
        [return: HiXClassId("DYN_CHARTDATA")]
        Task<ExchangeObject> GetChartDataWithContextAsync([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        /// <summary>
        /// Geeft tabulaire data adhv. een parametersjabloon. Het parametersjabloon wordt gecombineerd met de context van de huidige applicatie.
        /// </summary>
        /// <param name="templateId">Parametersjabloon</param>
        /// <param name="options">Service query options</param>
        /// <returns>Tabulaire data</returns>
        [OperationContract(Name = "GetTabularData")]
        [HiXPatientRequired()]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        Task<ExchangeObject> GetTabularDataAsync([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, ServiceQueryOptions options);

        /// <summary>
        /// Geeft tabulaire data adhv. een sjabloonverzameling. Het sjabloonverzameling wordt gecombineerd met de context van de huidige applicatie.
        /// </summary>
        /// <param name="templateId">Sjabloonverzameling</param>
        /// <param name="options">Service query options</param>
        /// <returns>Tabulaire data</returns>
        [OperationContract(Name = "GetTabularDataByCombinedTemplate")]
        [HiXPatientRequired()]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        Task<ExchangeObject> GetTabularDataByCombinedTemplateAsync([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, ServiceQueryOptions options);

        /// <summary>
        /// Geeft tabulaire data voor de applicatie context van de huidige applicatie.
        /// </summary>
        /// <param name="options">Service query options</param>
        /// <returns>Tabulaire data</returns>
        [OperationContract(Name = "GetTabularDataForCurrentApplication")]
        [HiXPatientRequired()]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        Task<ExchangeObject> GetTabularDataForCurrentApplicationAsync(ServiceQueryOptions options);

        /// <summary>
        /// Geeft tabulaire data behorend bij het parametersjabloon en context. Dit heeft alleen zin als het
        /// parametersjabloon en context binnen de klinische context van de patient zijn.
        /// </summary>
        /// <param name="templateId">Sjabloon</param>
        /// <param name="contextObjectId">Context</param>
        /// <param name="options">Service query options</param>
        /// <returns>Tabulaire data</returns>
        [OperationContract(Name = "GetTabularDataWithContext")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.HiXTag)]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        Task<ExchangeObject> GetTabularDataWithContextAsync([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        /// <summary>
        /// Geeft tabulaire data behorend bij een sjabloonverzameling en context. Dit heeft alleen zin als het
        /// sjabloonverzameling en context binnen de klinische context van de patient zijn.
        /// </summary>
        /// <param name="templateId">Sjabloonverzameling</param>
        /// <param name="contextObjectId">Context</param>
        /// <param name="options">Service query options</param>
        /// <returns>Tabulaire data</returns>
        [OperationContract(Name = "GetTabularDataWithContextByCombinedTemplate")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.HiXTag)]
        [return: HiXClassId("DYN_MEAS_TABULAR")]
        Task<ExchangeObject> GetTabularDataWithContextByCombinedTemplateAsync(
            [HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId,
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId, ServiceQueryOptions options);


        /// <summary>
        /// Vraagt een meetwaarde op van een meting
        /// </summary>
        /// <param name="templateId">Sjabloon</param>
        /// <param name="measurementsId">Meting</param>
        /// <param name="parameterDefinitionId">Parameter definitie</param>
        /// <param name="options">Service query options</param>
        /// <returns>Een meetwaarde</returns>
        [OperationContract(Name = "GetMeasurementValue")]
        [HiXPatientRequired()]
        [return: HiXClassId("DYN_MEAS_VALUEPARAM")]
        Task<ExchangeObject> GetMeasurementValueAsync(
            [HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId,
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterDefinitionId,
            ServiceQueryOptions options);

        /// <summary>
        /// Doet een nieuwe meetwaarde voor een meting opslaan of voert een update uit bij een bestaande meetwaarde
        /// </summary>
        /// <param name="measurementsId">Meting</param>
        /// <param name="values">Volgens sjabloon op te slaan waarden</param>
        /// <param name="parameterDefinitionId">Parameter definitie id</param>
        /// <param name="options">Service view options</param>
        /// <returns>De opgeslagen meting</returns>
        [OperationContract(Name = "PostMeasurementValue")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> PostMeasurementValueAsync(
            [HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId,
            PostValues values,
            [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterDefinitionId,
            ServiceViewOptions options);

        /// <summary>
        /// Verwijdert een meting
        /// </summary>
        /// <param name="measurementsId">Meting</param>
        /// <param name="options">Service view options</param>
        /// <returns>De verwijderde meting</returns>
        [OperationContract(Name = "DeleteMeasurement")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> DeleteMeasurementAsync([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, ServiceViewOptions options);

        /// <summary>
        /// Vraagt een meting op
        /// </summary>
        /// <param name="measurementsId">Meting</param>
        /// <param name="options">Service query options</param>
        /// <returns>De meting</returns>
        [OperationContract(Name = "GetMeasurement")]
        [HiXPatientRequired()]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> GetMeasurementAsync([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, ServiceViewOptions options);

        /// <summary>
        /// Vraagt meting(-en) op
        /// </summary>
        /// <param name="parameterFilter">Parameters filter</param>
        /// <param name="options">Service view options</param>
        /// <returns>Een collectie metingen</returns>
        [OperationContract(Name = "GetMeasurements")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeCollection> GetMeasurementsAsync([HiXParameter(AllowNull = true), HiXClassId(ClassId = "METINGEN_PARAMS")]HiXCollectionReference parameterFilter, ServiceQueryOptions options);

        /// <summary>
        /// Vraagt meting(-en) op voor context.
        /// </summary>
        /// <param name="contextObjectId">Context</param>
        /// <param name="parameterFilter">Selectief op te vragen parameters.</param>
        /// <param name="options">Service query options.</param>
        /// <returns>Een collectie metingen</returns>
        [OperationContract(Name = "GetMeasurementsForContext")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.HiXTag)]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeCollection> GetMeasurementsForContextAsync(
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId,
            [HiXParameter(AllowNull = true), HiXClassId(ClassId = "METINGEN_PARAMS")]HiXCollectionReference parameterFilter,
            ServiceQueryOptions options);

        /// <summary>
        /// Vraagt de laatste(n) meetwaarde(-n) van de gegeven periode op.
        /// De tijdsperiode waarvoor de meetwaarden moeten worden opgehaald wordt bepaald adhv. het aantal dagen welke in het verzoek wordt aangeleverd.
        /// </summary>
        /// <param name="templateId">Sjabloon welke wordt gebruikt om te bepalen welke meetwaarden moeten worden opgehaald.</param>
        /// <param name="days">Aantal dagen in het verleden waarvoor metingen moeten worden gezocht.</param>
        /// <param name="options">Service query options</param>
        /// <returns>De laatste metingen van de gegeven periode.</returns>
        [OperationContract(Name = "GetLastMeasurementValuesInPeriod")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeCollection> GetLastMeasurementValuesInPeriodAsync([HiXClassId(ClassId = "METINGEN_PARSJABL")]HiXObjectReference templateId, int days, ServiceQueryOptions options);


        /// <summary>
        /// Update de parameter waarde(-n)
        /// </summary>
        /// <param name="measurementsId">Meting</param>
        /// <param name="values">De te updaten parameters</param>
        /// <param name="options">Service view opties</param>
        /// <returns>De gewijzigde meting</returns>
        [OperationContract(Name = "UpdateMeasurements")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> UpdateMeasurementsAsync([HiXClassId("METINGEN_METINGEN")] HiXObjectReference measurementsId, List<PostParameterValue> values, ServiceViewOptions options);

        /// <summary>
        /// Voegt een meting toe
        /// </summary>
        /// <param name="templateId">Sjabloon id</param>
        /// <param name="values">Meetwaarden</param>
        /// <param name="contextId">Optionele context</param>
        /// <param name="options">Service view options</param>
        /// <returns>De aangemaakte meting</returns>
        [OperationContract(Name = "AddMeasurements")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> AddMeasurementsAsync([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId, List<PostParameterValue> values, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId, ServiceViewOptions options);

        /// <summary>
        /// Valideert de meting op basis van het parametersjabloon en meetwaarden (met optionele context).
        /// </summary>
        /// <param name="templateId">Parametersjabloon id.</param>
        /// <param name="values">Meetwaarden</param>
        /// <param name="contextId">Optionele context</param>
        /// <param name="ignoreWarnings">Geeft aan of waarschuwingen in de validatie moeten worden genegeerd.</param>
        /// <returns>Lijst met validatieresultaten per parameter. Null als er geen validatie plaats kan vinden.</returns>
        [OperationContract(Name = "ValidateMeasurement")]
        [HiXPatientRequired()]
        Task<List<MeasurementParameterValidationResult>> ValidateMeasurementAsync(
            [HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId,
            bool ignoreWarnings);

        /// <summary>
        /// Voegt de meting toe indien er geen validatiefouten kunnen worden geconstateerd.
        /// </summary>
        /// <param name="templateId">Sjabloon id</param>
        /// <param name="values">Meetwaarden</param>
        /// <param name="contextId">Optionele context</param>
        /// <param name="options">Service view options</param>
        /// <returns>De aangemaakte meting</returns>
        [OperationContract(Name = "AddMeasurementIfValid")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> AddMeasurementIfValidAsync([HiXClassId(ClassId = "METINGEN_PARSJABL")] HiXObjectReference templateId, List<PostParameterValue> values, [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId, ServiceViewOptions options);

        /// <summary>
        /// Voegt 1 Meting toe op basis van een Sjabloonverzameling. Indien optioneel een context is aangeleverd is de metinge 
        /// beschikbaar gemaakt voor de interne objectsoort van de context (contextId.ClusterId).
        /// </summary>
        /// <param name="templateId">Sjabloonverzameling id</param>
        /// <param name="values">Meetwaarden</param>
        /// <param name="contextId">Optionele context</param>
        /// <param name="options">Service view options</param>
        /// <returns>De aangemaakte meting</returns>
        [OperationContract(Name = "AddMeasurementsByCombinedTemplate")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> AddMeasurementsByCombinedTemplateAsync(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, 
            List<PostParameterValue> values,
            [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId, 
            ServiceViewOptions options);

        /// <summary>
        /// Valideert de meting op basis van de sjabloonverzameling en meetwaarden (met optionele context).
        /// </summary>
        /// <param name="templateId">Sjabloonverzameling id.</param>
        /// <param name="values">Meetwaarden</param>
        /// <param name="contextId">Optionele context</param>
        /// <param name="ignoreWarnings">Geeft aan of waarschuwingen in de validatie moeten worden genegeerd.</param>
        /// <returns>Lijst met validatieresultaten per parameter. Null als er geen validatie plaats kan vinden.</returns>
        [OperationContract(Name = "ValidateMeasurementByCombinedTemplate")]
        [HiXPatientRequired()]
        Task<List<MeasurementParameterValidationResult>> ValidateMeasurementByCombinedTemplateAsync(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId,
            List<PostParameterValue> values,
            [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId,
            bool ignoreWarnings);

        /// <summary>
        /// Voegt de meting toe op basis van een Sjabloonverzameling indien er geen validatiefouten kunnen worden geconstateerd.
        /// </summary>
        /// <param name="templateId">Sjabloonverzameling id</param>
        /// <param name="values">Meetwaarden</param>
        /// <param name="contextId">Optionele context</param>
        /// <param name="options">Service view options</param>
        /// <returns>De aangemaakte meting</returns>
        [OperationContract(Name = "AddMeasurementByCombinedTemplateIfValid")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_METINGEN")]
        Task<ExchangeObject> AddMeasurementByCombinedTemplateIfValidAsync(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, 
            List<PostParameterValue> values, 
            [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId, 
            ServiceViewOptions options);

        /// <summary>
        /// Ophalen van Combinetimeplate adhv. gegeven template.
        /// </summary>
        /// <param name="templateId">Template</param>
        /// <param name="contextId">De context</param>
        /// <param name="options">ServiceViewOptions</param>
        /// <returns>Een metingensessiesjabloonverzameling</returns>
        [OperationContract(Name = "GetCombinedTemplateForDataSource")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SJABVERZ")]
        Task<ExchangeObject> GetCombinedTemplateForDataSourceAsync(
            [HiXClassId(ClassId = "METINGEN_SJABVERZ")] HiXObjectReference templateId, 
            [HiXParameter(AllowNull = true), DisableHiXClassIdValidation]HiXObjectReference contextId, 
            ServiceViewOptions options);


        /// <summary>
        /// De eigen meting overzicht sjablonen voor de gebruiker ophalen
        /// </summary>
        /// <param name="options">De metingen parameter sjabloon</param>
        /// <returns>SjabloonCollectie</returns>
        [OperationContract(Name = "GetMyMeasurementOverviewTemplates")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Function)]
        [return: HiXClassId("METINGEN_SJABVRZC")]
        Task<ExchangeCollection> GetMyMeasurementOverviewTemplatesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Ophalen doorvoerde metingen voor gegeven dataobject
        /// </summary>
        /// <param name="dataObjectId">Identificatie van het dataobject</param>
        /// <param name="onlyActive">Indicator of enkel niet beëindigde doorvoerde metingen gewenst zijn. True: enkel niet beëindigd. False: Altijd alle</param>
        /// <returns>Amount of inserted materials</returns>
        [OperationContract(Name = "GetMeasurementSessionInsertedMaterialsCountForDataObject")]
        [HiXPatientRequired()]
        Task<int> GetMeasurementSessionInsertedMaterialsCountForDataObjectAsync([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, bool onlyActive);

        /// <summary>
        /// Ophalen doorvoerde metingen voor gegeven dataobject
        /// </summary>
        /// <param name="dataObjectId">Identificatie van het dataobject</param>
        /// <param name="onlyActive">Indicator of enkel niet beëindigde doorvoerde metingen gewenst zijn. True: enkel niet beëindigd. False: Altijd alle</param>
        /// <param name="options">Service query options</param>
        /// <returns>Een collectie met doorvoerde metingen bij dataobject</returns>
        [OperationContract(Name = "GetMeasurementSessionInsertedMaterialsForDataObject")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SESSINGM")]
        Task<ExchangeCollection> GetMeasurementSessionInsertedMaterialsForDataObjectAsync([DisableHiXClassIdValidation] HiXObjectReference dataObjectId, bool onlyActive, ServiceQueryOptions options);

        /// <summary>
        /// Haalt voor een dataobject het parametersjabloon op en haalt vervolgens het tijdstip op van de laatste metingensessie met de opgegeven gegevens en dataObject
        /// </summary>
        /// <param name="templateId">Het parametersjabloon voor de vitale functies</param>
        /// <param name="dataObjectId">Het dataobjectId bij een gezochte gebeurtenis</param>
        /// <param name="dataType">De gegevens om mee te zoeken</param>
        /// <returns>Het tijdstip van de laasteZiekenhuisBrede vitale functies gebeurtenis</returns>
        [OperationContract(Name = "GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplate")]
        [HiXPatientRequired()]
        Task<DateTime> GetDateTimeForLastMeasurementForDataObjectAndMeasurementTemplateAsync([HiXClassId("METINGEN_PARSJABL")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference dataObjectId,
            MeasurementTemplateDataType dataType);

        /// <summary>
        /// Haalt op basis van het dataObject en het gegeven sjabloonverzameling het tijdstip op van de laatste metingensessie met de opgegeven dataObject en het gevonden sjabloon
        /// </summary>
        /// <param name="templateId">Het sjabloonverzameling voor de vitale functies</param>
        /// <param name="dataObjectId">Het dataobjectId bij een gezochte gebeurtenis</param>
        /// <param name="dataType">De gegevens om mee te zoeken</param>
        /// <returns>Het tijdstip van de laasteZiekenhuisBrede vitale functies gebeurtenis</returns>
        [OperationContract(Name = "GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplate")]
        [HiXPatientRequired()]
        Task<DateTime> GetDateTimeForLastMeasurementForDataObjectAndCombinedTemplateAsync([HiXClassId("METINGEN_SJABVERZ")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference dataObjectId,
            MeasurementTemplateDataType dataType);

        /// <summary>
        /// Ophalen actieve doorvoerde Metingen - regels. Hierbij kan eventueel nog gefilterd worden op InvoerObject.
        /// </summary>
        /// <param name="insertedMaterialId">Identificatie van doorvoerde Metingen metingen.</param>
        /// <param name="options">De optionele service view options.</param>
        /// <returns>Een collectie met doorvoerde Metingen-sessie - regels.</returns>
        [OperationContract(Name = "GetActiveLinesForMeasurementSessionInsertedMaterial")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SESSINGL")]
        Task<ExchangeCollection> GetActiveLinesForMeasurementSessionInsertedMaterialAsync([HiXClassId("METINGEN_SESSINGM")] HiXObjectReference insertedMaterialId, ServiceQueryOptions options);

        /// <summary>
        /// Haalt Metingen-sessie materialen op die gelinkt zijn aan de meegegeven FluidLoss en Administratiewijze, binnen de context van een DataContext object.
        /// </summary>
        /// <param name="fluidLossId">Id van de op basis waarvan gezocht wordt naar Metingen-sessie materialen.</param>
        /// <param name="administrationMethodId">Id van de Administratiewijze op basis waarvan gezocht wordt naar Metingen-sessie materialen.</param>
        /// <param name="dataContextId">Id van het DataContext object waar alle materialen in geregistreerd zijn.</param>
        /// <param name="options">De optionele service view options.</param>
        /// <returns>Een collectie met Metingen-sessie materialen gelinkt aan de meegegeven FluidLoss en Administratiewijze object.</returns>
        [OperationContract(Name = "GetMeasurementSessionInsertedMaterialsForFluidLoss")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SESSINGM")]
        Task<ExchangeCollection> GetMeasurementSessionInsertedMaterialsForFluidLossAsync(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation]HiXObjectReference dataContextId,
            ServiceQueryOptions options);

        /// <summary>
        /// Haalt Metingen-sessie materialen op die gelinkt zijn aan de meegegeven FluidAdministration en Administratiewijze, binnen de context van een DataContext object.
        /// </summary>
        /// <param name="fluidAdministrationId">Id van het Opname object waarop gezocht wordt.</param>
        /// <param name="administrationMethodId">Id van de Administratiewijze waarop gezocht wordt.</param>
        /// <param name="dataContextId">Id van het DataContext object waar alle materialen in geregistreerd zijn.</param>
        /// <param name="options">De optionele service view options.</param>
        /// <returns>Een collectie met Metingen-sessie materialen gelinkt aan de meegegeven FluidAdministration en Administratiewijze object.</returns>
        [OperationContract(Name = "GetMeasurementSessionInsertedMaterialsForFluidAdministration")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SESSINGM")]
        Task<ExchangeCollection> GetMeasurementSessionInsertedMaterialsForFluidAdministrationAsync(
            [HiXClassId("METINGEN_INVFBIN")] HiXObjectReference fluidAdministrationId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation]HiXObjectReference dataContextId,
            ServiceQueryOptions options);

        /// <summary>
        /// Een Opname huidige sessie aanmaken. Geeft tevens als er geen validatie fouten zijn de metingensessieregels, en metingen terug.
        /// </summary>
        /// <param name="postData">De data n.a.v. een toediening.</param>
        /// <param name="dataContextId">Id van het DataContext object waarvan het materiaal nu onderdeel is.</param>
        /// <param name="viewOptions">De meegegeven opties middels ServiceViewOptions</param>
        /// <returns>Het nieuwe Metingen-sessie doorvoermateriaal.</returns>
        [OperationContract(Name = "AddSessionFluidAdministration")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_FLUIDIN")]
        Task<ExchangeObject> AddSessionFluidAdministrationAsync(SessionFluidAdministrationPostData postData, [DisableHiXClassIdValidation]HiXObjectReference dataContextId, ServiceViewOptions viewOptions);

        /// <summary>
        /// Haalt Metingen-sessie materiaal op d.m.v. voorinstelling bij meegegeven FluidLoss en Administratiewijze, binnen de context van een DataContext object. Niet opslaan!
        /// </summary>
        /// <param name="fluidLossDefinitionId">Id van de op basis waarvan gezocht wordt naar Metingen-sessie materiaal.</param>
        /// <param name="administrationMethodId">Id van de Administratiewijze op basis waarvan gezocht wordt naar Metingen-sessie materiaal.</param>
        /// <param name="dataContextId">Id van het DataContext object waar alle materialen in geregistreerd zijn.</param>
        /// <param name="options">De optionele service view options.</param>
        /// <returns>Et Metingen-sessie materiaal waar zojuist een uitvoering van is gecontroleerd tegen de voorinstellingen bij de meegegeven FluidLoss en Administratiewijze binnen de meegegeven context.</returns>
        [OperationContract(Name = "GetPreFillMaterialForFluidLoss")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SESSINGM")]
        Task<ExchangeObject> GetPreFillMaterialForFluidLossAsync(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation]HiXObjectReference dataContextId,
            ServiceViewOptions options);

        /// <summary>
        /// Een Opname huidige sessie aanmaken. Geeft tevens als er geen validatie fouten zijn de metingensessieregels, en metingen terug.
        /// </summary>
        /// <param name="sessionFluidLossPostData">De data van een opname object (hoeveelheid, materiaal, etc.)</param>
        /// <param name="dataContextId">Id van het DataContext object waarvan het materiaalte uitvoeren.</param>
        /// <param name="viewOptions">De meegegeven opties middels ServiceViewOptions</param>
        /// <returns>Het nieuwe Metingen-sessie doorvoermateriaal.</returns>
        [OperationContract(Name = "AddSessionFluidLoss")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_FLUIDOUT")]
        Task<ExchangeObject> AddSessionFluidLossAsync(SessionFluidLossPostData sessionFluidLossPostData, [DisableHiXClassIdValidation]HiXObjectReference dataContextId, ServiceViewOptions viewOptions);

        /// <summary>
        /// Haalt Metingen-sessie materiaal op d.m.v. voorinstelling bij meegegeven FluidLoss en Administratiewijze, binnen de context van een DataContext object. Niet opslaan!
        /// </summary>
        /// <param name="fluidAdministrationDefinitionId">Id van de op basis waarvan gezocht wordt naar Metingen-sessie materiaal.</param>
        /// <param name="administrationMethodId">Id van de Administratiewijze op basis waarvan gezocht wordt naar Metingen-sessie materiaal.</param>
        /// <param name="dataContextId">Id van het DataContext object waar alle materialen in geregistreerd zijn.</param>
        /// <param name="options">De optionele service view options.</param>
        /// <returns>Et Metingen-sessie materiaal waar zojuist een uitvoering van is gecontroleerd tegen de voorinstellingen bij de meegegeven FluidLoss en Administratiewijze binnen de meegegeven context.</returns>
        [OperationContract(Name = "GetPreFillMaterialForFluidAdministration")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_SESSINGM")]
        Task<ExchangeObject> GetPreFillMaterialForFluidAdministrationAsync(
            [HiXClassId("METINGEN_INVFBIN")] HiXObjectReference fluidAdministrationDefinitionId,
            [HiXClassId("METINGEN_TOEDIENM")] HiXObjectReference administrationMethodId,
            [DisableHiXClassIdValidation]HiXObjectReference dataContextId,
            ServiceViewOptions options);

        /// <summary>
        /// Geeft alle toedieningen volgens de doorgegeven parameters
        /// </summary>
        /// <param name="dataContextId">Contextobject waarop gezocht moet worden.</param>
        /// <param name="inputTemplateIds">Te filteren sjabloondefinities waarop gezocht moet worden.</param>
        /// <param name="options">Extra service query opties</param>
        /// <returns>Een collectie FluidInvoerTypes</returns>
        [OperationContract(Name = "GetFluidAdministrationTypesForInputTemplates")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_TYPFBIN")]
        Task<ExchangeCollection> GetFluidAdministrationTypesForInputTemplatesAsync([DisableHiXClassIdValidation]HiXObjectReference dataContextId, [HiXClassId("METINGEN_INVSJABL"), HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds, ServiceQueryOptions options);

        /// <summary>
        /// Geeft alle materiaaldefinities volgens de doorgegeven parameters
        /// </summary>
        /// <param name="dataContextId">Contextobject waarop gezocht moet worden.</param>
        /// <param name="inputTemplateIds">Te filteren sjabloondefinities waarop gezocht moet worden.</param>
        /// <param name="fluidAdministrationTypeId">Type FluidAdministration waarop gezocht moet worden.</param>
        /// <param name="options">Extra service query opties</param>
        /// <returns>Een collectie Materiaaldefinities</returns>
        [OperationContract(Name = "GetFluidAdministrationDefinitions")]
        [HiXPatientRequired()]
        [return: HiXClassId("METINGEN_INVFBIN")]
        Task<ExchangeCollection> GetFluidAdministrationDefinitionsAsync(
            [DisableHiXClassIdValidation]HiXObjectReference dataContextId,
            [HiXClassId("METINGEN_INVSJABL"), HiXParameter(AllowNull = true)] HiXCollectionReference inputTemplateIds,
            [HiXClassId("METINGEN_TYPFBIN"), HiXParameter(AllowNull = true)] HiXObjectReference fluidAdministrationTypeId,
            ServiceQueryOptions options);

        /// <summary>
        /// Geeft de actuele totalisator van FluidLossDefinition die direct maximaal 24 voorgaande uren, en direct voorafgaand aan persistentie van de FluidLoss (registratiedatum).
        /// </summary>
        /// <param name="fluidLossDefinitionId">Identificatie FluidLossDefinition waarop gefilterd moet worden</param>
        /// <param name="sessionInsertedMaterialId">Identificatie van eventueel Metingen-sessiemateriaal waarop gefilterd moet worden</param>
        /// <param name="description">Oorspronkelijke / toegevoegde Metingen-sessie materiaal omschrijving waarop gefilterd moet worden</param>
        /// <param name="currentRegistrationId">Huidige te persisteren FluidLoss persistentieId, deze moet uitgesloten worden bij het totaliseren van data (null bij nieuwe FluidLoss)</param>
        /// <param name="dataContextId">Identificatie DataContextId waarop gefilterd moet worden</param>
        /// <returns>De FluidLoss definitie actuele totalisator valid voor direct maximaal 24 voorgaande uren, en direct voorafgaand aan persistentie van de FluidLoss (registratiedatum)</returns>
        [OperationContract(Name = "GetRegisteredCumulativeTotalForFluidLossDefinition")]
        [HiXPatientRequired()]
        Task<double> GetRegisteredCumulativeTotalForFluidLossDefinitionAsync(
            [HiXClassId("METINGEN_INVFBOUT")] HiXObjectReference fluidLossDefinitionId,
            [HiXParameter(AllowNull = true), HiXClassId("METINGEN_SESSINGM")] HiXObjectReference sessionInsertedMaterialId,
            string description,
            [HiXParameter(AllowNull = true), HiXClassId("METINGEN_FLUIDOUT")] HiXObjectReference currentRegistrationId,
            [DisableHiXClassIdValidation]HiXObjectReference dataContextId);
    }
}

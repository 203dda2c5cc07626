using System;

using ZenreNor.PlatformServices.Admittance.Contracts.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Admittance.Contracts
{
	/// <summary>
	/// Biedt functionaliteiten aan ten aanzien van opnames.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IAdmittanceService
	{
		/// <summary>
		/// Retourneert de opnameperiode waarvan de identificatie wordt meegegeven, gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="admissionPeriodId">De identificatie van de opnameperiode waarvan de opnameperiode wordt opgehaald. Kan niet <see langword="null" /> zijn.</param>
		/// <param name="options">De gegevens die bij de opnameperiode moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een opnameperiode met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeObject GetAdmittancePeriod(
			[HiXClassId("OPNAME_OPNMUT")] HiXObjectReference admissionPeriodId,
			ServiceViewOptions options);

		/// <summary>
		/// Retourneert de opname waarvan de identificatie wordt meegegeven, gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="admittanceId">De identificatie van de opname waarvan de opname wordt opgehaald. Kan niet <see langword="null" /> zijn.</param>
		/// <param name="options">De gegevens die bij de opname moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een opname met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("OPNAME_OPNAME")]
		ExchangeObject GetAdmittance(
			[HiXClassId("OPNAME_OPNAME")] HiXObjectReference admittanceId,
			ServiceViewOptions options);

		/// <summary>
		/// Retourneert de opnames van de in gebruik zijnde patiënt, gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="sortDirection">Bepaalt de sortering van de opnames.</param>
		/// <param name="options">De gegevens die bij de opnames moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De opnames van de in gebruik zijnde patiënt met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("OPNAME_OPNAME")]
		ExchangeCollection GetAdmissions(
			SortDirection sortDirection,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnamehistorie van de in gebruik zijnde patiënt gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="options">De gegevens die bij de opnamehistorie worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De opnamehistorie met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("OPNAME_OPNAME")]
		ExchangeCollection GetAdmittanceHistory(
			ServiceQueryOptions options);
		/// <summary>
		/// Retourneert de opnames van de in gebruik zijnde patiënt, gevuld met de gevraagde informatie ten behoeven van het casemanasgement overzicht.
		/// </summary>
		/// <param name="sortDirection">Bepaalt de sortering van de opnames.</param>
		/// <param name="hixOverviewId">De identificatie van het overzicht ten einde de overzichtsspecifieke velden op te halen.</param>
		/// <param name="options">De gegevens die bij de opnames moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De opnames van de in gebruik zijnde patiënt met de gevraagde informatie voor het casemanagement overzicht.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("OPNAME_OPNAME")]
		ExchangeCollection GetAdmissionsWithOverview(
			SortDirection sortDirection,
			[HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference hixOverviewId,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnameperiodes waarbij de mutatiedatum van de opnameperiode valt binnen de actuele opnameperiode van de meegegeven afdeling. De opnameperiodes zijn gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="departmentId">De identificatie van de afdeling waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="options">De gegevens die bij de opnameperiodes moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een collectie met opnameperiodes met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetAdmittancePeriodsForDepartment(
			[HiXClassId("OPNAME_AFDELING")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference departmentId,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnameperiodes waarbij de mutatiedatum van de opnameperiode valt binnen de actuele opnameperiode van het opnamefilter, volgens de context van het HiX-scherm waarbinnen de service wordt aangeroepen. De opnameperiodes zijn gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="wardId">De identificatie van de afdeling van het scherm. Tenzij dit 0 is.</param>
		/// <param name="physicianId">De identificatie van de arts van het scherm. Tenzij dit 0 is.</param>
		/// <param name="specialismId">De identificatie van de specialisme van het scherm. Tenzij dit 0 is.</param>
		/// <param name="includeCoPractitioners">Of de medebehandelaren meegenomen moeten worden of niet.</param>
		/// <param name="options">De gegevens die bij de opnameperiodes moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een collectie met opnameperiodes met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetAdmittancePeriodsForAdmittanceFilter(
			[HiXClassId("OPNAME_AFDELING")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference wardId,
			[HiXClassId("CSZISLIB_ARTS")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference physicianId,
			[HiXClassId("CSZISLIB_SPEC")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference specialismId,
			bool includeCoPractitioners,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de klinische patiënten gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="numberOfDaysToIncludeDischarges">Het aantal dagen dat ontslagen op de afdeling nog mee getoond moet worden.</param>
		/// <param name="options">De gegevens die bij de werklijst moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De werklijst van een afdeling met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetClinicalPatients(
		int numberOfDaysToIncludeDischarges,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de afdeling waarvan de identificatie wordt meegegeven, gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="departmentId">De identificatie van de afdeling die wordt opgehaald. Kan niet <see langword="null" /> zijn.</param>
		/// <param name="options">De gegevens die bij de afdeling moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een afdeling met de gevraagde informatie.</returns>
		[OperationContract]
		[return: HiXClassId("OPNAME_AFDELING")]
		ExchangeObject GetDepartment(
			[HiXClassId("OPNAME_AFDELING")] HiXObjectReference departmentId,
			ServiceViewOptions options);

		/// <summary>
		/// Retourneert het laatst geselecteerde afdeling van de gebruikersinstelling van een nieuw aangemaakte afspraak voor de in gebruik zijnde verwijzing, gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="options">De gegevens die bij de afdeling moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een afdeling met de gevraagde informatie.</returns>
		[OperationContract]
		[return: HiXClassId("OPNAME_AFDELING")]
		ExchangeObject GetLastSelectedDepartment(
			ServiceViewOptions options);

		/// <summary>
		/// Retourneert de afdelingen die de ingelogde gebruiker voor opnames kan selecteren.
		/// </summary>
		/// <param name="options">De gegevens die bij de afdelingen moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Afdelingen met de gevraagde gegevens.</returns>
		[OperationContract]
		[return: HiXClassId("OPNAME_AFDELING")]
		ExchangeCollection GetMyAdmissionDepartments(
			[HiXParameter(AllowNull = true)]
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de gegevens van de wachtkamer voor de patiënt.
		/// </summary>
		/// <param name="admittanceId">De opname waarvoor de wachtkamer wordt opgehaald.</param>
		/// <param name="options">De gegevens die bij de wachtkamer moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De gegevens van de wachtkamer.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_LOCATION")]
		ExchangeObject GetWaitingRoomFromAdmittance(
			[HiXClassId("OPNAME_OPNAME")] HiXObjectReference admittanceId,
			ServiceQueryOptions options);

		/// <summary>
		/// Zet de voorgegeven opname als huidige opname
		/// </summary>
		/// <param name="admittanceId">De opname die als huidige opname moet worden gekozen.</param>
		/// <returns>Geeft bij <c>true</c> aan dat de actie succesvol is afgerond.</returns>
		[OperationContract]
		[HiXPatientRequired]
		bool MovePatientToLocation(
			[HiXClassId("OPNAME_OPNAME")] HiXObjectReference admittanceId);

		/// <summary>
		/// Bewaart de meegegeven afdeling als het laatst geselecteerde afdeling van het bezoek voor de gebruiker.
		/// </summary>
		/// <param name="departmentId">De identificatie van de afdeling waarvan de identificatie wordt bewaard.</param>
		/// <returns>Geeft bij <c>true</c> aan dat de afdeling is behouden.</returns>
		[OperationContract]
		bool SaveLastSelectedDepartment(
			[HiXClassId("OPNAME_AFDELING")] HiXObjectReference departmentId);

		/// <summary>
		/// Retourneert de gegevens van de arts van de opname van de huidige patiënt.
		/// </summary>
		/// <param name="options">De gegevens die bij de arts moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De de gegevens van de arts.</returns>
		[OperationContract]
		[HiXPatientRequired]
		[return: HiXClassId("CSZISLIB_ARTS")]
		ExchangeObject GetPractitionerForCurrentAdmittance(
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de bedden op de afdeling waarvan de gebruiker op basis van de context deel uitmaakt.
		/// </summary>
		/// <param name="options">De gegevens die bij de servicelocaties moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De bedden met de gevraagde gegevens.</returns>
		[OperationContract]
		[return: HiXClassId("CSZISLIB_LOCATION")]
		ExchangeCollection GetWardLocationsForCurrentUser(
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de bedden waarvan gebruiker die de service aanroept deel uitmaakt.
		/// </summary>
		/// <param name="organisationalUnitIds">De OEs waarvan de beschikbare bedden moeten worden opgehaald.</param>
		/// <param name="options">De gegevens die bij de servicelocaties moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De bedden met de gevraagde gegevens.</returns>
		[OperationContract]
		[return: HiXClassId("CSZISLIB_LOCATION")]
		ExchangeCollection GetWardLocationsForOrganisationalUnits(
			[HiXClassId("OPNAME_EENHEID")] HiXCollectionReference organisationalUnitIds,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnameperiodes waarbij de mutatiedatum van de opnameperiode valt binnen de actuele opnameperiode van de meegegeven zaal. De opnameperiodes zijn gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="wardLocationId">De identificatie van de locatie van het type Afdeling (Zaal) waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="options">De gegevens die bij de opnameperiodes moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een collectie met opnameperiodes met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetAdmittancePeriodsForWardLocation(
			[HiXClassId("CSZISLIB_LOCATION")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference wardLocationId,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnameperiodes waarbij de mutatiedatum van de opnameperiode valt binnen de actuele opnameperiode van de meegegeven zaal. De opnameperiodes zijn gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="wardLocationId">De identificatie van de locatie van het type Afdeling (Zaal) waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="physicianId">De identificatie van de arts waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="specialismId">De identificatie van de specialisme waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="includeCoPractitioners">Of de medebehandelaren meegenomen moeten worden of niet.</param>
		/// <param name="options">De gegevens die bij de opnameperiodes moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een collectie met opnameperiodes met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetAdmittancePeriodsForWardLocationPhysicianAndSpecialism(
			[HiXClassId("CSZISLIB_LOCATION")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference wardLocationId,
			[HiXClassId("CSZISLIB_ARTS")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference physicianId,
			[HiXClassId("CSZISLIB_SPEC")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference specialismId,
			bool includeCoPractitioners,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnameperiodes waarbij de mutatiedatum van de opnameperiode valt binnen de actuele opnameperiode van de meegegeven zaal. De opnameperiodes zijn gevuld met de gevraagde informatie.
		/// De opnameperiodes zijn gesorteerd op opnamedatum.
		/// </summary>
		/// <param name="wardLocationId">De identificatie van de locatie van het type Afdeling (Zaal) waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="physicianId">De identificatie van de arts waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="specialismId">De identificatie van de specialisme waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="includeCoPractitioners">Of de medebehandelaren meegenomen moeten worden of niet.</param>
		/// <param name="options">De gegevens die bij de opnameperiodes moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een collectie met opnameperiodes met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialism(
			[HiXClassId("CSZISLIB_LOCATION")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference wardLocationId,
			[HiXClassId("CSZISLIB_ARTS")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference physicianId,
			[HiXClassId("CSZISLIB_SPEC")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference specialismId,
			bool includeCoPractitioners,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de opnameperiodes waarbij de mutatiedatum van de opnameperiode valt binnen de actuele opnameperiode of die op dit moment gepland staan op de afdeling van de meegegeven zaal. De opnameperiodes zijn gevuld met de gevraagde informatie.
		/// </summary>
		/// <param name="wardLocationId">De identificatie van de locatie van het type Afdeling (Zaal) waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="physicianId">De identificatie van de arts waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="specialismId">De identificatie van de specialisme waarvan de opnameperiodes worden opgehaald.</param>
		/// <param name="includeCoPractitioners">Of de medebehandelaren meegenomen moeten worden of niet.</param>
		/// <param name="includePlannedAdmittances">Of de geplande opnames ook meegenomen moeten worden. Let op: geplande opnames zijn geplande opnames van de gebruiker die is aangemeld in ARES.</param>
		/// <param name="options">De gegevens die bij de opnameperiodes moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Een collectie met opnameperiodes met de gevraagde informatie.</returns>
		[OperationContract]
		[HiXPatientRequired(patientRequired: HiXPatientRequiredType.PatientNotRequired)]
		[return: HiXClassId("OPNAME_OPNMUT")]
		ExchangeCollection GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittances(
			[HiXClassId("CSZISLIB_LOCATION")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference wardLocationId,
			[HiXClassId("CSZISLIB_ARTS")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference physicianId,
			[HiXClassId("CSZISLIB_SPEC")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference specialismId,
			bool includeCoPractitioners,
			bool includePlannedAdmittances,
			ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de bedden waarvan gebruiker die de service aanroept deel uitmaakt.
		/// </summary>
		/// <param name="wardLocationId">De locatie waarvan de gegevens worden opgehaald.</param>
		/// <param name="options">De gegevens die bij de servicelocaties moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De bedden met de gevraagde gegevens.</returns>
		[OperationContract]
		[return: HiXClassId("CSZISLIB_LOCATION")]
		ExchangeObject GetWardLocation(
			[HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference wardLocationId,
			ServiceViewOptions options);

		/// <summary>
		/// Retourneert de laatst geselecteerde bed van de ingelogde gebruiker.
		/// </summary>
		/// <param name="options">De gegevens die bij het bed moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>Het bed met de gevraagde gegevens.</returns>
		[OperationContract]
		[return: HiXClassId("CSZISLIB_LOCATION")]
		ExchangeObject GetLastSelectedWardLocation(
			ServiceViewOptions options);

		/// <summary>
		/// Bewaart de meegegeven locatie als het laatst geselecteerde bed van de gebruiker.
		/// </summary>
		/// <param name="wardLocationId">De identificatie van de afdeling waarvan de identificatie wordt bewaard.</param>
		/// <returns>Geeft bij <c>true</c> aan dat het bed is behouden.</returns>
		[OperationContract]
		bool SaveLastSelectedWardLocation(
			[HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference wardLocationId);

		/// <summary>
		/// Retourneert de belegging voor de zaal waarvan de identificatie wordt meegegeven gevuld met de gevraagde informatie.
		/// </summary>
		/// <remarks>
		/// De Huidige locatie is onder het kopje gereserveerd wanneer deze gereserveerd is.
		/// </remarks>
		/// <param name="wardLocationId">De identificatie van de zaal.</param>
		/// <param name="includePlanned">Geeft bij <c>true</c> aan dat geplande opnames mee moeten naar de belegging.</param>
		/// <param name="options">De gegevens die bij het belegging moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De gegevens van de opgehaalde belegging.</returns>
		[OperationContract]
		[Obsolete]
		BedOccupationResultModel GetBedOccupationForWard(
			[HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference wardLocationId,
			bool includePlanned,
			ServiceQueryOptions options);
		
		/// <summary>
		/// Voegt bed toe aan Mijn bedden.
		/// </summary>
		/// <param name="bedLocationId">De locatie waarbij het bed gekoppeld is.</param>
		[OperationContract]
		void AddToMyBeds([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference bedLocationId);

		/// <summary>
		/// Verwijderd bed uit Mijn bedden.
		/// </summary>
		/// <param name="bedLocationId">De locatie waarbij het bed gekoppeld is.</param>
		[OperationContract]
		void DeleteFromMyBeds([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference bedLocationId);

		/// <summary>
		/// Past Mijn bedden aan.
		/// </summary>
		/// <param name="bedsToAddIds">Verzameling bedden die moet worden toegevoegd.</param>
		/// <param name="bedsToRemoveIds">Verzameling bedden die moet worden verwijderd.</param>
		/// <returns>Geeft bij <c>true</c> aan dat de bedden zijn aangepast.</returns>
		[OperationContract]
		bool ChangeMyBedCollection(
			[HiXClassId("CSZISLIB_LOCATION")] HiXCollectionReference bedsToAddIds,
			[HiXClassId("CSZISLIB_LOCATION")] HiXCollectionReference bedsToRemoveIds);

		/// <summary>
		/// Retourneert de OE's waarvan gebruiker die de service aanroept deel uitmaakt.
		/// </summary>
		/// <param name="options">De gegevens die bij de OE's moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De OE's met de gevraagde gegevens.</returns>
		[OperationContract]
		[return: HiXClassId("OPNAME_EENHEID")]
		ExchangeCollection GetMyOrganisationalUnitsForContext(ServiceQueryOptions options);

		/// <summary>
		/// Retourneert de belegging voor de zaal en beschikbare bedden voor de opgegeven OEs.
		/// De OE op de opgegeven zaal is hier onder het kopje gereserveerd wanneer zaal is opgegeven.
		/// </summary>
		/// <param name="organisationalUnitIds">Verzameling van OEs.</param>
		/// <param name="wardLocationId">De identificatie van de zaal.</param>
		/// <param name="includePlanned">Geeft bij <c>true</c> aan dat geplande opnames mee moeten naar de belegging.</param>
		/// <param name="options">De gegevens die bij het belegging moeten worden opgehaald. Indien deze gelijk is aan <see langword="null" />, worden geen gegevens opgehaald.</param>
		/// <returns>De gegevens van de opgehaalde belegging.</returns>
		[OperationContract]
		[Obsolete]
		BedOccupationResultModel GetBedOccupationForOrganisationalUnits(
			[HiXClassId("OPNAME_EENHEID")]
			[HiXParameter(AllowNull = true)]
			HiXCollectionReference organisationalUnitIds,
			[HiXClassId("CSZISLIB_LOCATION")]
			[HiXParameter(AllowNull = true)]
			HiXObjectReference wardLocationId,
			bool includePlanned,
			ServiceQueryOptions options);
	}
}

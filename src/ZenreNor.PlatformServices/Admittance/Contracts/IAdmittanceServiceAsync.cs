using System.Threading.Tasks;
using ZenreNor.PlatformServices.Admittance.Contracts.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Admittance.Contracts
{
    /// <summary>
    /// Service for admittance content.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IAdmittanceService")]
    public interface IAdmittanceServiceAsync
    {

        /// <summary>
        /// Gets the admittance period.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name ="GetAdmittancePeriod")]
        [ClientRegistryRegisterGetMethod]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeObject> GetAdmittancePeriodAsync(
            [HiXClassId("OPNAME_OPNMUT")] HiXObjectReference admissionPeriodId, 
            ServiceViewOptions options);

        /// <summary>
        /// Gets the admittance.
        /// </summary>
        [OperationContract(Name = "GetAdmittance")]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("OPNAME_OPNAME")]
        Task<ExchangeObject> GetAdmittanceAsync(
            [HiXClassId("OPNAME_OPNAME")] HiXObjectReference admittanceId, 
            ServiceViewOptions options);

        /// <summary>
        /// Gets the admissions of the current patient.
        /// </summary>
        /// <param name="sortDirection">Direction the admissions will be sorted on</param>
        /// <param name="options">options provided by service invoker</param>
        [OperationContract(Name = "GetAdmissions")]
        [HiXPatientRequired]
        [return: HiXClassId("OPNAME_OPNAME")]
        Task<ExchangeCollection> GetAdmissionsAsync(SortDirection sortDirection, ServiceQueryOptions options);
        /// <summary>
        /// Gets the admittance history of the current patient.
        /// </summary>
        [OperationContract(Name = "GetAdmittanceHistory")]
        [HiXPatientRequired]
        [return: HiXClassId("OPNAME_OPNAME")]
        Task<ExchangeCollection> GetAdmittanceHistoryAsync(ServiceQueryOptions options);
        /// <summary>
        /// Gets the admissions of the current patient, with their overviews.
        /// </summary>
        [OperationContract(Name = "GetAdmissionsWithOverview")]
        [HiXPatientRequired]
        [return: HiXClassId("OPNAME_OPNAME")]
        Task<ExchangeCollection> GetAdmissionsWithOverviewAsync(
            SortDirection sortDirection, 
            [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference hixOverviewId, 
            ServiceQueryOptions options);

        /// <summary>
        /// Get an overview of the admittance periods for a department.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name ="GetAdmittancePeriodsForDepartment")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetAdmittancePeriodsForDepartmentAsync(
            [HiXClassId("OPNAME_AFDELING"), HiXParameter(AllowNull = true)]
            HiXObjectReference departmentId,
            ServiceQueryOptions options);

        /// <summary>
        /// Get an overview of the admittance periods for a ward location with a combination of a physician and specialism.
        /// When no physician and specialism is given, all periods matching on the wardLocation are given.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name = "GetAdmittancePeriodsForAdmittanceFilter")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetAdmittancePeriodsForAdmittanceFilterAsync(
            [HiXClassId("OPNAME_AFDELING"), HiXParameter(AllowNull = true)]
            HiXObjectReference wardId,
            [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
            HiXObjectReference physicianId,
            [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
            HiXObjectReference specialismId,
            bool includeCoPractitioners,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the clinical agenda of the patient (does not include discharged admissions)
        /// </summary>
        /// <param name="numberOfDaysToIncludeDischarges">Number of days before the current date/time to include discharged periods (0 to exclude all discharges, set to 0 if the current date/time should apply)</param>
        [OperationContract(Name ="GetClinicalPatients")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetClinicalPatientsAsync(
            int numberOfDaysToIncludeDischarges,
            ServiceQueryOptions options);
        /// <summary>
        /// Gets the department information based on the given id.
        /// </summary>
        [OperationContract(Name = "GetDepartment")]
        [return: HiXClassId("OPNAME_AFDELING")]
        Task<ExchangeObject> GetDepartmentAsync(
            [HiXClassId("OPNAME_AFDELING")] HiXObjectReference departmentId,
            ServiceViewOptions options);
        /// <summary>
        /// Gets the last selected department.
        /// </summary>
        [OperationContract(Name = "GetLastSelectedDepartment")]
        [return: HiXClassId("OPNAME_AFDELING")]
        Task<ExchangeObject> GetLastSelectedDepartmentAsync(ServiceViewOptions options);
        /// <summary>
        /// Gets a list of departments based on the current patient and user, that allows for the creation of new concrete admittances.
        /// If there is a current patient, departments that have patients without concrete admittances are filtered out.
        /// </summary>
        [OperationContract(Name = "GetMyAdmissionDepartments")]
        [return: HiXClassId("OPNAME_AFDELING")]
        Task<ExchangeCollection> GetMyAdmissionDepartmentsAsync([HiXParameter(AllowNull = true)] ServiceQueryOptions options);
        /// <summary>
        /// Gets the current location of the patient's admission.
        /// </summary>
        [OperationContract(Name = "GetWaitingRoomFromAdmittance")]
        [HiXPatientRequired]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeObject> GetWaitingRoomFromAdmittanceAsync(
            [HiXClassId("OPNAME_OPNAME")] HiXObjectReference admittanceId,
            ServiceQueryOptions options);
        /// <summary>
        /// Moves a patient to their 'home' waiting room (the location the current HiX user is logged in with).
        /// Potentially moves the patient out of observation mode or an occupied bed waiting de facto as well.
        /// </summary>
        [OperationContract(Name = "MovePatientToLocation")]
        [HiXPatientRequired]
        Task<bool> MovePatientToLocationAsync([HiXClassId("OPNAME_OPNAME")] HiXObjectReference admittanceId);
        /// <summary>
        /// Saves the last selected department(by the client) so it can be selected next time upon reload.
        /// </summary>
        [OperationContract(Name = "SaveLastSelectedDepartment")]
        Task<bool> SaveLastSelectedDepartmentAsync([HiXClassId("OPNAME_AFDELING")] HiXObjectReference departmentId);
        /// <summary>
        /// Gets the practitioner conducting the operation for the current admittance.
        /// </summary>
        /// <param name="options">The options.</param>
        [OperationContract(Name = "GetPractitionerForCurrentAdmittance")]
        [HiXPatientRequired]
        [return: HiXClassId("CSZISLIB_ARTS")]
        Task<ExchangeObject> GetPractitionerForCurrentAdmittanceAsync(
            ServiceQueryOptions options);
        /// <summary>
        /// Gets the ward locations for the current user.
        /// </summary>
        /// <param name="options">The options.</param>
        [OperationContract(Name = "GetWardLocationsForCurrentUser")]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeCollection> GetWardLocationsForCurrentUserAsync(
            ServiceQueryOptions options);
        /// <summary>
        /// Returns the ward location for the given <paramref name="organisationalUnitIds"/>.
        /// </summary>
        [OperationContract(Name = "GetWardLocationsForOrganisationalUnits")]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeCollection> GetWardLocationsForOrganisationalUnitsAsync(
            [HiXClassId("OPNAME_EENHEID")]
            HiXCollectionReference organisationalUnitIds, 
            ServiceQueryOptions options);

        /// <summary>
        /// Get an overview of the admittance periods for a ward location.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name = "GetAdmittancePeriodsForWardLocation")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetAdmittancePeriodsForWardLocationAsync(
            [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)]
            HiXObjectReference wardLocationId,
            ServiceQueryOptions options);

        /// <summary>
        /// Get an overview of the admittance periods for a ward location with a combination of a physician and specialism.
        /// When no physician and specialism is given, all periods matching on the wardLocation are given.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name ="GetAdmittancePeriodsForWardLocationPhysicianAndSpecialism")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync(
            [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)]
            HiXObjectReference wardLocationId,
            [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
            HiXObjectReference physicianId, 
            [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
            HiXObjectReference specialismId,
            bool includeCoPractitioners, 
            ServiceQueryOptions options);
        
        /// <summary>
        /// Get an overview of the admittance periods for a ward location with a combination of a physician and specialism.
        /// When no physician and specialism is given, all periods matching on the wardLocation are given.
        /// These periods are also sorted by their department.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name ="GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialism")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync(
            [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)]
            HiXObjectReference wardLocationId,
            [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
            HiXObjectReference physicianId, 
            [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
            HiXObjectReference specialismId,
            bool includeCoPractitioners,
            ServiceQueryOptions options);

        /// <summary>
        /// Get an overview of the admittance periods for a ward location with a combination of a physician and specialism.
        /// When no physician and specialism is given, all periods matching on the wardLocation are given.
        /// Also add planned admittances to the periods that are given.
        /// A missing toDateTime indicates 'upto now'
        /// </summary>
        [OperationContract(Name = "GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittances")]
        [HiXPatientRequired(HiXPatientRequiredType.Optional)]
        [return: HiXClassId("OPNAME_OPNMUT")]
        Task<ExchangeCollection> GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesAsync(
            [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)]
            HiXObjectReference wardLocationId,
            [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
            HiXObjectReference physicianId,
            [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
            HiXObjectReference specialismId,
            bool includeCoPractitioners,
            bool includePlannedAdmittances,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the ward location based on the given id.
        /// </summary>
        [OperationContract(Name = "GetWardLocation")]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeObject> GetWardLocationAsync(
            [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference wardLocationId,
            ServiceViewOptions options);
        /// <summary>
        /// Gets the last selected ward location.
        /// </summary>
        [OperationContract(Name = "GetLastSelectedWardLocation")]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        Task<ExchangeObject> GetLastSelectedWardLocationAsync(ServiceViewOptions options);
        /// <summary>
        /// Saves the last selected ward location (by the client) so it can be selected next time upon reload
        /// </summary>
        [OperationContract(Name = "SaveLastSelectedWardLocation")]
        Task<bool> SaveLastSelectedWardLocationAsync([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference wardLocationId);
        /// <summary>
        /// Gets the bed overview for all admissions on a ward.
        /// </summary>
        [OperationContract(Name = "GetBedOccupationForWard")]
        [System.Obsolete]
        Task<BedOccupationResultModel> GetBedOccupationForWardAsync([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference wardLocationId, bool includePlanned, ServiceQueryOptions options);
        /// <summary>
        /// Adds a location to 'my beds'.
        /// </summary>
        [OperationContract(Name = "AddToMyBeds")]
        Task AddToMyBedsAsync([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference bedLocationId);
        /// <summary>
        /// Deletes a location from my beds.
        /// </summary>
        [OperationContract(Name = "DeleteFromMyBeds")]
        Task DeleteFromMyBedsAsync([HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference bedLocationId);
        /// <summary>
        /// Changes the whole my beds collection.
        /// </summary>
        [OperationContract(Name = "ChangeMyBedCollection")]
        Task<bool> ChangeMyBedCollectionAsync(
            [HiXClassId("CSZISLIB_LOCATION")] HiXCollectionReference bedsToAddIds,
            [HiXClassId("CSZISLIB_LOCATION")] HiXCollectionReference bedsToRemoveIds);

        /// <summary>
        /// Get an overview of all the bed locations that correspond to the organisational units selected by the Context Provider of the current HiX user. This corresponds to the 'group by teams' filtering in the Bed Occupation Service.
        /// </summary>
        [OperationContract(Name = "GetMyOrganisationalUnitsForContext")]
        [return: HiXClassId("OPNAME_EENHEID")]
        Task<ExchangeCollection> GetMyOrganisationalUnitsForContextAsync(ServiceQueryOptions options);
        /// <summary>
        /// Gets the bed occupation overview for a bed occupation result.
        /// </summary>
        /// <param name="organisationalUnitIds">The ids of the organisational units to get the overview for or null when wardLocationId is null</param>
        /// <param name="wardLocationId">The ward location to limit the query to, or null when organisationalUnitIds is null</param>
        /// <param name="includePlanned">if set to <c>true</c> then planned admissions are included in the bed occupation model.</param>
        [OperationContract(Name = "GetBedOccupationForOrganisationalUnits")]
        [System.Obsolete]
        Task<BedOccupationResultModel> GetBedOccupationForOrganisationalUnitsAsync(
            [HiXClassId("OPNAME_EENHEID"), HiXParameter(AllowNull = true)]
            HiXCollectionReference organisationalUnitIds,
            [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)]
            HiXObjectReference wardLocationId,
            bool includePlanned,
            ServiceQueryOptions options);
    }
}

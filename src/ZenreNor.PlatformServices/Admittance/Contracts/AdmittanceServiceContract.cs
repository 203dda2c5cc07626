using System.Threading.Tasks;
using ZenreNor.PlatformServices.Admittance.Contracts.Models;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Admittance.Contracts
{
    /// <summary>
    /// No Name is set, so the contract name defaults to the interface name,
    /// "IBedOccupationService"; renaming the interface would change it and split it from the async
    /// contract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IBedOccupationService
    {
        /// <summary>
        /// The patient requirement depends on whether a reference is nullable. Both location
        /// parameters allow null, so a caller may pass organisational units, a ward location, or
        /// neither, and the patient check follows from that.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.IfObjectReferenceNullable)]
        [OperationContract]
        [return: HiXClassId(ClassId = "OPNAME_BEDBEZETTING")]
        ExchangeCollection GetBedOccupations(
            [HiXClassId("OPNAME_EENHEID"), HiXParameter(AllowNull = true)] HiXCollectionReference organisationalUnits,
            [HiXClassId(ClassId = "CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXObjectReference wardLocation,
            bool includePlanned,
            ServiceQueryOptions options);

        /// <summary>
        /// Same parameters and patient rule as GetBedOccupations; keep them identical so the two
        /// can be swapped and the async operation of the same name matches.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.IfObjectReferenceNullable)]
        [OperationContract]
        [return: HiXClassId(ClassId = "OPNAME_BEDBEZETTING")]
        ExchangeCollection GetMyBedOccupations(
            [HiXClassId("OPNAME_EENHEID"), HiXParameter(AllowNull = true)] HiXCollectionReference organisationalUnits,
            [HiXClassId(ClassId = "CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXObjectReference wardLocation,
            bool includePlanned,
            ServiceQueryOptions options);
    }

    /// <summary>
    /// Sets Name to "IBedOccupationService" so this task-based interface exposes the same contract
    /// name and namespace as the synchronous one; the two can serve the same endpoint only while
    /// names and operations stay aligned.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IBedOccupationService")]
    public interface IBedOccupationServiceAsync
    {
        /// <summary>
        /// Gets the bed occupation overview for a bed occupation result.
        /// </summary>
        /// <param name="organisationalUnits">The ids of the organisational units to get the overview for or null when wardLocation is null</param>
        /// <param name="wardLocation">The ward location to limit the query to, or null when organisationalUnits is null</param>
        /// <param name="includePlanned">if set to <c>true</c> then planned admissions are included in the bed occupation model.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.IfObjectReferenceNullable)]
        [OperationContract(Name = "GetBedOccupations")]
        [return: HiXClassId(ClassId = "OPNAME_BEDBEZETTING")]
        Task<ExchangeCollection> GetBedOccupationsAsync(
            [HiXClassId("OPNAME_EENHEID"), HiXParameter(AllowNull = true)] HiXCollectionReference organisationalUnits,
            [HiXClassId(ClassId = "CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXObjectReference wardLocation,
            bool includePlanned,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets my bed occupation.
        /// </summary>
        /// <param name="organisationalUnits">The organisational units.</param>
        /// <param name="wardLocation">The ward location.</param>
        /// <param name="includePlanned">Indicates wether or not admissions which are instead planned for admission, should be included</param>
        /// <param name="options">The options.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.IfObjectReferenceNullable)]
        [OperationContract(Name = "GetMyBedOccupations")]
        [return: HiXClassId(ClassId = "OPNAME_BEDBEZETTING")]
        Task<ExchangeCollection> GetMyBedOccupationsAsync(
            [HiXClassId("OPNAME_EENHEID"), HiXParameter(AllowNull = true)] HiXCollectionReference organisationalUnits,
            [HiXClassId(ClassId = "CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXObjectReference wardLocation,
            bool includePlanned,
            ServiceQueryOptions options);
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.OR.Contracts {
  /// <summary>
  /// Interface for operation room service
  /// </summary>
  [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
  public interface IOperationRoomService {
    /// <summary>
    /// Get several (general) information about surgeries
    /// </summary>
    /// <param name="waitingList">True when Surgery is on waiting list</param>
    /// <param name="planned">True when Surgery is Planned</param>
    /// <param name="postoperative">True when Surgery is Postoperative</param>
    /// <param name="options">Query options</param>
    /// <returns>Operation report information</returns>
    [OperationContract]
    [HiXPatientRequired]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    ExchangeCollection GetSurgeries(bool waitingList, bool planned, bool postoperative,
      ServiceQueryOptions options);

    /// <summary>
    /// Get information about a Surgery
    /// </summary>
    /// <param name="surgeryId">Id of Surgery in HiX</param>
    /// <param name="options">View options</param>
    /// <returns>Operation information</returns>
    [OperationContract]
    [HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    ExchangeObject GetSurgery([HiXClassId(ORConstants.Surgery.ClassId)] HiXObjectReference surgeryId,
      ServiceViewOptions options);

    /// <summary>
    /// Get information about a OrMaterial
    /// </summary>
    /// <param name="orMaterialId">Id of OrMaterial in HiX</param>
    /// <param name="options">View options</param>
    /// <returns>OrMaterial information</returns>
    [OperationContract]
    [HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId(ORContractConstants.OrMaterial.ClassId)]
    ExchangeObject GetOrMaterial([HiXClassId(ORContractConstants.OrMaterial.ClassId)] HiXObjectReference orMaterialId,
      ServiceViewOptions options);

    /// <summary>
    /// Get planned or performed Surgeries for the specified period
    /// </summary>
    /// <param name="startDate">Date in the past from when to list Surgeries</param>
    /// <param name="endDate">Date in the future till when to list Surgeries</param>
    /// <param name="options">Query options</param>
    /// <returns>List of Operations</returns>
    [OperationContract]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    ExchangeCollection GetMySurgerySchedule(DateTime startDate, DateTime endDate,
      ServiceQueryOptions options);

    /// <summary>
    /// Get planned or performed Surgeries for the specified period
    /// </summary>
    /// <param name="startDate">Date in the past from when to list Surgeries</param>
    /// <param name="endDate">Date in the future till when to list Surgeries</param>
    /// <param name="specialistId">Reference for Specialist to filter on when volunteered, or "null"</param>
    /// <param name="specialismId">Reference for Specialism to filter on when volunteered, or "null"</param>
    /// <param name="hospitalLocationId">Reference to Hospital Location where the Surgeries are planned, or "null" for all locations</param>
    /// <param name="options">Query options</param>
    /// <returns>List of Operations</returns>
    [OperationContract]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    ExchangeCollection GetSurgerySchedule(DateTime startDate, DateTime endDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]HiXObjectReference hospitalLocationId,
      ServiceQueryOptions options);

    /// <summary>
    /// Get planned Surgeries for the specified period
    /// </summary>
    /// <param name="startDate">Date in the past from when to list Surgeries</param>
    /// <param name="endDate">Date in the future till when to list Surgeries</param>
    /// <param name="specialistId">Reference for Specialist to filter on when volunteered, or "null"</param>
    /// <param name="specialismId">Reference for Specialism to filter on when volunteered, or "null"</param>
    /// <param name="hospitalLocationId">Reference to Hospital Location where the Surgeries are planned, or "null" for all locations</param>
    /// <param name="operatingRoomLocationIds">Collection with references to the Operating Rooms. If non-null and non-empty collection is specified, only Surgeries with at least one Operating Room in this collection will be returned</param>
    /// <param name="options">Query options</param>
    /// <returns>List of Surgery objects</returns>
    [OperationContract]
    [HiXPatientRequired(HiXPatientRequiredType.OptionalParameter)]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    ExchangeCollection GetSurgeryScheduleWithOperatingRoomLocations(DateTime startDate, DateTime endDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId,
      [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds,
      ServiceQueryOptions options);

    /// <summary>
    /// Returns next date with surgical procedures. The supplied date is excluded from the search.
    /// </summary>
    /// <param name="currentDate">Date from which to start the search</param>
    /// <param name="specialistId">Reference for Specialist to filter on when volunteered, or "null"</param>
    /// <param name="specialismId">Reference for Specialism to filter on when volunteered, or "null"</param>
    /// <param name="hospitalLocationId">Reference to Hospital Location where the Surgeries are planned, or "null" for all locations</param>
    /// <returns>Next date with surgical procedures</returns>
    [OperationContract]
    DateTime GetNextDateWithSurgicalProcedures(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId);

    /// <summary>
    /// Returns next date with surgical procedures with optional filter by Specialist, Specialism, LocationCode and Operating Room Locations.
    /// The supplied date is excluded from the search.
    /// </summary>
    /// <param name="currentDate">Date from which to start the search</param>
    /// <param name="specialistId">Reference for Specialist to filter on when volunteered, or "null"</param>
    /// <param name="specialismId">Reference for Specialism to filter on when volunteered, or "null"</param>
    /// <param name="hospitalLocationId">Reference to Hospital Location where the Surgeries are planned, or "null" for all locations</param>
    /// <param name="operatingRoomLocationIds">Collection with references to the Operating Rooms. If non-null and non-empty collection is specified, only Surgeries with at least one Operating Room in this collection will be accounted</param>
    /// <returns>Next date with surgical procedures</returns>
    [OperationContract]
    DateTime GetNextDateWithSurgicalProceduresWithOperatingRoomLocations(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId,
      [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds);

    /// <summary>
    /// Returns the previous date with surgical procedures. The supplied date is excluded from the search.
    /// </summary>
    /// <param name="currentDate">Date from which to start the search</param>
    /// <param name="specialistId">Reference for Specialist to filter on when volunteered, or "null"</param>
    /// <param name="specialismId">Reference for Specialism to filter on when volunteered, or "null"</param>
    /// <param name="hospitalLocationId">Reference to Hospital Location where the Surgeries are planned, or "null" for all locations</param>
    /// <returns>Previous date with surgical procedures</returns>
    [OperationContract]
    DateTime GetPreviousDateWithSurgicalProcedures(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId);

    /// <summary>
    /// Returns the previous date with surgical procedures with optional filter by Specialist, Specialism, LocationCode
    /// and Operating Room Locations.
    /// The supplied date is excluded from the search.
    /// </summary>
    /// <param name="currentDate">Date from which to start the search</param>
    /// <param name="specialistId">Reference for Specialist to filter on when volunteered, or "null"</param>
    /// <param name="specialismId">Reference for Specialism to filter on when volunteered, or "null"</param>
    /// <param name="hospitalLocationId">Reference to Hospital Location where the Surgeries are planned, or "null" for all locations</param>
    /// <param name="operatingRoomLocationIds">Collection with references to the Operating Rooms. If non-null and non-empty collection is specified, only Surgeries with at least one Operating Room in this collection will be accounted</param>
    /// <returns>Previous date with surgical procedures</returns>
    [OperationContract]
    DateTime GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocations(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId,
      [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds);

    /// <summary>
    /// Get all hospital locations for operation room filter. This contains all possible filter options independently of specific filter.
    /// </summary>
    /// <param name="options">Query options</param>
    /// <returns>List of hospital locations</returns>
    [OperationContract]
    [return: HiXClassId("CSZISLIB_LOCCODE")]
    ExchangeCollection GetHospitalLocationsForOperationRoomFilter(ServiceQueryOptions options);

    /// <summary>
    /// Get operating room locations
    /// </summary>
    /// <param name="options">Query options</param>
    /// <returns>List of OperatingRoomLocations</returns>
    [OperationContract]
    [return: HiXClassId(ORContractConstants.OperatingRoomLocation.ClassId)]
    ExchangeCollection GetOperatingRoomLocations(ServiceQueryOptions options);
  }

  /// <summary>
  /// Task-based twin of IOperationRoomService. Name is set to "IOperationRoomService" so that both
  /// interfaces describe one and the same service contract, and a client may use either form
  /// against the same endpoint. Any operation added to or changed in the blocking interface has to
  /// be mirrored here with matching parameters, attributes and operation name, or the two contracts
  /// drift apart.
  /// </summary>
  [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS, Name = "IOperationRoomService")]
  public interface IOperationRoomServiceAsync {
    /// <summary>
    /// The explicit Name strips the "Async" suffix so the operation maps onto GetSurgeries of the
    /// blocking contract. Renaming either side breaks that pairing.
    /// </summary>
    [OperationContract(Name = "GetSurgeries")]
    [HiXPatientRequired]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    Task<ExchangeCollection> GetSurgeriesAsync(bool waitingList, bool planned, bool postoperative,
      ServiceQueryOptions options);

    /// <summary>
    /// Same attributes as the blocking GetSurgery: a patient is required and the get method is
    /// registered with the client registry. Keep both sides in step.
    /// </summary>
    [OperationContract(Name = "GetSurgery")]
    [HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    Task<ExchangeObject> GetSurgeryAsync([HiXClassId(ORConstants.Surgery.ClassId)] HiXObjectReference surgeryId,
      ServiceViewOptions options);

    /// <summary>
    /// The class id comes from ORContractConstants.OrMaterial, not ORConstants, matching the
    /// blocking declaration.
    /// </summary>
    [OperationContract(Name = "GetOrMaterial")]
    [HiXPatientRequired]
    [ClientRegistryRegisterGetMethod]
    [return: HiXClassId(ORContractConstants.OrMaterial.ClassId)]
    Task<ExchangeObject> GetOrMaterialAsync([HiXClassId(ORContractConstants.OrMaterial.ClassId)] HiXObjectReference orMaterialId,
      ServiceViewOptions options);

    /// <summary>
    /// No specialist, specialism or location filter is taken here, unlike GetSurgerySchedule. The
    /// period bounds are the only filter.
    /// </summary>
    [OperationContract(Name = "GetMySurgerySchedule")]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    Task<ExchangeCollection> GetMySurgeryScheduleAsync(DateTime startDate, DateTime endDate,
      ServiceQueryOptions options);

    /// <summary>
    /// Specialist, specialism and hospital location may each be null. A null specialist or
    /// specialism applies no filter on it, and a null hospital location means all locations.
    /// </summary>
    [OperationContract(Name = "GetSurgerySchedule")]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    Task<ExchangeCollection> GetSurgeryScheduleAsync(DateTime startDate, DateTime endDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]HiXObjectReference hospitalLocationId,
      ServiceQueryOptions options);
    
    /// <summary>
    /// Patient context is optional here, unlike GetSurgeries and GetSurgery where it is required. A
    /// null or empty operatingRoomLocationIds applies no room filter. Otherwise only surgeries with
    /// at least one operating room in the collection are returned.
    /// </summary>
    [OperationContract(Name = "GetSurgeryScheduleWithOperatingRoomLocations")]
    [HiXPatientRequired(HiXPatientRequiredType.OptionalParameter)]
    [return: HiXClassId(ORConstants.Surgery.ClassId)]
    Task<ExchangeCollection> GetSurgeryScheduleWithOperatingRoomLocationsAsync(DateTime startDate, DateTime endDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]HiXObjectReference hospitalLocationId,
      [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)]HiXCollectionReference operatingRoomLocationIds,
      ServiceQueryOptions options);

    /// <summary>
    /// Returns a plain DateTime with no nullable marker. The supplied date itself is never a
    /// result, because the search excludes it.
    /// </summary>
    [OperationContract(Name = "GetNextDateWithSurgicalProcedures")]
    Task<DateTime> GetNextDateWithSurgicalProceduresAsync(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId);

    /// <summary>
    /// Same search as GetNextDateWithSurgicalProcedures with an added operating room filter. A null
    /// or empty collection leaves rooms unfiltered.
    /// </summary>
    [OperationContract(Name = "GetNextDateWithSurgicalProceduresWithOperatingRoomLocations")]
    Task<DateTime> GetNextDateWithSurgicalProceduresWithOperatingRoomLocationsAsync(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId,
      [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds);

    /// <summary>
    /// Searches backwards from currentDate, and currentDate itself is excluded.
    /// </summary>
    [OperationContract(Name = "GetPreviousDateWithSurgicalProcedures")]
    Task<DateTime> GetPreviousDateWithSurgicalProceduresAsync(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId);

    /// <summary>
    /// Backward search with the optional operating room filter. A null or empty collection counts
    /// surgeries in every room.
    /// </summary>
    [OperationContract(Name = "GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocations")]
    Task<DateTime> GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsAsync(DateTime currentDate,
      [HiXClassId("CSZISLIB_ARTS"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialistId,
      [HiXClassId("CSZISLIB_SPEC"), HiXParameter(AllowNull = true)]
      HiXObjectReference specialismId,
      [HiXClassId("CSZISLIB_LOCCODE"), HiXParameter(AllowNull = true)]
      HiXObjectReference hospitalLocationId,
      [HiXClassId("CSZISLIB_LOCATION"), HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds);
    
    /// <summary>
    /// Returns every hospital location usable as a filter option, regardless of any filter the
    /// caller currently has set.
    /// </summary>
    [OperationContract(Name = "GetHospitalLocationsForOperationRoomFilter")]
    [return: HiXClassId("CSZISLIB_LOCCODE")]
    Task<ExchangeCollection> GetHospitalLocationsForOperationRoomFilterAsync(ServiceQueryOptions options);
    
    /// <summary>
    /// The return class id equals the class id used for operatingRoomLocationIds, so items returned
    /// here can be passed back as that filter.
    /// </summary>
    [OperationContract(Name = "GetOperatingRoomLocations")]
    [return: HiXClassId(ORContractConstants.OperatingRoomLocation.ClassId)]
    Task<ExchangeCollection> GetOperatingRoomLocationsAsync(ServiceQueryOptions options);
  }
}

/*
 * Creates the service callers the OR module uses to read the surgery schedule, to jump to an
 * earlier or later date that has procedures, and to list the locations offered as filters.
 * Schedule and date queries pass several call definitions to Versioner.For, ordered from the
 * operating-room-location aware one down to simpler ones. The Can...Execute methods ask
 * VersionChecker about those same definition types, so the filter options can decide whether to
 * show themselves. Schedule rows become SurgicalProcedure objects exposed as IPatientInfo, and
 * hospital locations are built by the system repository.
 */
using ZenreNor.Mobile.Modules.OR.Models;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Models;
using ZenreNor.Mobile.Modules.OR.Publics.Repositories;
using ZenreNor.Mobile.Modules.OR.ServiceCallDefinitions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.OR.Filter;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.Repositories
{
    /// <summary>
    /// This repository is used to retrieve operating room data, such as surgical procedures.
    /// </summary>
    public class OperatingRoomRepository : Repository, IOperatingRoomRepository
    {
        /// <summary>
        /// Class id of surgery schedule objects. SurgicalProcedure registers under it through its
        /// Model attribute and also uses it in its objects-provider reference, so changing this
        /// value affects both.
        /// </summary>
        internal const string SurgeryScheduleClassId = "OK_OKINFO";

        /// <summary>
        /// This repository is used to create the specific models for the retrieved hospital locations.
        /// </summary>
        public ISystemRepository SystemRepository => RepositoryService.GetRepository<ISystemRepository>();

        /// <summary>
        /// The constructor is internal, so code outside this assembly reaches the repository
        /// through IOperatingRoomRepository, as the filter options do.
        /// </summary>
        internal OperatingRoomRepository()
        {
        }

        #region untill MTE

        /// <summary>
        /// Reachable only through the interface. It uses the personal schedule definition alone,
        /// with no filter and no Versioner fallback.
        /// </summary>
        IServiceCaller<IEnumerable<IPatientInfo>> IOperatingRoomRepository.MySurgeryScheduleServiceCaller(DateTime dateForOperations) => Factory.CreateCollectionServiceCaller<IPatientInfo, SurgicalProcedure>(new GetMySurgeryScheduleServiceCallDefinition(dateForOperations));

        #endregion

        public IServiceCaller<IEnumerable<IPatientInfo>> SurgeryScheduleServiceCaller(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter)
        {
            // The personal definition receives only the date, so whenever it is the one used, the
            // filter has no effect.
            GetMySurgeryScheduleServiceCallDefinition mySurgerySchedule = new GetMySurgeryScheduleServiceCallDefinition(scheduleDate);
            GetSurgeryScheduleServiceCallDefinition surgerySchedule = new GetSurgeryScheduleServiceCallDefinition(scheduleDate, surgeryScheduleFilter);
            GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition surgeryScheduleForOperatingRoomLocation = new GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition(scheduleDate, surgeryScheduleFilter);

            // Definitions are listed in this order: location-aware, then filtered, then personal.
            // Each returned row is materialized as a SurgicalProcedure.
            return Factory.CreateCollectionServiceCaller<IPatientInfo, SurgicalProcedure>(Versioner.For(surgeryScheduleForOperatingRoomLocation, surgerySchedule, mySurgerySchedule));
        }

        /// <summary>
        /// The hospital location, specialism and specialist filter options call this to decide
        /// whether they are shown.
        /// </summary>
        public async Task<bool> CanSurgeryScheduleServiceCallerExecute() => await VersionChecker.IsAvailableAsync<GetSurgeryScheduleServiceCallDefinition>();
        /// <summary>
        /// The operating room location filter option calls this to decide whether it is shown.
        /// </summary>
        public async Task<bool> CanSurgeryScheduleForOperatingRoomLocationServiceCallerExecute() => await VersionChecker.IsAvailableAsync<GetSurgeryScheduleForOperatingRoomLocationServiceCallDefinition>();

        public IServiceCaller<DateTime> GetNextDateWithSurgicalProceduresServiceCaller(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter)
        {
            var getNextDateWithSurgicalProceduresServiceCallDefinition = new GetNextDateWithSurgicalProceduresServiceCallDefinition(scheduleDate, surgeryScheduleFilter);
            var getNextDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition = new GetNextDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition(scheduleDate, surgeryScheduleFilter);
            
            // The location-aware definition comes first and the filtered one second. Unlike the
            // schedule caller, there is no unfiltered personal fallback.
            var serviceCaller = Versioner.For(getNextDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition, getNextDateWithSurgicalProceduresServiceCallDefinition);
            // This is a single-value caller that yields one DateTime, not a collection.
            return Factory.CreateServiceCaller(serviceCaller);
        }

        public IServiceCaller<DateTime> GetPreviousDateWithSurgicalProceduresServiceCaller(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter)
        {
            var getPreviousDateWithSurgicalProceduresServiceCallDefinition = new GetPreviousDateWithSurgicalProceduresServiceCallDefinition(scheduleDate, surgeryScheduleFilter);
            var getPreviousDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition = new GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition(scheduleDate, surgeryScheduleFilter);
                        
            var serviceCaller = Versioner.For(getPreviousDateWithSurgicalProceduresWithOperatingRoomLocationServiceCallDefinition, getPreviousDateWithSurgicalProceduresServiceCallDefinition);
            return Factory.CreateServiceCaller(serviceCaller);
        }

        /// <summary>
        /// Uses a converter instead of a model type, so each exchange object becomes whatever model
        /// the system repository returns for it. The cast throws InvalidCastException if that model
        /// does not implement IHospitalLocation, and SystemRepository is looked up again for every
        /// conversion.
        /// </summary>
        public IServiceCaller<IEnumerable<IHospitalLocation>> GetHospitalLocationsForOperationRoomFilterServiceCaller() => Factory.CreateCollectionServiceCaller(new GetHospitalLocationsForOperationRoomFilter(), obj => (IHospitalLocation)SystemRepository.GetSpecificModelForExchangeObject(obj));
        /// <summary>
        /// Items become OperatingRoomLocation, whose LocationId is the id that
        /// OperatingRoomLocationFilterOption compares selections with.
        /// </summary>
        public IServiceCaller<IEnumerable<IOperatingRoomLocation>> GetOperatingRoomLocationsServiceCaller() => Factory.CreateCollectionServiceCaller<IOperatingRoomLocation, OperatingRoomLocation>(new GetOperatingRoomLocationsServiceCallDefinition());
        public async Task<bool> CanGetOperatingRoomsLocationsServiceCallerExecute() => await VersionChecker.IsAvailableAsync<GetOperatingRoomLocationsServiceCallDefinition>();
    }
}

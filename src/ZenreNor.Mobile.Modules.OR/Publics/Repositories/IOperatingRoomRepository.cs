using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.OR.Publics.Filter;
using ZenreNor.Mobile.Modules.OR.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.OR.Publics.Repositories
{
    /// <summary>
    /// The surgery schedule and the data of its filter.
    /// </summary>
    public interface IOperatingRoomRepository : IRepository
    {
        /// <summary>
        /// Gets the user's surgical procedures on a date.
        /// </summary>
        IServiceCaller<IEnumerable<IPatientInfo>> MySurgeryScheduleServiceCaller(DateTime dateForOperations);

        /// <summary>
        /// Gets the surgical procedures on a date that match the filter.
        /// </summary>
        IServiceCaller<IEnumerable<IPatientInfo>> SurgeryScheduleServiceCaller(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter);

        /// <summary>
        /// Whether the server can give the filtered surgery schedule.
        /// </summary>
        Task<bool> CanSurgeryScheduleServiceCallerExecute();

        /// <summary>
        /// Whether the server can filter the surgery schedule on operating rooms.
        /// </summary>
        Task<bool> CanSurgeryScheduleForOperatingRoomLocationServiceCallerExecute();

        /// <summary>
        /// Gets the next date after the given one with surgical procedures that match the filter.
        /// </summary>
        IServiceCaller<DateTime> GetNextDateWithSurgicalProceduresServiceCaller(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter);

        /// <summary>
        /// Gets the last date before the given one with surgical procedures that match the filter.
        /// </summary>
        IServiceCaller<DateTime> GetPreviousDateWithSurgicalProceduresServiceCaller(DateTime scheduleDate, ISurgeryScheduleFilter surgeryScheduleFilter);

        /// <summary>
        /// Gets the hospital locations to filter on.
        /// </summary>
        IServiceCaller<IEnumerable<IHospitalLocation>> GetHospitalLocationsForOperationRoomFilterServiceCaller();

        /// <summary>
        /// Gets the operating rooms to filter on.
        /// </summary>
        IServiceCaller<IEnumerable<IOperatingRoomLocation>> GetOperatingRoomLocationsServiceCaller();

        /// <summary>
        /// Whether the server can give the operating rooms.
        /// </summary>
        Task<bool> CanGetOperatingRoomsLocationsServiceCallerExecute();
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Models.Reports;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities
{
    /// <inheritdoc />
    /// <summary>
    /// This class is reponsible for retrieving a shift with grouped nursing reports and nursing report items.
    /// </summary>
    public class EditReportShiftDataProvider : Notifier, ISupportsDataProvider
    {
        private IEnumerable<NursingReportItemsGroupWrapper> _nursingReportHolderGroups;
        public Shift _shift;

        /// <summary>
        /// Gets the grouped nursing report service caller.
        /// </summary>
        private IServiceCaller<IEnumerable<GroupedNursingReport>> GroupedNursingReportServiceCaller { get; }

        /// <summary>
        /// Gets or sets the nursing report holder groups.
        /// </summary>
        public IEnumerable<NursingReportItemsGroupWrapper> NursingReportHolderGroups
        {
            get => _nursingReportHolderGroups;
            private set
            {
                _nursingReportHolderGroups = value;
                RaisePropertyChanged(nameof(NursingReportHolderGroups));
            }
        }

        /// <summary>
        /// Gets the shift date time.
        /// </summary>
        public DateTime ShiftDateTime { get; }

        /// <summary>
        /// Gets the shift.
        /// </summary>
        public Shift Shift
        {
            get => _shift;
            private set
            {
                _shift = value;
                RaisePropertyChanged(nameof(Shift));
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ZenreNor.Mobile.Modules.Nursing.Utilities.EditReportShiftDataProvider" /> class.
        /// </summary>
        /// <param name="shiftDateTime">The shift date time.</param>
        /// <param name="careInstanceType">The <see cref="IObjectModel"/> of care instance type.</param>
        public EditReportShiftDataProvider(DateTime shiftDateTime, IObjectModel careInstanceType = null)
        {
            ShiftDateTime = shiftDateTime;

            HiXObjectReference careInstanceTypeId = GetCareInstanceTypeId(careInstanceType);

            GroupedNursingReportServiceCaller =
                NursingReportRepository.Instance.GetGroupedNursingReportsServiceCallerForShift(
                    shiftDateTime, careInstanceTypeId);
        }

        /// <summary>
        /// Gets the care instance type identifier.
        /// </summary>
        /// <param name="careInstanceType">The <see cref="IObjectModel"/> of care instance type.</param>
        private static HiXObjectReference GetCareInstanceTypeId(IObjectModel careInstanceType)
        {
            HiXObjectReference careInstanceTypeId = null;

            // A null type or a void id both mean no filtering by care instance type.
            if (careInstanceType != null && !careInstanceType.ObjectId.IsVoid)
            {
                careInstanceTypeId = careInstanceType.ObjectId;
            }

            return careInstanceTypeId;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public async Task InitializeAsync()
        {
            ServiceCallResult<IEnumerable<GroupedNursingReport>> groupedNursingReportsResult =
                await GroupedNursingReportServiceCaller.ExecuteAsync();

            // Picks the first group whose problem registration has an id (not the general report's
            // void one). Throws if the service call returned a null Result.
            GroupedNursingReport problemRegistrationGroup = groupedNursingReportsResult.Result
                .FirstOrDefault(group => !group.ProblemRegistration?.ObjectId.IsVoid ?? false);

            // That group's problem registration id, or null when there is none, decides whether a
            // report can be added or updated (the general report's right is always determined).
            await ActionLink.ExecuteAsync("NursingReport/DetermineCanAddReport",
                problemRegistrationGroup?.ProblemRegistration.ObjectId);

            IEnumerable<GroupedNursingReport> groupedNursingReports = groupedNursingReportsResult.Result;
            NursingReportHolderGroups = await GroupAndInitializeAsync(groupedNursingReports);

            // Every group is expected to share one shift; the first group's shift is used, or null
            // when there are no groups.
            Shift = DetermineShift(groupedNursingReports);
        }

        /// <summary>
        /// Determines the shift.
        /// </summary>
        /// <param name="groupedNursingReports">The grouped nursing reports.</param>
        private Shift DetermineShift(IEnumerable<GroupedNursingReport> groupedNursingReports)
        {
            return groupedNursingReports.FirstOrDefault()?.Shift;
        }

        /// <summary>
        /// Groups the and initializes the nursing report holder groups asynchronously.
        /// </summary>
        /// <param name="groupedNursingReports">The grouped nursing reports.</param>
        /// <returns></returns>
        protected async Task<IEnumerable<NursingReportItemsGroupWrapper>> GroupAndInitializeAsync(
            IEnumerable<GroupedNursingReport> groupedNursingReports)
        {
            List<Task> initialTasks = new List<Task>();

            // ToList fixes the wrappers, so the objects that were initialized are the same ones
            // returned.
            List<NursingReportItemsGroupWrapper> groups =
                groupedNursingReports.Select(item => new NursingReportItemsGroupWrapper(item)).ToList();
            foreach (NursingReportItemsGroupWrapper group in groups)
            {
                initialTasks.Add(group.InitializeAsync());
            }

            // All groups initialize in parallel; the first failure surfaces only after all of them
            // have completed.
            await Task.WhenAll(initialTasks);

            return groups;
        }

        /// <summary>
        /// Saves the report items asynchronously. If there are no items that needs to be saved, no tasks will be returned.
        /// </summary>
        /// <returns></returns>
        public Task SaveReportItemsAsync()
        {
            List<Task> updateTasks = new List<Task>();

            // Throws if called before InitializeAsync has set NursingReportHolderGroups.
            foreach (NursingReportItemsGroupWrapper group in NursingReportHolderGroups)
            {
                updateTasks.AddRange(GetUpdateTasksForGroup(group));
            }

            // With no tasks, WhenAll returns a task that has already completed.
            return Task.WhenAll(updateTasks);
        }

        /// <summary>
        /// Gets the update and attribute tasks.
        /// </summary>
        /// <param name="reportItemsGroup">The report items group.</param>
        /// <returns></returns>
        private List<Task> GetUpdateTasksForGroup(NursingReportItemsGroupWrapper reportItemsGroup)
        {
            List<Task> updateTasks = new List<Task>();

            foreach (BaseReportHolder holder in reportItemsGroup)
            {
                // A holder returns null when it has nothing to save, and such holders are skipped.
                Task task = holder.SaveAsync(ShiftDateTime);

                if (task != null)
                {
                    updateTasks.Add(task);
                }
            }

            return updateTasks;
        }

        /// <inheritdoc />
        /// <summary>
        /// Retrieves the data provider asynchronously.
        /// </summary>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Wraps the groups as they are at call time, so InitializeAsync has to finish first or
            // the groups are null.
            return Task.FromResult(
                DataProvider.CreateWithRetrievedStatus(NursingReportHolderGroups));
        }
    }
}

/*
 * Caches, per logged-in user, whether nursing reports may be added or updated and which nursing
 * view applies, fetching each value from the nursing report repository only when it is not yet
 * known. Callers run InitializeReportDataAsync and DetermineCanAddOrUpdateReportAsync first, then
 * read the cached properties or GetCanAddOrUpdateReport. A logoff message wipes every cached
 * value, so the next user triggers fresh service calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Utilities
{
    internal class NursingReportDataHolder
    {
        private static NursingReportDataHolder _instance;

        /// <summary>
        /// Created on first access, after which every caller shares this one instance and its
        /// cache.
        /// </summary>
        public static NursingReportDataHolder Instance => _instance ?? (_instance = new NursingReportDataHolder());

        /// <summary>
        /// Null means not yet determined; true or false is kept until Clear runs.
        /// </summary>
        public bool? CanAddOrUpdateReportForGeneralReport { get; private set; }

        public bool? CanAddOrUpdateReport { get; private set; }

        public bool? HasCallsToUpdateReport { get; private set; }

        public INursingView CurrentNursingView { get; private set; }

        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        private NursingReportDataHolder()
        {
            // The subscription lives as long as the singleton, so every logoff resets the cache.
            MessagingService.Subscribe<UserLoggedOffMessage>(this, message => Clear());
        }

        public async Task InitializeReportDataAsync()
        {
            // Both loads run concurrently; a failure in either, such as the view lookup throwing,
            // faults the returned task.
            await Task.WhenAll(new List<Task>
            {
                SetCurrentNursingProblemViewAsync(),
                SetHasCallsToUpdateReportAsync(),
            });
        }

        private async Task SetCanAddOrUpdateReportForGeneralReportAsync()
        {
            if (CanAddOrUpdateReportForGeneralReport.HasValue)
            {
                return;
            }

            // A null registration asks about a general report that is not tied to a problem.
            var canAddNursingReport = await RepositoryService
                .GetRepository<INursingReportRepository>()
                .GetCanAddNursingReportServiceCaller(null)
                .ExecuteAsync();

            if (canAddNursingReport.DidExecute)
            {
                CanAddOrUpdateReportForGeneralReport = canAddNursingReport.Result;
                return;
            }

            // A call that did not execute caches false, so it is not retried until Clear.
            CanAddOrUpdateReportForGeneralReport = false;
        }

        private async Task SetCanAddOrUpdateReportAsync(HiXObjectReference problemRegistrationId)
        {
            // One flag covers every registration: once set for one id, calls for other ids reuse
            // that answer.
            if (CanAddOrUpdateReport.HasValue)
            {
                return;
            }

            var canAddNursingReport = await RepositoryService
                .GetRepository<INursingReportRepository>()
                .GetCanAddNursingReportServiceCaller(problemRegistrationId)
                .ExecuteAsync();

            if (canAddNursingReport.DidExecute)
            {
                CanAddOrUpdateReport = canAddNursingReport.Result;
                return;
            }

            CanAddOrUpdateReport = false;
        }


        private async Task SetHasCallsToUpdateReportAsync()
        {
            if (HasCallsToUpdateReport.HasValue)
            {
                return;
            }

            // The repository result is stored as is, so its value decides this flag with no extra
            // failure handling.
            var canUpdateReport= await RepositoryService
                .GetRepository<INursingReportRepository>()
                .CanUpdateReportAsync();

            HasCallsToUpdateReport = canUpdateReport;
        }

        internal async Task DetermineCanAddOrUpdateReportAsync(HiXObjectReference problemRegistrationId = null)
        {
            // A void or missing reference is treated as the general-report case, the same split
            // GetCanAddOrUpdateReport uses when reading.
            if (problemRegistrationId is null || problemRegistrationId.IsVoid)
            {
                await SetCanAddOrUpdateReportForGeneralReportAsync();
                return;
            }

            await SetCanAddOrUpdateReportAsync(problemRegistrationId);
        }

        private async Task SetCurrentNursingProblemViewAsync()
        {
            if (CurrentNursingView != null)
            {
                return;
            }

            var problemViewResult = await RepositoryService
                .GetRepository<INursingReportRepository>()
                .GetMyNursingProblemViewsServiceCaller()
                .ExecuteAsync();

            // Unlike the permission flags, a failed lookup throws instead of caching a fallback.
            if(!problemViewResult.DidExecute)
            {
                throw new Exception("Could not determine ActivityView!");
            }

            // An empty result leaves the view null, so the next call queries again.
            CurrentNursingView = problemViewResult.Result.FirstOrDefault();
        }

        internal bool GetCanAddOrUpdateReport(HiXObjectReference problemRegistrationId)
        {
            if (problemRegistrationId is null || problemRegistrationId.IsVoid)
            {
                // An unresolved flag reads as false, so callers must determine it first to get a
                // real answer.
                return (CanAddOrUpdateReportForGeneralReport ?? false);
            }

            return (CanAddOrUpdateReport ?? false);
        }

        internal async Task DetermineCanAddReportAsync(IEnumerable<INursingProblemRegistrationCategory> nursingProblemRegistrationCategories)
        {
            // Each category is enumerated as its registrations; the first with a non-void ObjectId
            // is chosen, and null categories or no match pass null.
            var problemRegistration = nursingProblemRegistrationCategories?
                .SelectMany(category => category)
                .FirstOrDefault(problemRegistration => !problemRegistration.ObjectId.IsVoid);

            await ActionLink.ExecuteAsync("NursingReport/DetermineCanAddReport",
                problemRegistration?.ObjectId);
        }

        private void Clear()
        {
            HasCallsToUpdateReport = null;
            CurrentNursingView = null;
            CanAddOrUpdateReportForGeneralReport = null;
            CanAddOrUpdateReport = null;
        }
    }
}

/*
 * Loads the date of the most recent document through the document repository and exposes it as a
 * display string. The property raises change notifications through SetProperty, so bound views
 * update as it changes. The string is ".." while loading. It becomes a localized message on
 * failure or when there are no documents. Otherwise it is a short relative time.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Document.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Document.Utilities
{
    /// <summary>
    /// Helper for the document module.
    /// </summary>
    public class DocumentHelper : Notifier
    {
        private string _mostRecentDocumentDateTime;

        /// <summary>
        /// Gets the most recent document created date time.
        /// </summary>
        public string MostRecentDocumentDateTime
        {
            get => _mostRecentDocumentDateTime;
            // The setter is private, so only GetMostRecentDocumentCreatedDateForPatient changes
            // the value.
            private set => SetProperty(ref _mostRecentDocumentDateTime, value, nameof(MostRecentDocumentDateTime));
        }

        /// <summary>
        /// Both service properties are looked up from ServiceLocator.Default on every access rather
        /// than cached.
        /// </summary>
        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Get the most recent document created date for the patient.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the async operation.</returns>
        public async Task GetMostRecentDocumentCreatedDateForPatient()
        {
            // The placeholder is set before the await, so the view shows it while the call is in
            // progress.
            MostRecentDocumentDateTime = @"..";

            var callResult = await RepositoryService.GetRepository<IDocumentRepository>()
                 .GetMostRecentDocumentCreatedDateForPatientServiceCaller().ExecuteAsync();

            // The failure check comes first. A call that did not run, or that returned
            // DateTime.MinValue, shows GetLastDateTimeFailed even if the empty-date check below
            // would also match.
            if (!callResult.DidExecute || (DateTime)callResult == DateTime.MinValue)
            {
                MostRecentDocumentDateTime = ResourceService.GetResource(@"Document", "GetLastDateTimeFailed");
            }
            else if (DateTimeUtil.IsEmptyDelphiDateTime(callResult.Result))
            {
                MostRecentDocumentDateTime = ResourceService.GetResource(@"Document", "NoDocumentsAvailable");
            }
            else
            {
                // ConvertTimeToUtc treats a Local or Unspecified value as local time, so the value
                // is in UTC before TimeAgoShort formats it.
                MostRecentDocumentDateTime = DateTimeUtil.TimeAgoShort(TimeZoneInfo.ConvertTimeToUtc(callResult.Result));
            }
        }
    }
}

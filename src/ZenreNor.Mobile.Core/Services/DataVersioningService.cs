using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// This service provides methods to check and update data structure versions of persisted data.
    /// </summary>
    internal class DataVersioningService : IDataVersioningService
    {
        private IInternalSecureStorageService _secureStorageService = (IInternalSecureStorageService)ServiceLocator.Default.GetService<ISecureStorageService>();
        private IResourceService _resourceService = ServiceLocator.Default.GetService<IResourceService>();
        private INavigationService _navigationService = ServiceLocator.Default.GetService<INavigationService>();
        private IInternalPersistencyService PersistencyService => (IInternalPersistencyService)ServiceLocator.Default.GetService<IPersistencyService>();

        /// <summary>
        /// Checks whether the specified type T provides Data Structure Version information.
        /// </summary>
        public bool HasDataStructureVersion<T>()
        {
            return GetDataStructureVersion<T>() != null;
        }

        /// <summary>
        /// Gets the Data Structure Version for the specified type T.
        /// </summary>
        public int? GetDataStructureVersion<T>()
        {
            return GetDataStructureVersion(typeof(T));
        }

        /// <summary>
        /// Gets the Data Structure Version for the specified type.
        /// </summary>
        public int? GetDataStructureVersion(Type type)
        {
            var dataStructureVersionAttribute = type.GetCustomAttribute<DataStructureVersionAttribute>();
            return dataStructureVersionAttribute?.DataStructureVersion;
        }

        /// <summary>
        /// Asynchronously verifies the persisted data to check whether it needs to be reset (cleared).
        /// </summary>
        /// <returns>Task that represents the asynchronous operation.</returns>
        public async Task VerifyPersistedDataAsync()
        {
            // A null entry set is treated as empty, so nothing is reset when no entries are
            // stored.
            var storageEntrySet = await _secureStorageService.GetSecureStorageEntrySetAsync();

            var persistedDataIsInvalid = false;
            var invalidDataIncludesEnrollmentRelatedData = false;

            foreach (var entry in storageEntrySet?.Value ?? new System.Collections.Generic.HashSet<ISecureStorageEntry>())
            {
                // An entry is invalid when its stored version differs from the version the
                // running code supports; only equal versions pass this check.
                if (entry.DataStructureVersion != entry.GetCurrentDataStructurerVersion())
                {
                    persistedDataIsInvalid = true;
                    // Enrollment-related entries are recognised by these two fixed names; the same
                    // pair is checked again in ResetAppDataAsync and the two must stay in sync.
                    if (entry.Identifier == "ActivationCode" || entry.SecureStorageKey == "EnrollmentEncryptionKeyStorageKey")
                    {
                        invalidDataIncludesEnrollmentRelatedData = true;
                    }
                }
            }

            if (persistedDataIsInvalid)
            {
                var titleResource = _resourceService.GetResource("Application/ResetAlertTitle");
                // When enrollment data is invalid, the message for a full reset is used; otherwise
                // the message tells the user enrollments are kept.
                var messageResource = invalidDataIncludesEnrollmentRelatedData ? _resourceService.GetResource("Application/ResetAlertText") : _resourceService.GetResource("Application/KeepEnrollmenResetAlertText");

                // Enrollments are kept only when none of the invalid entries is enrollment
                // related.
                await ResetAppDataAsync(!invalidDataIncludesEnrollmentRelatedData, titleResource, messageResource);
            }
        }

        /// <summary>
        /// Resets all app data.
        /// </summary>
        /// <param name="keepEnrollments">if set to <c>true</c> [keep enrollment data]. Do not use this for updating Data Structures!</param>
        /// <param name="alertTitle">Title for the alert that will be shown in order to ask for the confirmation.</param>
        /// <param name="alertMessage">Message for the alert that will be shown in order to ask for the confirmation.</param>
        /// <param name="invalidateCurrentSession">Optional flag you can set to <c>true</c> in order to re-authenticate
        /// after the reset.</param>
        public async Task ResetAppDataAsync(bool keepEnrollments, string alertTitle, string alertMessage, bool invalidateCurrentSession = false)
        {
            // Nothing is deleted unless the user confirms; on cancel the session is not
            // invalidated either.
            var userResetted = await ShowResetConfirmationAlert(alertTitle, alertMessage);

            if (!userResetted)
            {
                return;
            }

            if (keepEnrollments)
            {
                // Delete data by group if they're not enrollment related

                // Not dependent on encryption, direct remove by GroupId
                foreach (var item in PersistencyService.GetAllObjects())
                {
                    // Objects in the "Enrollment" group survive; every other group is deleted one
                    // object at a time.
                    if (item.Group != "Enrollment")
                    {
                        PersistencyService.DeleteObject(item.ObjectId);
                    }
                }

                // This runs after the per-object deletes, which use the persistency service, and
                // clears only the named database file.
                PersistencyService.ClearAllSQLiteStorage("PersistencyStore.db3");

                var secureEntriesForSecureStorage = await _secureStorageService.GetSecureStorageEntrySetAsync();

                // Secure Storage is dependent on encryption for every implementation, need to do a Get
                foreach (var item in secureEntriesForSecureStorage?.Value ?? new System.Collections.Generic.HashSet<ISecureStorageEntry>())
                {
                    // keepEnrollments is always true inside this branch, so this checks only the
                    // entry names.
                    if (keepEnrollments && (item.Identifier == "ActivationCode" || item.SecureStorageKey == "EnrollmentEncryptionKeyStorageKey"))
                    {
                        continue;
                    }

                    // Entries flagged ShouldNotBeDeleted are kept even though they are not
                    // enrollment related.
                    if (!item.ShouldNotBeDeleted)
                    {
                        await _secureStorageService.DeleteItemAsync(item.SecureStorageKey, item.StorageScope);
                    }
                }
            }
            else
            {
                // Delete app data for all groups
                PersistencyService.ClearAllSQLiteStorage();

                // Special delete for SecureStorage - clear all
                _secureStorageService.ClearSecureStorage();
            }

            // Authentication is restarted only after the data has been removed.
            if (invalidateCurrentSession)
            {
                await MacAllan.ActionLink.ExecuteAsync("Authentication/StartAuthentication", true);
            }
        }

        private async Task<bool> ShowResetConfirmationAlert(string alertTitle, string alertMessage)
        {
            var uiThreadService = ServiceLocator.Default.GetService<IUIThreadService>();

            // RunOnUIThreadAsync yields a Task of the alert task, so the double await waits for
            // the user's answer and not just the dispatch.
            return await await uiThreadService.RunOnUIThreadAsync<Task<bool>>(
                async () => await _navigationService.DisplayAlertAsync(alertTitle, alertMessage, _resourceService.GetResource("Application/StorageResetButton"), _resourceService.GetResource("Application/CancelResetButton")));
        }
    }
}

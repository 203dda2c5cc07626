/*
 * Keeps an in-memory personalization profile of string lists, keyed by personalization type plus
 * application id, and syncs it with the server through the personalization repository. The two
 * getters read only the local profile. Storing, uploading and downloading first pass through
 * CanPersonalizeAsync, whose answer is cached in _canPersonalize after the first computation.
 * Upload and download each try the "My" service caller first and switch to the other caller when
 * it reports unavailable. A logged-off message resets both the profile and the cached answer, so
 * the next user starts empty and is checked again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Mobile.Contracts;

namespace ZenreNor.Mobile.Core.Services
{
    internal class PersonalizationService : IPersonalizationService
    {
        /// <summary>
        /// Not left null: set in the constructor and on logoff, and a null download result is
        /// replaced with an empty profile.
        /// </summary>
        private MobilePersonalizationProfile _profile;
        /// <summary>
        /// Null means not yet computed; LogoutCleanup sets it back to null so the checks run again
        /// after the next login.
        /// </summary>
        private bool? _canPersonalize;

        private IRepositoryService RepositoryService { get => ServiceLocator.Default.GetService<IRepositoryService>(); }

        public PersonalizationService()
        {
            InitializeProfile();

            ServiceLocator.Default.GetService<IMessagingService>().Subscribe<UserLoggedOffMessage>(this, _ =>
            {
                LogoutCleanup();
            });
        }

        public List<string> GetPersonalizationPreference(PersonalizationType type)
        {
            // The type's string form is concatenated with the application id, so the same type
            // stored under another application id is a separate entry.
            var key = type + ApplicationInfo.ApplicationId;
            if (!_profile.PersonalizationPreferences.ContainsKey(key))
            {
                // Returns null rather than an empty list when nothing is stored, so callers must
                // handle null.
                return null;
            }
            // Returns the stored list itself, so changing it changes the profile without going
            // through the setter or an upload.
            return _profile.PersonalizationPreferences[key];
        }

        public List<string> GetPersistedDefaults(PersonalizationType type)
        {
            var key = type + ApplicationInfo.ApplicationId;
            if (!_profile.PersonalizationDefaults.ContainsKey(key))
            {
                return null;
            }
            return _profile.PersonalizationDefaults[key];
        }

        public async Task SetPersonalizationPreferenceAsync(PersonalizationType type, IEnumerable<string> preference, IEnumerable<string> defaults = null, bool upload = true)
        {
            // When personalization is not allowed, nothing is stored locally either.
            if (!await CanPersonalizeAsync())
            {
                return;
            }
            var key = type + ApplicationInfo.ApplicationId;
            // ToList copies the given sequence, so later changes to the caller's collection do not
            // reach the profile.
            _profile.PersonalizationPreferences[key] = preference.ToList();
            // A null defaults argument keeps any previously stored defaults for this key.
            if (defaults != null)
            {
                _profile.PersonalizationDefaults[key] = defaults.ToList();
            }
            // With upload false the change stays local until a later call uploads the whole
            // profile.
            if (upload)
            {
                await UploadPersonalizationProfile();
            }
        }

        private async Task UploadPersonalizationProfile()
        {
            if (!await CanPersonalizeAsync())
            {
                return;
            }
            // UploadMyPersonalizationProfile
            var serviceCaller = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPersonalizationRepository>().UploadMyPersonalizationProfileServiceCaller(_profile);
            // UploadPersonalizationProfile
            if (!await serviceCaller.IsAvailableAsync())
            {
                serviceCaller = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPersonalizationRepository>().UploadPersonalizationProfileServiceCaller(_profile);
            }
            // The whole profile is uploaded, including entries stored earlier with upload false.
            await serviceCaller.ExecuteAsync();
        }

        public async Task DownloadPersonalizationProfileAsync()
        {
            if (!await CanPersonalizeAsync())
            {
                return;
            }
            // DownloadMyPersonalizationProfile
            var serviceCaller = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPersonalizationRepository>().DownloadMyPersonalizationProfileServiceCaller();
            // DownloadPersonalizationProfile
            if (!await serviceCaller.IsAvailableAsync())
            {
                serviceCaller = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPersonalizationRepository>().DownloadPersonalizationProfileServiceCaller();
            }
            var result = await serviceCaller.ExecuteAsync();
            // Replaces the entire local profile, so local changes that were not uploaded are lost.
            _profile = result.Result;
            if (_profile == null)
            {
                // No result, so we initialize an empty profile
                InitializeProfile();
            }
        }

        private void InitializeProfile()
        {
            _profile = new MobilePersonalizationProfile
            {
                PersonalizationPreferences = new Dictionary<string, List<string>>(),
                PersonalizationDefaults = new Dictionary<string, List<string>>()
            };
        }

        private void LogoutCleanup()
        {
            InitializeProfile();
            _canPersonalize = null;
        }

        /// <summary>
        /// Four checks run in order, and each runs only if the previous one passed: the app flag,
        /// the server's answer, download availability and upload availability. For example, if the
        /// app is personalizable but the server says no, the availability checks are skipped and
        /// false is cached until logoff.
        /// </summary>
        public async Task<bool> CanPersonalizeAsync()
        {
            if (_canPersonalize.HasValue)
            {
                return _canPersonalize.Value;
            }
            var canPersonalize = ApplicationInfo.AppIsPersonalizable;
            if (canPersonalize)
            {
                canPersonalize = (bool) await RepositoryService.GetRepository<IPersonalizationRepository>().CanPersonalizeServiceCaller().ExecuteAsync();
            }
            if (canPersonalize)
            {
                canPersonalize = await RepositoryService.GetRepository<IPersonalizationRepository>().DownloadPersonalizationProfileServiceCaller().IsAvailableAsync();
            }
            if (canPersonalize)
            {
                // The upload caller is built with a new empty profile only to ask whether it is
                // available; nothing is executed.
                canPersonalize = await RepositoryService.GetRepository<IPersonalizationRepository>().UploadPersonalizationProfileServiceCaller(new MobilePersonalizationProfile()).IsAvailableAsync();
            }
            _canPersonalize = canPersonalize;
            return _canPersonalize ?? false;
        }
    }
}

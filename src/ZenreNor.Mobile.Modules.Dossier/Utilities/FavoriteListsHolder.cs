/*
 * Loads the current user's editable favorite lists through the repository's service caller and
 * caches them in one lazily created shared instance. The constructor subscribes to the log-off
 * message so the cache clears and the next request queries the service again. Dispose removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Repositories;

namespace ZenreNor.Mobile.Modules.Dossier.Utilities
{
    /// <summary>
    /// Holder class to keep track of the favorite lists by the user.
    /// It caches several types of favorite lists and gets refreshed when a user logs in.
    /// </summary>
    public class FavoriteListsHolder : IDisposable
    {
        private static FavoriteListsHolder _instance;
        /// <summary>
        /// Null means not yet loaded or cleared at log-off; a non-null loaded result is returned
        /// without calling the service again.
        /// </summary>
        private IEnumerable<IObjectModel> _editableFavoriteLists;

        /// <summary>
        /// Gets the shared instance of the <see cref="FavoriteListsHolder"/>
        /// </summary>
        public static FavoriteListsHolder Instance => _instance ?? (_instance = new FavoriteListsHolder());

        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        private FavoriteListsHolder()
        {
            // The holder itself is the subscriber key, which lets Dispose remove this exact
            // subscription.
            MessagingService.Subscribe<UserLoggedOffMessage>(this, message =>
            {
                ResetFavoriteLists();
            }, null);
        }

        public async Task<IEnumerable<IObjectModel>> GetMyEditableFavoriteListsAsync()
        {
            if (_editableFavoriteLists != null)
            {
                return _editableFavoriteLists;
            }

            var serviceCaller = FavoriteListRepository.Instance.GetMyActiveEditableUserListsServiceCaller();
            // If the service is unavailable or the call does not execute, the cache stays null and
            // this returns null, so a later call tries again.
            if (await serviceCaller.IsAvailableAsync())
            {
                ServiceCallResult<IEnumerable<IObjectModel>> result = await serviceCaller.ExecuteAsync();
                if (result.DidExecute)
                {
                    _editableFavoriteLists = result.Result;
                }
            }
            return _editableFavoriteLists;
        }

        private void ResetFavoriteLists()
        {
            _editableFavoriteLists = null;
        }

        /// <inheritdoc />

        public void Dispose()
        {
            MessagingService.Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}

/*
 * Tracks the user's chosen context filter role, lazily loads the context filter for that role, and
 * uses the filter to narrow lists of objects. SelectContextFilterRolesIfAvailableAsync fetches the
 * roles and either sets one directly or opens a modal choice. Setting SelectedContextFilterRole
 * clears the cached filter and raises SelectedContextFilterChanged, so the next
 * GetCurrentContextFilterAsync call reloads it and FilterOnContextFilterRoleAsync applies it. A
 * log-off message clears both the role and the cached filter.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Authentication.Services
{
    /// <summary>
    /// Service class related to the <see cref="ContextFilterService"/>.
    /// </summary>
    internal class ContextFilterService : IContextFilterService
    {
        /// <summary>
        /// Cached filter for the current role; null means it has not been loaded yet, or the load
        /// gave nothing.
        /// </summary>
        private IContextFilter _selectedContextFilter;
        private IContextFilterRole _selectedContextFilterRole;
        /// <summary>
        /// Last loaded role list, returned by GetContextFilterRoles; null until the first load.
        /// </summary>
        private IEnumerable<IObjectModel> _availableContextFilterRoles;

        private IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        private IContextFilterRepository _contextFilterRepository =>
            RepositoryService.GetRepository<IContextFilterRepository>();

        /// <inheritdoc />
        public event AsyncEventHandler<EventArgs> SelectedContextFilterChanged;

        /// <summary>
        /// Initializes an instance of the <see cref="ContextFilterService"/>.
        /// </summary>
        public ContextFilterService()
        {
            // The subscription stays in place until Dispose removes it.
            ServiceLocator.Default.GetService<IMessagingService>()
                .Subscribe<UserLoggedOffMessage>(this, OnUserLoggedOff);
        }

        private void OnUserLoggedOff(object sender, UserLoggedOffMessage userLoggedOffMessage)
        {
            _selectedContextFilterRole = null;
            _selectedContextFilter = null;
        }

        /// <inheritdoc />
        public IContextFilterRole SelectedContextFilterRole
        {
            get => _selectedContextFilterRole;
            set
            {
                _selectedContextFilterRole = value;
                // Dropping the cached filter makes GetCurrentContextFilterAsync load the new
                // role's filter instead of reusing the old one. The event is raised on every set,
                // even when the same role is assigned again.
                _selectedContextFilter = null;
                RaiseSelectedContextFilterChangedEvent();
            }
        }

        /// <summary>
        /// Gets invoked when <see cref="SelectedContextFilterRole"/> is changed by the setter.
        /// </summary>
        internal async void RaiseSelectedContextFilterChangedEvent()
        {
            // Because this method is async void, the setter returns without waiting for the
            // handlers. With no subscribers, it awaits a completed task.
            await (SelectedContextFilterChanged?.Invoke(null, EventArgs.Empty) ?? Task.CompletedTask);
        }

        /// <inheritdoc />
        public async Task<IEnumerable<IObjectModel>> FilterOnContextFilterRoleAsync(
            IEnumerable<IObjectModel> unfilteredCollection)
        {
            if (unfilteredCollection.Any())
            {
                // The whole collection is checked against the allowed set for the first item's
                // class id.
                var classID = unfilteredCollection.First().ObjectId.ClassId;
                var context = (ContextFilter)await GetCurrentContextFilterAsync();
                if (context == null)
                {
                    return unfilteredCollection;
                }

                var availableCollectionForClassId = context.GetCollection(classID);
                if (availableCollectionForClassId == null)
                {
                    return unfilteredCollection;
                }

                // Items are kept only if the filter's collection for that class contains them. A
                // missing filter or a missing collection leaves the input unchanged.
                return unfilteredCollection.Where(x => availableCollectionForClassId.Contains(x));
            }

            return unfilteredCollection;
        }

        /// <inheritdoc />
        public async Task SelectContextFilterRolesIfAvailableAsync()
        {
            var contextFilterRolesCaller =
                await _contextFilterRepository.GetMyContextFilterRolesServiceCaller().WithActivityIndicatorAsync();

            var availableContextFilterRoles = contextFilterRolesCaller == null
                ? Enumerable.Empty<IContextFilterRole>()
                : (await contextFilterRolesCaller.ExecuteAsync().WithActivityIndicatorAsync()).Result;

            _availableContextFilterRoles = availableContextFilterRoles;

            // With more than two roles, the user picks one in a modal view and no role is set
            // here. With exactly two, the first non-void role is taken: for example, [void, A]
            // selects A. With zero or one role, or a null list, SingleOrDefault yields that role
            // or null.
            if (_availableContextFilterRoles?.Count() > 2)
            {
                await ActionLink.ExecuteAsync<IContextFilterRole>("ContextFilter/DoSelectContextFilterRole", _availableContextFilterRoles, ShowViewMode.Modal);
            }
            else if (_availableContextFilterRoles?.Count() == 2)
            {
                SelectedContextFilterRole =
                    (IContextFilterRole)_availableContextFilterRoles.First(x => !x.ObjectId.IsVoid);
            }
            else
            {
                // The as cast yields null for an item that is not an IContextFilterRole.
                SelectedContextFilterRole = _availableContextFilterRoles?.SingleOrDefault() as IContextFilterRole;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IObjectModel> GetContextFilterRoles() => _availableContextFilterRoles;

        /// <inheritdoc />
        public IObjectModel GetCurrentContextFilterRole() => SelectedContextFilterRole;

        /// <inheritdoc />
        public async Task<IObjectModel> GetCurrentContextFilterAsync()
        {
            // A load happens only when nothing is cached and a role is selected. If the caller is
            // null, the cache stays null and the next call tries again.
            if (_selectedContextFilter is null && SelectedContextFilterRole != null)
            {
                // A void role id is sent as an empty string. Otherwise Single requires the id to
                // hold exactly one object id.
                var contextFilterRoleId = SelectedContextFilterRole.ObjectId.IsVoid
                    ? string.Empty
                    : SelectedContextFilterRole.ObjectId.ObjectIds.Single();

                var contextFilterCaller =
                    await _contextFilterRepository.GetMyContextFilterForContextFilterRoleServiceCaller(
                        contextFilterRoleId);

                if (contextFilterCaller != null)
                {
                    var contextFilter =
                        await contextFilterCaller.ExecuteAsync().WithActivityIndicatorAsync();
                    _selectedContextFilter = contextFilter.Result;
                }
            }

            return _selectedContextFilter;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            ServiceLocator.Default.GetService<IMessagingService>().Unsubscribe<UserLoggedOffMessage>(this);
        }
    }
}

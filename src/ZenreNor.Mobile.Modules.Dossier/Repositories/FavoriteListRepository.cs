/*
 * Service callers for favorite patient lists: listing the lists, reading a list's items (all of
 * them or only the active ones), adding a patient with a description and reason, and fetching the
 * editable user lists. The availability checks build a caller with a null list id only to query
 * IsAvailableAsync. Items are built as FavoriteListItem and handed out as IFavoriteListItem.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.FavoriteList;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Repositories {
    public class FavoriteListRepository : Core.Data.Repository, IFavoriteListRepository {
        private static FavoriteListRepository _instance;

        /// <summary>
        /// Resolved lazily and cached; the cast throws if the repository service returns another
        /// type.
        /// </summary>
        public static FavoriteListRepository Instance => _instance ?? (_instance = (FavoriteListRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IFavoriteListRepository>());

        public IServiceCaller<IEnumerable<IFavoriteListItem>> GetActiveFavoriteListItemsServiceCaller(HiXObjectReference favoriteListId) => Factory.CreateCollectionServiceCaller<IFavoriteListItem, FavoriteListItem>(new GetActiveFavoriteListItemsServiceCallDefinition(favoriteListId));

        public IServiceCaller<IEnumerable<IFavoriteListItem>> GetFavoriteListItemsServiceCaller(HiXObjectReference favoriteListId) => Factory.CreateCollectionServiceCaller<IFavoriteListItem, FavoriteListItem>(new GetFavoriteListItemsServiceCallDefinition(favoriteListId));

        /// <summary>
        /// With a null id, the caller serves only to check whether the active-items call is
        /// available.
        /// </summary>
        public async Task<bool> IsShowAllFavoriteListsAvailableAsync() => await GetActiveFavoriteListItemsServiceCaller(null).IsAvailableAsync();

        public async Task<bool> IsFavoriteListsAvailableAsync() => await GetFavoriteListItemsServiceCaller(null).IsAvailableAsync();

        public IServiceCaller<IEnumerable<IObjectModel>> GetFavoriteListsServiceCaller() => Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(new GetFavoriteListsServiceCallDefinition());

        /// <summary>
        /// Returns the raw status wrapper; AddPatientToFavoriteListResult turns it into a message
        /// and a status.
        /// </summary>
        public IServiceCaller<ExchangeObjectWithStatus<AddPatientToPersonalListStatus>> GetAddToFavoriteListServiceCaller(HiXObjectReference selectedListId, string description, string reason) => Factory.CreateServiceCaller<ExchangeObjectWithStatus<AddPatientToPersonalListStatus>>(new AddPatientToFavoritelListServiceCallDefinition(selectedListId, description, reason));

        public IServiceCaller<IEnumerable<IObjectModel>> GetMyActiveEditableUserListsServiceCaller() {
            // Passes both list definitions to Versioner.For, the patient-user-lists one first, and
            // the factory builds the caller from the resulting versioner rather than from a single
            // definition.
            var versioner = Core.Data.Versioner.For<IFavoriteListServiceAsync, ExchangeCollection>(
                new GetMyActiveEditablePatientUserListsServiceCallDefinition(),
                new GetMyActiveEditableUserListsServiceCallDefinition()
            );
            return Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(versioner);
        }
    }
}

/*
 * Creates callers for generic dossiers: one fetches a single dossier and one fetches the
 * collection, both built as ObjectModel and exposed through IObjectModel.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Worksetting;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Repositories {
    public class WorksettingRepository : Core.Data.Repository, IWorksettingRepository {
        private static WorksettingRepository _instance;

        /// <summary>
        /// Cached on first access from the repository service; throws InvalidCastException if that
        /// service returns a different implementation.
        /// </summary>
        public static WorksettingRepository Instance => _instance ?? (_instance = (WorksettingRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IWorksettingRepository>());

        public IServiceCaller<IObjectModel> GetGenericDossierServiceCaller() => Factory.CreateObjectServiceCaller<IObjectModel, ObjectModel>(new GetGenericDossierServiceCallDefinition());

        /// <summary>
        /// Neither caller takes parameters, so any scoping comes from the call definitions
        /// themselves.
        /// </summary>
        public IServiceCaller<IEnumerable<IObjectModel>> GetGenericDossiersServiceCaller() => Factory.CreateCollectionServiceCaller<IObjectModel, ObjectModel>(new GetGenericDossiersServiceCallDefinition());
    }
}

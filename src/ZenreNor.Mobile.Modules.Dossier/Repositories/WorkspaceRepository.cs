/*
 * Builds callers for workspace data. These cover patients filtered by date option, counter type,
 * counters and workspace definition, each patient's items, single items, and the filter option
 * lists. Filter values are passed as HiX references straight into the call definitions. An
 * availability check asks the version checker about the patients definition type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Models.Workspace;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Workspace;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Repositories {
    public class WorkspaceRepository : Core.Data.Repository, IWorkspaceRepository {

        /// <summary>
        /// Nothing is cached here: each access asks the repository service again and casts the
        /// result.
        /// </summary>
        public static WorkspaceRepository Instance => (WorkspaceRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IWorkspaceRepository>();

        /// <summary>
        /// Takes the same three references as the counter filter options call, plus the chosen
        /// counters as a collection reference.
        /// </summary>
        public IServiceCaller<IEnumerable<WorkspacePatient>> GetWorkspacePatientsServiceCaller(HiXObjectReference workspaceDateFilterOption, HiXObjectReference counterDefinitionType, HiXCollectionReference counters, HiXObjectReference workspaceDefinitionId) => Factory.CreateCollectionServiceCaller<WorkspacePatient>(new GetWorkspacePatientsServiceCallDefinition(workspaceDateFilterOption, counterDefinitionType, counters, workspaceDefinitionId));

        public IServiceCaller<IEnumerable<WorkspaceItem>> GetWorkspaceItemsForPatientServiceCaller(HiXObjectReference workspacePatientObjectId) => Factory.CreateCollectionServiceCaller<WorkspaceItem>(new GetWorkspaceItemsForPatientServiceCallDefinition(workspacePatientObjectId));

        public IServiceCaller<IEnumerable<ObjectModel>> GetCounterDefinitionTypeFilterOptionsServiceCaller(HiXObjectReference workspacePatientObjectId) => Factory.CreateCollectionServiceCaller<ObjectModel>(new GetCounterDefinitionTypeFilterOptionsServiceCallDefinition(workspacePatientObjectId));

        public IServiceCaller<IEnumerable<ObjectModel>> GetWorkspaceDateFilterOptionFilterOptionsServiceCaller() => Factory.CreateCollectionServiceCaller<ObjectModel>(new GetWorkspaceDateFilterOptionsServiceCallDefinition());

        public IServiceCaller<IEnumerable<ObjectModel>> GetCounterDefinitionFilterOptionsServiceCaller(HiXObjectReference workspaceDateFilterOption, HiXObjectReference counterDefinitionType, HiXObjectReference workspaceDefinitionId) => Factory.CreateCollectionServiceCaller<ObjectModel>(new GetCounterFilterOptionsServiceCallDefinition(workspaceDateFilterOption, counterDefinitionType, workspaceDefinitionId));

        /// <summary>
        /// Fetches one item by id as an object caller, while the patient items call returns a
        /// collection.
        /// </summary>
        public IServiceCaller<WorkspaceItem> GetWorkspaceItemServiceCaller(HiXObjectReference workspaceItemId) => Factory.CreateObjectServiceCaller<WorkspaceItem>(new GetWorkspaceItemServiceCallDefinition(workspaceItemId));

        /// <summary>
        /// Checks availability through the version checker by definition type, without building a
        /// caller with null arguments first.
        /// </summary>
        public async Task<bool> IsGetWorkspacePatientsServiceCallerAvailable() => await VersionChecker.IsAvailableAsync<GetWorkspacePatientsServiceCallDefinition>();
    }
}

/*
 * Builds service callers for non-client homecare activities: reading contracts, schedule groups
 * and activity blueprints for the current user, and adding, updating and deleting such activities.
 * Raw results are turned into models by ModelRegistry.CreateModel and cast to the expected
 * interface, so the registry must produce a type implementing it. Most reads come as overload
 * pairs, one taking an IAgenda and one without. Adding goes through a Versioner over two
 * definitions, and IsAddNonClientActivityAvailableAsync checks the with-agenda pair in the same
 * order. IsNonClientAcitivtyMutationEnabledAsync is the one method that runs its call itself.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.HomecareNonClientActivities;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    class NonClientActivitiesRepository : Repository, INonClientActivitiesRepository
    {
        public static NonClientActivitiesRepository Instance
        {
            get
            {
                // Same lookup as the other repositories: the registered
                // INonClientActivitiesRepository must be this class or the cast throws.
                return (NonClientActivitiesRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<INonClientActivitiesRepository>();
            }
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IContract>> GetContractsForCurrentUser(DateTime date, IAgenda agenda)
        {
            // The lambda maps each raw item; if the registry returns something that is not an
            // IContract, the cast throws InvalidCastException.
            return Factory.CreateCollectionServiceCaller<IContract>(new GetContractsForCurrentUserServiceCallDefinition(date, agenda), (o) =>
            {
                return (IContract)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IContract>> GetContractsForCurrentUser(DateTime date)
        {
            // Same as the agenda overload, but the definition is built from the date alone.
            return Factory.CreateCollectionServiceCaller<IContract>(new GetContractsForCurrentUserServiceCallDefinition(date), (o) =>
            {
                return (IContract)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IScheduleGroup>> GetScheduleGroupsForCurrentUser(DateTime date, IContract contract, IAgenda agenda)
        {
            // With an agenda, the dedicated WithAgenda definition is used. The element type is
            // inferred from the lambda's IScheduleGroup return.
            return Factory.CreateCollectionServiceCaller(new GetScheduleGroupsForCurrentUserWithAgendaServiceCallDefinition(date, contract, agenda), (o) =>
            {
                return (IScheduleGroup)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IScheduleGroup>> GetScheduleGroupsForCurrentUser(DateTime date, IContract contract)
        {
            return Factory.CreateCollectionServiceCaller(new GetScheduleGroupsForCurrentUserServiceCallDefinition (date, contract), (o) =>
            {
                return (IScheduleGroup)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IProgramBlueprint>> GetNonClientActivityBlueprintsForCurrentUser(DateTime date, IAgenda agenda)
        {
            // Both blueprint overloads use one definition type and differ only in the constructor
            // called.
            return Factory.CreateCollectionServiceCaller(new GetNonClientActivityBlueprintsServiceCallDefinition(date, agenda), (o) =>
            {
                return (IProgramBlueprint)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IProgramBlueprint>> GetNonClientActivityBlueprintsForCurrentUser(DateTime date)
        {
            return Factory.CreateCollectionServiceCaller(new GetNonClientActivityBlueprintsServiceCallDefinition(date), (o) =>
            {
                return (IProgramBlueprint)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<bool> DeleteNonClientActivity(IProgram program)
        {
            // The service returns only a boolean; the program is handed to the definition as is.
            return Factory.CreateServiceCaller(new DeleteNonClientActivityServiceCallDefinition(program));
        }

        /// <inheritdoc/>
        public IServiceCaller<IProgram> AddNonClientActivity(AddHomecareNonClientActivity nonClientActivity, IAgenda agenda)
        {
            // Both definitions are built from the same arguments; the one without the Old suffix
            // is passed first, the Old one second.
            var versioner = Core.Data.Versioner.For(
                new AddHomecareNonClientActivityServiceCallDefinition(nonClientActivity, agenda),
                new AddHomecareNonClientActivityOldServiceCallDefinition(nonClientActivity, agenda)
                );

            // The object caller is created over the versioner rather than a single definition, and
            // the created model is cast to IProgram.
            return Factory.CreateObjectServiceCaller(versioner, (o) =>
            {
                return (IProgram)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public IServiceCaller<IProgram> AddNonClientActivity(AddHomecareNonClientActivity nonClientActivity)
        {
            // Without an agenda, a separate pair of WithoutAgenda definitions is used in the same
            // order.
            var versioner = Core.Data.Versioner.For(
                new AddHomecareNonClientActivityWithoutAgendaServiceCallDefinition(nonClientActivity),
                new AddHomecareNonClientActivityWithoutAgendaOldServiceCallDefinition(nonClientActivity)
                );

            return Factory.CreateObjectServiceCaller(versioner, (o) =>
            {
                return (IProgram)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public async Task<bool> IsAddNonClientActivityAvailableAsync()
        {
            // Checks the definition without the Old suffix first and queries the Old one only when
            // that is unavailable. For example, false then true gives true. Only the with-agenda
            // pair is checked, not the WithoutAgenda definitions.
            bool available = await this.VersionChecker.IsAvailableAsync<AddHomecareNonClientActivityServiceCallDefinition>();
            if (!available)
            {
                available = await this.VersionChecker.IsAvailableAsync<AddHomecareNonClientActivityOldServiceCallDefinition>();
            }

            return available;
        }

        /// <inheritdoc/>
        public IServiceCaller<IProgram> UpdateNonClientActivity(IProgram existingActivity, EditHomecareNonClientActivity nonClientActivity)
        {
            // Both the existing program and the edit data go to one definition. There is no
            // Versioner here and no paired availability check.
            return Factory.CreateObjectServiceCaller(new UpdateHomecareNonClientActivityServiceCallDefinition(existingActivity, nonClientActivity), (o) =>
            {
                return (IProgram)ModelRegistry.CreateModel(o);
            });
        }

        /// <inheritdoc/>
        public async Task<bool> IsNonClientAcitivtyMutationEnabledAsync(ServiceCallContext context = null)
        {
            // Unlike the other methods, this one builds a caller and also executes it.
            IServiceCaller<bool> serviceCaller = Factory.CreateServiceCaller(new IsNonClientActivityMutationEnabledServiceCallDefinition());

            // A null context leaves the caller's own Context as created; any other value replaces
            // it.
            if (context != null)
            {
                serviceCaller.Context = context;
            }

            // When the call is unavailable, the method returns false without executing, so an
            // unavailable call reads the same as mutation disabled.
            var available = await serviceCaller.IsAvailableAsync();

            if (available)
            {
                // The executed result is cast to bool and becomes the return value.
                available = (bool)await serviceCaller.ExecuteAsync();

            }
            return available;
        }
    }
}

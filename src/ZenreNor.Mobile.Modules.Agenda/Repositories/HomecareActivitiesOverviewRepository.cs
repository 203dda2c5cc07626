/*
 * Exposes homecare activity queries as service callers. Each method builds a service call
 * definition from its arguments and wraps it in a caller from the inherited Factory. Collection
 * and object results are mapped to the concrete HomecareActivitiesOverview or HomecareAppointment
 * model behind the public interface. The callers are only built here and are run by whoever
 * receives them. Three definitions also have availability checks through VersionChecker, which a
 * caller can await before using the matching method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Repositories
{
    /// <inheritdoc cref="IHomecareActivitiesOverviewRepository"/>
    public class HomecareActivitiesOverviewRepository : Repository, IHomecareActivitiesOverviewRepository
    {
        /// <summary>
        /// Gets singleton instance of this <see cref="IHomecareActivitiesOverviewRepository"/>
        /// </summary>
        public static HomecareActivitiesOverviewRepository Instance
        {
            get
            {
                // Resolves the repository registered for the interface through the service locator
                // and casts it to this class. If a different implementation is registered, the
                // cast throws InvalidCastException.
                return (HomecareActivitiesOverviewRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IHomecareActivitiesOverviewRepository>();
            }
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IHomecareActivitiesOverview>> GetMyHomecareActivitiesOverviewForRange(DateTime startDate, DateTime endDate)
        {
            // The two dates are passed to the definition as given; nothing here checks their
            // order.
            return Factory.CreateCollectionServiceCaller<IHomecareActivitiesOverview, HomecareActivitiesOverview>(
                new GetMyHomecareActivitiesOverviewsForRangeServiceCallDefinition(startDate, endDate));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IAppointmentSlot>> GetMyHomecareActivitiesForDate(DateTime date)
        {
            // Elements are typed as IAppointmentSlot but built as HomecareAppointment, so a
            // downcast of an element targets that class.
            return Factory.CreateCollectionServiceCaller<IAppointmentSlot, HomecareAppointment>(
                new GetMyHomecareActivitiesForDateServiceCallDefinition(date));
        }

        /// <inheritdoc />
        public IServiceCaller<bool> IsHomecareActivitySettingEnabled()
        {
            // A single boolean result, so the plain CreateServiceCaller overload is used and no
            // model mapping is given.
            return Factory.CreateServiceCaller(new IsHomecareActivitySettingEnabledServiceCallDefinition());
        }

        /// <inheritdoc />
        public IServiceCaller<bool> IsCanMutateIndirectTimeEnabled()
        {
            return Factory.CreateServiceCaller(
                new IsCanMutateIndirectTimeEnabledServiceCallDefinition());
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IHomecareActivitiesOverview>> GetHomecareActivitiesOverviewsForAgendaAndDate(HiXObjectReference agendaId, DateTime date)
        {
            return Factory.CreateCollectionServiceCaller<IHomecareActivitiesOverview, HomecareActivitiesOverview>(
                new GetHomecareActivitiesOverviewsForAgendaAndDateServiceCallDefinition(agendaId, date));
        }

        /// <inheritdoc/>
        public async Task<bool> IsGetHomecareActivitiesOverviewsForAgendaAndDateAvailableAsync()
        {
            // Availability is looked up by the definition's Type rather than an instance. The
            // result of IsAvailableInfoAsync is cast to bool. This pairs with
            // GetHomecareActivitiesOverviewsForAgendaAndDate, which builds a caller for the same
            // definition type.
            return (bool)await VersionChecker.IsAvailableInfoAsync(
                typeof(GetHomecareActivitiesOverviewsForAgendaAndDateServiceCallDefinition));
        }

        /// <inheritdoc/>
        public IServiceCaller<IHomecareActivitiesOverview> GetHomecareActivitiesOverviewDetails(IPhysician physicianId, DateTime date)
        {
            // Object caller: it yields one overview for the given physician and date rather than a
            // collection.
            return Factory.CreateObjectServiceCaller<IHomecareActivitiesOverview, HomecareActivitiesOverview>(
                new GetHomecareActivitiesOverviewDetailsServiceCallDefinition(physicianId, date));
        }

        /// <inheritdoc/>
        public async Task<bool> IsGetHomecareActivitiesOverviewDetailsAvailableAsync()
        {
            // Checks the same definition type used by GetHomecareActivitiesOverviewDetails.
            return (bool)await VersionChecker.IsAvailableInfoAsync(
                typeof(GetHomecareActivitiesOverviewDetailsServiceCallDefinition));
        }

        /// <inheritdoc/>
        public IServiceCaller<IEnumerable<IHomecareActivitiesOverview>> GetMyHomecareActivitiesOverviewDetailsForDateRange(TimeWindow timeWindow)
        {
            // Takes a TimeWindow instead of separate dates. The definition type matches the one
            // checked by the availability method below.
            return Factory.CreateCollectionServiceCaller<IHomecareActivitiesOverview, HomecareActivitiesOverview>(
                new GetMyHomecareActivitiesOverviewDetailsServiceCallDefinition(timeWindow));
        }

        /// <inheritdoc/>
        public async Task<bool> IsGetMyHomecareActivitiesOverviewDetailsForDateRangeAvailableAsync()
        {
            return (bool)await VersionChecker.IsAvailableInfoAsync(
                typeof(GetMyHomecareActivitiesOverviewDetailsServiceCallDefinition));
        }
    }
}

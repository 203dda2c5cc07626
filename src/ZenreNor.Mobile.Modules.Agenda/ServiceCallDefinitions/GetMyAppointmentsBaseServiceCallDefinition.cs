using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Services.Contracts.Agenda.Shared;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// <see cref="HasServiceCallDefinition{TService,TResult}"/> related to the retrieval of home care appointments and consultation slots.
    /// </summary>
    internal abstract class GetMyAppointmentsBaseServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>
    {
        /// <summary>
        /// The date of the appointments which should be requested.
        /// </summary>
        protected readonly DateTime _dateForAppointments;

        /// <summary>
        /// The id of the agenda for which the appointments should be requested.
        /// </summary>
        protected readonly HiXObjectReference _subAgenda;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SyncService;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.AppointmentSlot;

        /// <summary>
        /// Creates a new instance of the <see cref="GetMyAppointmentsBaseServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="subAgendaId">The id of the agenda for which the appointments should be requested.</param>
        /// <param name="dateForAppointments">The date for which the appointments should be requested.</param>
        public GetMyAppointmentsBaseServiceCallDefinition(string subAgendaId,
                                                          DateTime dateForAppointments)
        {
            // The raw string id is wrapped with the SubAgenda class id. A null id is not checked
            // here.
            _subAgenda = new HiXObjectReference(ClassIds.Subagenda, subAgendaId);
            _dateForAppointments = dateForAppointments;
        }

        /// <summary>
        /// Creates query options-object containing the correct views and view options for the <paramref name="dataTemplate"/>, <paramref name="view"/> and sort options.
        /// </summary>
        /// <param name="dataTemplate">The data template to be used by the request.</param>
        /// <param name="view">The view to be used in the request.</param>
        /// <param name="context">The <see cref="ServiceCallContext"/> which provides information about the request.</param>
        /// <returns>An object which contains the correct views and view options for the <paramref name="dataTemplate"/>, <paramref name="view"/> and sort options.</returns>
        protected ServiceQueryOptions CreateSortOptions(string dataTemplate, string view, ServiceCallContext context)
        {
            // The template must be resolved before this call. Subclasses get it from
            // GetDataTemplate first.
            var queryOptions = CreateQueryOptions(context, dataTemplate, view, ServiceDataOptions.NonHistoric);

            // Sorts are applied in the order they are added: first by Tijd, and slots with equal
            // times are then ordered by AfspraakNummer.
            queryOptions.SortOptions.Add(new SortOption(AppointmentSlotFields.Time, SortDirection.Ascending));
            queryOptions.SortOptions.Add(new SortOption(AppointmentSlotFields.AppointmentNumber, SortDirection.Ascending));
            // Only slots whose PositieType equals the integer value of
            // AppointmentSlotType.Reserved are returned.
            queryOptions.FilterOptions.Filters.Add(new FilterExpression(AppointmentSlotFields.PositionType, FilterOperator.MatchingValue, new FilterIntegerValue((int)AppointmentSlotType.Reserved)));

            return queryOptions;
        }

        /// <summary>
        /// Gets the one of the correct <see cref="HasDataTemplateAttribute"/> today.
        /// </summary>
        protected async Task<string> GetDataTemplate()
        {
            // Returns the template from the ConsultationTemplateVersioning list that the server
            // supports.
            return await VersionChecker.DataTemplateVersionerAsync(DataTemplates.ConsultationTemplateVersioning);
        }

        /// <summary>
        /// Checks if the used data template contains appointment slot data.
        /// </summary>
        /// <param name="dataTemplate">The used data template today.</param>
        /// <returns>true in case the used data template contains appointment slot data.</returns>
        protected bool HasAppointmentSlotDataTemplate(string dataTemplate)
        {
            // Only V4, V5 and V6 count. Any other version, or null, returns false. The comparison
            // is an exact string match.
            return dataTemplate == DataTemplates.ConsultationTemplateV6
                   || dataTemplate == DataTemplates.ConsultationTemplateV5
                   || dataTemplate == DataTemplates.ConsultationTemplateV4;
        }
    }
}

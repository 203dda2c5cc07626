using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// <see cref="IServiceCallDefinition{TResult}"/> for the retrieval of appointments from agenda without a child appointment.
    /// </summary>
    [RequiresHasOperation(typeof(IAppointmentServiceAsync), nameof(IAppointmentServiceAsync.GetPatientAppointmentsInGroupAsPlanObjectAsync))]
    [RequiresHasDataTemplate(DataTemplates.PatientAppointmentsInGroupTemplate)]
    internal class GetMyAppointmentsWithoutChildAppointmentsServiceCallDefinition : GetMyAppointmentsBaseServiceCallDefinition
    {
        /// <inheritdoc />
        public GetMyAppointmentsWithoutChildAppointmentsServiceCallDefinition(string subAgendaId,
                                                                              DateTime dateForAppointments) : base(subAgendaId, dateForAppointments)
        {
        }

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This is awaited first because the query options built next depend on the chosen
            // template version.
            var dataTemplate = await GetDataTemplate();

            // Uses the base helper, so sorting by time and number and the Reserved filter apply
            // here too.
            var queryOptions = CreateSortOptions(dataTemplate, Views.AppointmentSlotsV2, context);
            // Only consultation slots without child appointments are requested, for the sub-agenda
            // and date given at construction.
            return await GetService(context).GetConsultationSlotsWithoutChildAppointmentsAsync(_subAgenda, _dateForAppointments, queryOptions);
        }
    }
}

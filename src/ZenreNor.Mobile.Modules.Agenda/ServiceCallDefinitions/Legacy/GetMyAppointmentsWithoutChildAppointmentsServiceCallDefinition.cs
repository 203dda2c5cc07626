/*
 * Loads consultation slots without child appointments for one sub-agenda and date.
 * ExecuteCallAsync resolves the data template first and derives the view from it. It then builds
 * sort options from both and calls GetConsultationSlotsWithoutChildAppointmentsAsync with the
 * sub-agenda and date held by the base class.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions.Legacy
{
    [Obsolete("Kan verwijderd worden na 2 jaar")]
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetConsultationSlotsWithoutChildAppointmentsAsync")]
    [RequiresHasDataTemplate("ConsultationTemplate_V2")]
    internal class GetMyAppointmentsWithoutChildAppointmentsServiceCallDefinition : GetMyAppointmentsBaseServiceCallDefinition
    {
        public GetMyAppointmentsWithoutChildAppointmentsServiceCallDefinition(string subAgendaId, DateTime dateForAppointments) : base(
            subAgendaId, dateForAppointments
        )
        {
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            string datatemplate = await GetDataTemplate();
            // The view is derived from the same template that goes into the sort options, so the
            // template and view always form a matching pair.
            string view = GetViewForDataTemplate(datatemplate);
            var sortOptions = CreateSortOptions(datatemplate, view, context);
            return await GetService(context).GetConsultationSlotsWithoutChildAppointmentsAsync(_subAgenda, _dateForAppointments, sortOptions);
        }

        /// <summary>
        /// If HasAppointmentSlotDataTemplate accepts the template, the AppointmentSlots view is
        /// used; otherwise the MyAppointments view is used.
        /// </summary>
        private string GetViewForDataTemplate(string dataTemplate)
        {
            return HasAppointmentSlotDataTemplate(dataTemplate)
                ? Views.AppointmentSlots
                : Views.MyAppointments;
        }
    }
}

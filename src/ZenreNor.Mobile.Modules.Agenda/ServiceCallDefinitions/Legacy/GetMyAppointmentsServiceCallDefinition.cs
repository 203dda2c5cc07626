/*
 * Loads consultation slots for one sub-agenda on one date through GetConsultationSlotsAsync. Sort
 * options are built from the fixed ConsultationTemplate and the MyAppointments view. The
 * sub-agenda and date are held by the base class, and this constructor only forwards them.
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
    [RequiresHasOperation(typeof(IAgendaServiceAsync), "GetConsultationSlotsAsync")]
    [RequiresHasDataTemplate("ConsultationTemplate")]
    internal class GetMyAppointmentsServiceCallDefinition : GetMyAppointmentsBaseServiceCallDefinition
    {
        /// <summary>
        /// The same template name appears in the RequiresHasDataTemplate attribute above, so the
        /// two must be changed together.
        /// </summary>
        private const string DataTemplate = "ConsultationTemplate";

        public GetMyAppointmentsServiceCallDefinition(string subAgendaId, DateTime dateForAppointments) : base(
            subAgendaId, dateForAppointments
        )
        {
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var sortOptions = CreateSortOptions(DataTemplate, Views.MyAppointments, context);
            // The three boolean arguments are fixed at true, false and false, so every instance
            // sends the same combination.
            return await GetService(context).GetConsultationSlotsAsync(_subAgenda, _dateForAppointments, true, false,
                false, sortOptions);
        }
    }
}

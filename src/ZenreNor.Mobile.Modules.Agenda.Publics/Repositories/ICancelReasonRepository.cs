/*
 * Supplies service callers for appointment cancellation reasons and for whether an appointment may
 * register one; blockade reasons, all or for one agenda, share the same reason type but arrive
 * through a task that must be awaited first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Repositories
{
	public interface ICancelReasonRepository : IRepository
	{
		IServiceCaller<IEnumerable<ICancellationReason>> GetReasonsForCancellingAppointment();

        IServiceCaller<bool> CanRegisterCancellationReason(HiXObjectReference appointmentId);

        Task<IServiceCaller<IEnumerable<ICancellationReason>>> GetBlockadeReasonsAsync();

        Task<IServiceCaller<IEnumerable<ICancellationReason>>> GetBlockadeReasonsForAgendaAsync(IAgenda agenda);
    }
}

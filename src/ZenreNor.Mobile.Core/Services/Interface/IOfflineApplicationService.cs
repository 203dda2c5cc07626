/*
 * Extends IApplicationService with an async call that builds a ServiceCallContext from a patient
 * id string.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IOfflineApplicationService: IApplicationService
    {
        Task<ServiceCallContext> CreateDownloadContextForPatientAsync(string patientId);
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for a patient's lab results.
    /// </summary>
    public interface ILabRepository : IRepository
    {
        /// <summary>
        /// A caller for the lab data of the patient, shown with the given template (none when null).
        /// </summary>
        IServiceCaller<LabDataModel> LabServiceCaller(HiXObjectReference templateId = null);

        /// <summary>
        /// The number of examinations the user chose to see.
        /// </summary>
        int GetMaxNumberOfExaminationsForUser();

        /// <summary>
        /// A caller for the examinations of the patient, shown with the given template.
        /// </summary>
        IServiceCaller<IEnumerable<IExamination>> GetExaminationsServiceCaller(HiXObjectReference templateId);

        /// <summary>
        /// Whether the caller for the examinations can be used.
        /// </summary>
        Task<bool> IsExaminationsServiceCallerAvailableAsync();

        /// <summary>
        /// A caller for the setting that orders the examinations.
        /// </summary>
        IServiceCaller<string> GetExamionationSequenceSettingServiceCaller();
    }
}

/*
 * Supplies shell actions and tab limits for both the start shell and the patient shell. The
 * patient variants take the patient container, and option lists are built for each shell section.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application.Services
{
    public interface IShellService
    {
        int MaxStartTabs { get; }
        int MaxPatientTabs { get; }

        Task<IReadOnlyList<IShellAction>> GetStartActionsAsync();
        Task<IReadOnlyList<IShellAction>> GetPatientActionsAsync(IObjectModel patientContainer);
        
        Task<IReadOnlyList<IShellAction>> GetPatientFABActionsAsync(IObjectModel patientContainer);

        IReadOnlyList<IShellActionContainer> GetOptions(IShellSection shellSection);
        IReadOnlyList<IShellActionContainer> GetPatientOptions(IShellSection shellSection);
    }
}

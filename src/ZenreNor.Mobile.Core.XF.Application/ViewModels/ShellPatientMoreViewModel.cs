using System.Collections.Generic;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// ViewModel ten behoeve van de #ShellMoreView.
    /// </summary>
    class ShellPatientMoreViewModel : ShellMoreViewModel
    {
        public ShellPatientMoreViewModel(IShellSection shellSection) :
            base(shellSection)
        {
        }

        /// <summary>
        /// Maakt de opties aan
        /// </summary>
        /// <returns></returns>
        protected override IReadOnlyList<IShellActionContainer> CreateOptions()
        {
            // Same flow as the base view model, but the options come from the patient-specific
            // set.
            return ServiceLocator.Default.GetService<IShellService>().GetPatientOptions(ShellSection);
        }
    }
}

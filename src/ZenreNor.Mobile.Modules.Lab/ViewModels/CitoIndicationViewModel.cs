/*
 * Edits a lab order's urgency reason on the given object without saving it, and returns that same
 * edited order as the commit result.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;

namespace ZenreNor.Mobile.Modules.Lab.ViewModels
{
    internal class CitoIndicationViewModel : ObjectViewModel<ILabOrder>
    {
        public CitoIndicationViewModel(ILabOrder labOrder) : base(labOrder)
        {
            Mode = ViewModelMode.EditWithoutSaving;
        }

        protected override object DetermineCommitResult()
        {
            return CurrentObject;
        }
    }
}

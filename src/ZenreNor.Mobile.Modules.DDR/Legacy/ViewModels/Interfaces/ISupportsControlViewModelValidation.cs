/*
 * Contract for validating control view models together and checking that required fields are
 * filled.
 */
using ZenreNor.Mobile.Core.Data;
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Interfaces
{
    internal interface ISupportsControlViewModelValidation
    {
        ValidationResult ValidateControlViewModels();
        bool HasFilledRequiredFields();
    }
}

/*
 * Contract with a single Resolve method returning an internal control view model.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces
{
    public interface IControlViewModelResolver
    {
        IInternalControlViewModel Resolve();
    }
}

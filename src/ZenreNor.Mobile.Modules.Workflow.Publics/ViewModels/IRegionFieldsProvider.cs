/*
 * Exposes an observable collection of region field containers plus a settable main view model
 * reference.
 */
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels
{
    public interface IRegionFieldsProvider
    {
        ObservableCollection<IRegionFieldContainer> ActivityRegionFields { get; }

        ViewModel MainViewModel { get; set; }
    }
}

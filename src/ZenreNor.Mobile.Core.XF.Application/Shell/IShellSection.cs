/*
 * A shell section that raises property change notifications and holds tab and More collections of
 * ShellActionContainer. The collections have separate instantiate and initialize steps, and single
 * actions can be added to More.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    public interface IShellSection : INotifyPropertyChanged
    {
        ObservableCollection<ShellActionContainer> TabCollection { get; }
        
        ObservableCollection<ShellActionContainer> MoreCollection { get; }
        Task InstantiateCollectionsAsync();
        
        Task InitializeCollectionsAsync();
        Task AddMoreShellActionAsync(IShellAction standardShellAction);
    }
}

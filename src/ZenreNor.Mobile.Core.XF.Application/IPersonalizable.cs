using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// This notifies property changes, so views can react when Initialized or the tab lists change.
    /// </summary>
    internal interface IPersonalizable : INotifyPropertyChanged
    {
        PersonalizationType PersonalizationType { get; }
        /// <summary>
        /// The upper limit on how many tabs appear in the tab bar.
        /// </summary>
        int MaxTabs { get; }
        /// <summary>
        /// Tab data should be read only once this is true.
        /// </summary>
        bool Initialized { get; }
        
        /// <summary>
        /// Returns all shell actions which can be shown in the tab bar.
        /// </summary>
        IEnumerable<IShellAction> PersonalizableTabs { get; }
        
        /// <summary>
        /// All shell actions. Shell actions which are invisible are not returned.
        /// </summary>
        IList<IShellAction> SectionCollection { get; }
        
        /// <summary>
        /// Applies the preferred tabs and saves it in the application storage.
        /// Synchronizes the <see cref="IPersonalizable.PersonalizableTabs"/> with the <paramref name="preferredTabs"/>
        /// </summary>
        /// <param name="preferredTabs">Tabs the user would like to see in the personalize list.</param>
        Task ApplyPreferrencesAsync(List<IShellAction> preferredTabs);
    }
}

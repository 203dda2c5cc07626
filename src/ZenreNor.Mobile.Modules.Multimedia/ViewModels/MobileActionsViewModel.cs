using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Lets the user pick one of the multimedia actions; the picked action is the view's result.
    /// </summary>
    internal class MobileActionsViewModel : CollectionViewModel<IMobileAction>
    {
        /// <summary>
        /// Picks the tapped action and closes the view with it.
        /// </summary>
        public AsyncCommand ItemSelectedCommand { get; }

        public MobileActionsViewModel(DataProvider dataProvider) : base(dataProvider)
        {
            ItemSelectedCommand = new AsyncCommand(async obj => await ItemSelectedCommandExecuteAsync(obj));
        }

        private async Task ItemSelectedCommandExecuteAsync(object obj)
        {
            if (obj is IMobileAction action)
            {
                CurrentObject = action;
                await CommitAndCloseAsync();
            }
        }

        protected override object DetermineCommitResult() => CurrentObject;
    }
}

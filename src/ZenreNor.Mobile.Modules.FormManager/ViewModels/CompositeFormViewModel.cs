/*
 * View model for a composite form: it holds the form as its current object, keeps the form
 * executer for binding, and offers a refresh command that refreshes all screen view models at
 * once. The refresh runs concurrently across screens and is skipped while an earlier refresh is
 * still running.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.FormManager.ViewModels
{
    /// <summary>
    /// Represents the viewmodel for the CompositeForm view
    /// </summary>
    public class CompositeFormViewModel : ObjectViewModel<ICompositeForm>
    {
        #region public members

        #region properties

        public ICompositeForm CompositeForm
        {
            get { return CurrentObject; }

            // The form is stored as the base class's CurrentObject, so both names read the same
            // value.
            protected set { CurrentObject = value; }
        }

        public AsyncCommand RefreshDataCommand { get; private set; }

        /// <summary>
        /// Set without a change notification, so bindings do not observe it; it serves as the
        /// refresh command's reentry guard.
        /// </summary>
        public bool IsDataRefreshing { get; private set; }

        public CompositeFormExecuter CompositeFormExecuter
        {
            get { return _compositeFormExecuter; }

            set
            {
                _compositeFormExecuter = value;
                RaisePropertyChanged(nameof(CompositeFormExecuter));
            }
        }
        private CompositeFormExecuter _compositeFormExecuter;

        #endregion

        public CompositeFormViewModel(ICompositeForm compositeForm, CompositeFormExecuter compositeFormExecuter) : base(compositeForm)
        {
            InitCompositeFormExecuter(compositeFormExecuter);
            InitCommands();
        }
        #endregion

        #region private members

        private async Task RefreshDataExecute(object arg)
        {
            if(IsDataRefreshing)
            {
                return;
            }

            IsDataRefreshing = true;

            try {
                List<Task> refreshTasks = new List<Task>();
                
                // Only screens whose view model implements ISupportsRefresh take part; with none,
                // WhenAll completes at once.
                foreach(CompositeFormScreenExecuter screenExecuter in CompositeFormExecuter.ScreenExecuters)
                {
                    if (screenExecuter.ViewModel is ISupportsRefresh screenRefresh) {
                        refreshTasks.Add(screenRefresh.RefreshAsync());
                    }
                }

                // All refreshes start before any is awaited; if one throws, WhenAll rethrows after
                // all of them finish, and finally still clears the flag.
                await Task.WhenAll(refreshTasks);
            }
            finally {
                IsDataRefreshing = false;
            }
        }

        private void InitCommands()
        {
            RefreshDataCommand = new AsyncCommand(RefreshDataExecute);
        }

        private void InitCompositeFormExecuter(CompositeFormExecuter compositeFormExecuter)
        {
            CompositeFormExecuter = compositeFormExecuter;
        }
        #endregion
    }
}

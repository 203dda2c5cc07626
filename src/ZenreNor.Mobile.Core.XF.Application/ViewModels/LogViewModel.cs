using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    ///     ViewModel that facilitates displaying an overview of logs as captured through the active implementation
    ///     of <see cref="ILogService"/>.
    /// </summary>
    internal class LogViewModel : ViewModel
    {
        public string ApplicationTitle { get; }
        public string ApplicationVersion { get; } =
            ServiceLocator.Default.GetService<IApplicationVersionRetriever>().Version;

        public Command LogItemSelectedCommand { get; private set; }

        /// <summary>
        ///     The selected <see cref="LogItem" />
        /// </summary>
        public LogItem SelectedLogItem
        {
            // The getter always returns null, so a tapped row never stays selected and the same
            // item can be tapped again.
            get => null;
            set
            { // Never bind this to a TreeView/ListView.
                RaisePropertyChanged(nameof(SelectedLogItem));
            }
        }
        /// <summary>
        ///     An observable collection of all the logitems retrieved from the <see cref="ILogService"/>.
        /// </summary>
        public ObservableCollection<LogItem> Items { get; private set; }

        /// <summary>
        /// Command to refresh/retrieve the logs
        /// </summary>
        public AsyncCommand RefreshCommand { get; private set; }

        /// <summary>
        /// Command to Clear the existing logs
        /// </summary>
        public AsyncCommand ClearLogsCommand { get; private set; }

        /// <summary>
        /// Indicates whether this instance object is busy
        /// This instance is mostly busy when the RefreshCommand and/or ClearLogsCommand is executing
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Text to show of the amount of logitems there are to clear.
        /// </summary>
        public string ClearLogsText => string.Format(ResourceService.GetResource("Application", "ClearAllLogs"),
            Items.Count);

        /// <summary>
        /// Text to show on the context menu item to copy a log text
        /// </summary>
        public string CopyLogText => string.Format(ResourceService.GetResource("Application", "CopyLog"));

        /// <summary>
        /// Text to show when the log text has been copied to the clipboard
        /// </summary>
        public string CopiedLogText => string.Format(ResourceService.GetResource("Application", "CopiedLog"));

        /// <summary>
        /// Text to show when the all log texts have been copied to the clipboard
        /// </summary>
        public string CopiedAllLogsText => string.Format(ResourceService.GetResource("Application", "CopiedAllLogs"));

        public List<ItemAction> ItemActions { get; private set; }

        public LogViewModel()
        {
            IsUserAuthenticationRequired = false;
            ApplicationTitle = ApplicationInfo.ApplicationTitle + " (" + ApplicationInfo.ReleaseMode + ") ";

            Items = new ObservableCollection<LogItem>();

            // Initialization + refreshing
            RefreshCommand = new AsyncCommand(
                obj =>
                    InitializeDataAsync().WithActivityIndicatorAsync(this),
                obj => !_isBusy
            );
            ClearLogsCommand = new AsyncCommand(
                obj => ClearLogsAsync().WithActivityIndicatorAsync(this),
                obj => !_isBusy
            );
            // Selection is ignored while loading or clearing, and when the parameter is not a
            // LogItem.
            LogItemSelectedCommand = new Command(obj => LogItemSelected((LogItem)obj), obj => !_isBusy && obj is LogItem);
            CopyAllLogsCommand = new Command(obj => CopyAllLogs());


            ItemActions = new List<ItemAction>
            {
                new ItemAction(CopyLogText, CopyLog)
            };
        }

        /// <summary>
        ///     Retrieve all the logged logs
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            // The busy flag disables Refresh and Clear until the finally block resets it and
            // re-queries CanExecute.
            _isBusy = true;

            try
            {
                // The list is emptied before the short delay, so the view shows the cleared state
                // before it fills again.
                Items.Clear();
                await Task.Delay(50);

                var logItems = await LogService.GetLogItemsAsync();

                // Only entries from the last seven days are kept, newest first; for example, at
                // noon UTC on day 10 an entry from day 3 at 11:00 UTC is dropped.
                var latestItems =
                    logItems.Where(item => item.Time >= DateTime.UtcNow.AddDays(-7))
                        .OrderByDescending(item => item.Time);

                foreach (var item in latestItems)
                    Items.Add(new LogItem(item));

                // ClearLogsText depends on Items.Count, so it must be raised after the list
                // changes.
                RaisePropertyChanged(nameof(ClearLogsText));
            }
            finally
            {
                _isBusy = false;
                RefreshCommand.InvalidateCanExecute();
                ClearLogsCommand.InvalidateCanExecute();
            }
        }

        /// <summary>
        ///     Clear all logs through <see cref="ILogService" />
        /// </summary>
        private async Task ClearLogsAsync()
        {
            // Clearing only happens after the user answers Yes.
            var result = await ActionLink.ExecuteAsync<DialogResult>("Dialog/SelectYesNoDialog",
                ResourceService.GetResource("Application", "ClearAllLogsConfirmation"));

            if (result == DialogResult.Yes)
            {
                _isBusy = true;

                try
                {
                    // Only the current session's logs are cleared at the source, but the whole
                    // displayed list is emptied.
                    await LogService.ClearLogsForCurrentSessionAsync();

                    Items.Clear();
                    RaisePropertyChanged(nameof(ClearLogsText));
                }
                finally
                {
                    _isBusy = false;
                    ClearLogsCommand.InvalidateCanExecute();
                    RefreshCommand.InvalidateCanExecute();
                }
            }
        }

        /// <summary>
        /// Method for when an item is selected, it creates and pushes a loginfo page onto the stack.
        /// </summary>
        /// <param name="logItem">The item that is selected</param>
        private async void LogItemSelected(LogItem logItem)
        {
            if (logItem != null)
            {
                // The navigation service is read before the await so that the same instance is
                // used after it resumes.
                var navigationService = NavigationService;
                var pair = await ActionLink.ExecuteAsync<IViewViewModelPair>("Logging/GetLogDetailPage", logItem);
                await navigationService.PushModalWithNavigationAsync(pair);
            }
        }

        /// <summary>
        /// Method to copy the selected logs text to the clipboard
        /// </summary>
        /// <param name="item">The selected log</param>
        private void CopyLog(object item)
        {
            if (item is LogItem logItem)
            {
                // No separator is written between the time and the level.
                var text = "Logged at " + logItem.LocalTime + logItem.Level + "\n Message \n" + logItem.Message;
                if (logItem.StackTrace != null)
                {
                    text += "\n Stack Trace \n" + logItem.StackTrace;
                }

                // The toast is sent to the UI thread, and it appears even when setting the
                // clipboard failed.
                Clipboard.SetTextAsync(text).ContinueWith(t => {
                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                    {
                        NavigationService.ShowToastAsync(CopiedLogText);
                    });
                });
            }
        }

        public Command CopyAllLogsCommand { get; private set; }

        /// <summary>
        /// Method to copy all logs text to the clipboard
        /// </summary>
        private void CopyAllLogs()
        {
            var text = string.Empty;

            // Only the items currently listed are copied, which means the last seven days.
            foreach (var logItem in Items)
            {
                // Unlike CopyLog, this adds a space before the newline that follows the level.
                text = text + "Logged at " + logItem.LocalTime + logItem.Level + " \n Message \n" + logItem.Message;
                if (logItem.StackTrace != null)
                {
                    text = text + "\n Stack Trace \n" + logItem.StackTrace;
                }

                // Each entry ends with a blank line so that copied entries stay apart.
                text += "\n \n";
            }

            Clipboard.SetTextAsync(text).ContinueWith(t => {
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                {
                    NavigationService.ShowToastAsync(CopiedAllLogsText);
                });
            });
        }
    }
}

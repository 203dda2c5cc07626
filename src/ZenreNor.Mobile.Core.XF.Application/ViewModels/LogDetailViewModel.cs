/*
 * Holds one log item for a detail page, plus the application title, release mode and version shown
 * beside it. The page title and the visibility flags are worked out from the item on every read,
 * and the page opens without sign-in.
 */
using System;
using Xamarin.Essentials;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// The ViewModel for displaying detailed information of a <see cref="LogItem"/>
    /// </summary>
    internal sealed class LogDetailViewModel : ViewModel
    {
        /// <summary>
        /// The localized title format gets the item's local time as its first argument.
        /// </summary>
        public string LogItemPageTitle => LogItem == null ? null : string.Format(ResourceService.GetResource("Errors", "LogItem_Title"), LogItem.LocalTime);
        public LogItem LogItem { get; }
        /// <summary>
        /// Both flags assume a non-null item; an empty stack trace is hidden, but an empty message
        /// still shows.
        /// </summary>
        public bool IsMessageVisible => LogItem.Message != null;

        public bool IsStackTraceVisible => !string.IsNullOrEmpty(LogItem.StackTrace);

        public string ApplicationTitle { get; } =
            ApplicationInfo.ApplicationTitle + " (" + ApplicationInfo.ReleaseMode + ") ";

        public string ApplicationVersion { get; } =
            ServiceLocator.Default.GetService<IApplicationVersionRetriever>().Version;

        public LogDetailViewModel(LogItem logItem)
        {
            IsUserAuthenticationRequired = false;

            LogItem = logItem;
        }
    }
}

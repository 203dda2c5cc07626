using System;
using System.Diagnostics;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Analytics;
using Trace = ZenreNor.Mobile.Analytics.Trace;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Navigation
{
    /// <summary>
    /// The debugger shows the duration as whole milliseconds, with the fraction cut off.
    /// </summary>
    [DebuggerDisplay("NavigationTrace {Description}: {(long)Duration.TotalMilliseconds}ms")]
    internal sealed class NavigationTrace : Trace
    {
        private readonly IUIThreadService _uiThreadService;

        private readonly Stopwatch _durationWatch = new Stopwatch();

        public override string Type { get; } = "Navigation";

        internal NavigationTrace(Type targetType, ShowViewMode mode)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException(nameof(targetType));
            }

            // Example: a target type named PatientView shown in mode Modal gives "PatientView
            // (Modal)".
            Description = $"{targetType.Name} ({mode})";

            // The UI thread service is optional; without it no responsiveness is measured and the
            // value stays zero.
            _uiThreadService = ServiceLocator.Default.GetOptionalService<IUIThreadService>();
        }

        public override string Description { get; }

        public override TimeSpan Duration => _durationWatch.Elapsed;

        public TimeSpan ResponsiveTimeSinceStopped { get; private set; } = TimeSpan.Zero;

        protected override void OnStarted()
        {
            _durationWatch.Start();
        }

        protected override void OnStopped()
        {
            _durationWatch.Stop();

            // The responsive time is recorded when the posted action runs, so it measures
            // how long the UI thread took to pick up the action.
            var responsiveWatch = Stopwatch.StartNew();

            // Post an action that stops the watch. When the action has been executed, the UI is responsive 
            _uiThreadService?.RunOnUIThread(() =>
            {
                responsiveWatch.Stop();
                ResponsiveTimeSinceStopped = responsiveWatch.Elapsed;
            });
        }
    }

    internal static class NavigationTracer
    {
        /// <summary>
        /// The trace is started before it is returned, so callers only need to stop it.
        /// </summary>
        public static Trace Start(Type targetType, ShowViewMode mode)
        {
            var trace = new NavigationTrace(targetType, mode);

            trace.Start();

            return trace;
        }
    }
}

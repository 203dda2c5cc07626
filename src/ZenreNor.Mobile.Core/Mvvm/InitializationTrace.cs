/*
 * Times the initialization of a view model: InitializationTracer.Start builds a trace described by
 * the view model type's name, starts it and hands it back, and the OnStarted and OnStopped
 * overrides run the stopwatch that Duration reads.
 */
using System;
using System.Diagnostics;
using ZenreNor.Mobile.Analytics;
using Trace = ZenreNor.Mobile.Analytics.Trace;

namespace ZenreNor.Mobile.Core.Mvvm
{
    [DebuggerDisplay("InitializationTrace {Description}: {(long)Duration.TotalMilliseconds}ms")]
    internal sealed class InitializationTrace : Trace
    {
        private readonly Stopwatch _durationWatch = new Stopwatch();

        public override string Type { get; } = "Initialization";

        public InitializationTrace(Type viewModelType)
        {
            // A null type throws here, so a trace always has a description.
            Description = viewModelType?.Name ?? throw new ArgumentNullException(nameof(viewModelType));
        }

        public override string Description { get; }

        /// <summary>
        /// Stopwatch.Elapsed is live, so reading this before the trace stops gives the time so far.
        /// </summary>
        public override TimeSpan Duration => _durationWatch.Elapsed;

        protected override void OnStarted()
        {
            _durationWatch.Start();
        }

        protected override void OnStopped()
        {
            _durationWatch.Stop();
        }
    }

    internal static class InitializationTracer
    {
        public static Trace Start(Type viewModelType)
        {
            var trace = new InitializationTrace(viewModelType);

            // The caller gets a trace that is already running and must stop it.
            trace.Start();

            return trace;
        }
    }
}

using System;
using System.Diagnostics;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Trace for an executed ActionLink.
	/// </summary>
	[DebuggerDisplay("ActionTrace {Description}: {(long)Duration.TotalMilliseconds}ms")]
	internal sealed class ActionTrace : Mobile.Analytics.Trace
	{
		/// <summary>
		/// Wall-clock time between Start and Stop is measured separately from CPU time.
		/// </summary>
		private readonly Stopwatch _durationWatch = new Stopwatch();
		private TimeSpan _startProcessorTime;

		private readonly IUIThreadService _uiThreadService;

		internal ActionTrace(string actionUri, string actionLinkStream, bool firstTime)
		{
			ActionUri = actionUri ?? throw new ArgumentNullException(nameof(actionUri));
			ActionLinkStream = actionLinkStream;

			Description = actionUri;

			IsFirstTime = firstTime;

			_uiThreadService = ServiceLocator.Default.GetOptionalService<IUIThreadService>();
		}

		/// <summary>
		/// Gets the action uri.
		/// </summary>
		public string ActionUri { get; }

		/// <summary>
		/// Gets the ActionLink stream.
		/// </summary>
		public string ActionLinkStream { get; }

		/// <inheritdoc />
		public override string Description { get; }

		/// <inheritdoc />
		public override TimeSpan Duration => _durationWatch.Elapsed;

		/// <inheritdoc />
		public override string Type { get; } = "Action";

		/// <summary>
		/// Gets the first time indicator.
		/// </summary>
		public bool IsFirstTime { get; }

		/// <summary>
		/// Gets the processor time.
		/// </summary>
		public TimeSpan ProcessorTime { get; private set; }

        /// <summary>
        /// Gets the responsive time since the trace has stopped (if tracing time between trace stop and trace send).
        /// </summary>
        public TimeSpan ResponsiveTimeSinceStopped { get; private set; } = TimeSpan.Zero;

        protected override void OnStarted()
		{
			_durationWatch.Start();
			// TotalProcessorTime covers the whole process, so work on other threads during the
			// action is counted too.
			using (var process = Process.GetCurrentProcess())
			{
				_startProcessorTime = process.TotalProcessorTime;
			}
		}

		protected override void OnStopped()
		{
			_durationWatch.Stop();

			// Measures how long a queued UI-thread callback waits before it runs, as a measure of
			// how busy the UI is.
			var processTimeWatch = Stopwatch.StartNew();
			
			// The elapsed value is read when the callback runs. It is zero when no UI thread
			// service is registered.
			_uiThreadService?.RunOnUIThread(() =>
			{
				processTimeWatch.Stop();
				ResponsiveTimeSinceStopped = processTimeWatch.Elapsed;
			});
			
			using (var process = Process.GetCurrentProcess())
			{
				ProcessorTime = process.TotalProcessorTime - _startProcessorTime;
			}
		}
	}
}

/*
 * Analytics trace of type "Shell", named by its description. Its duration comes from a stopwatch
 * that runs between the base class's start and stop callbacks.
 */
using ZenreNor.Mobile.Analytics;
using Trace = ZenreNor.Mobile.Analytics.Trace;

using System;
using System.Diagnostics;

namespace ZenreNor.Mobile.Core
{
	sealed class ShellTrace : Trace
	{
		private readonly Stopwatch _durationWatch = new Stopwatch();

		public override string Type { get; } = "Shell";

		public ShellTrace(string name)
		{
			Description = name;
		}

		public override string Description { get; }

		public override TimeSpan Duration => _durationWatch.Elapsed;

		protected override void OnStarted() => _durationWatch.Start();

		protected override void OnStopped() => _durationWatch.Stop();
	}
}

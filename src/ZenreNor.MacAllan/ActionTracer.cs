using System;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Analytics;
using Trace = ZenreNor.Mobile.Analytics.Trace;

namespace ZenreNor.MacAllan
{
	/// <summary>
	/// Contains utilities method to trace actions.
	/// </summary>
	internal static class ActionTracer
	{
		private static readonly ConcurrentDictionary<UniqueId, Trace> _runningTraces = new ConcurrentDictionary<UniqueId, Trace>();
		/// <summary>
		/// HashSet is not thread safe, so Start must only be called from one thread at a time.
		/// </summary>
		private static readonly HashSet<string> _uniqueActions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		internal static void Initialize()
		{
			ActionLinkEventDistributor.Executing += OnActionLinkExecuting;
			ActionLinkEventDistributor.Executed += OnActionLinkExecuted;
		}

		private static void OnActionLinkExecuting(object sender, EventArgs e)
		{
			var actionLink = (ActionLink)sender;

			// Create stream every time because local context changes tend to be at the end of processing.
			_runningTraces[actionLink.UniqueId] = Start(actionLink.Uri, ActionLinkLogStreamer.ToLogStream(actionLink));
		}

		private static void OnActionLinkExecuted(object sender, ActionLinkExecutedEventArgs e)
		{
			var actionLink = (ActionLink)sender;

			// TryRemove makes sure that Stop runs at most once per link, even if Executed fires
			// twice.
			if (_runningTraces.TryRemove(actionLink.UniqueId, out var trace))
			{
				trace.Stop();
			}
		}

		/// <summary>
		/// Start an action trace.
		/// </summary>
		/// <param name="actionUri"></param>
		/// <param name="actionLinkStream"></param>
		public static Trace Start(string actionUri, string actionLinkStream)
		{
			// Pass the action link stream with the constructor to make sure it wasn't modified in the meantime.
			var trace = new ActionTrace(actionUri, actionLinkStream, _uniqueActions.Add(actionLinkStream));
			trace.Start();

			return trace;
		}
	}
}

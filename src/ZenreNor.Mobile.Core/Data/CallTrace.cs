/*
 * Times one service call for analytics. The stopwatch runs between the trace's start and stop
 * hooks. The description comes from the caller's call definition, and a versioned definition is
 * first resolved to its active version.
 */
using ZenreNor.Mobile.Analytics;
using Trace = ZenreNor.Mobile.Analytics.Trace;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Diagnostics;
using System.Reflection;

namespace ZenreNor.Mobile.Core.Data
{
	[DebuggerDisplay("CallTrace {Description}: {(long)Duration.TotalMilliseconds}ms")]
	internal sealed class CallTrace : Trace
	{
		private IServiceCaller _caller;
		private string _description;
		private readonly Stopwatch _durationWatch = new Stopwatch();

		internal CallTrace(IServiceCaller caller, bool isEvaluation)
		{
			_caller = caller ?? throw new ArgumentNullException(nameof(caller));
			_description = GetDescription(caller);

			IsEvaluation = isEvaluation;
		}

		public override string Description => _description ?? "Unknown";

		public override TimeSpan Duration => _durationWatch.Elapsed;

		public bool IsEvaluation { get; }

		public override string Type => IsEvaluation ? "Call Evaluation" : "Call";

		protected override void OnStarted()
		{
			_durationWatch.Start();
		}

		/// <summary>
		/// The description is tried again here when construction found none. The caller reference
		/// is then cleared, so the finished trace holds no reference to it.
		/// </summary>
		protected override void OnStopped()
		{
			if (_description == null)
			{
				_description = GetDescription(_caller);
			}

			_caller = null;
			_durationWatch.Stop();
		}

		/// <summary>
		/// Returns null when the caller exposes no definition, or when a versioned definition has
		/// no active version. A FriendlyNameAttribute on the definition type selects a resource
		/// string; without one, the definition's type name is used.
		/// </summary>
		private static string GetDescription(IServiceCaller caller)
		{
			if (!(caller is IServiceCallDefinitionProvider provider))
			{
				return null;
			}

			var definition = provider.Definition;

			if (definition is IVersioner versioner)
			{
				definition = versioner?.ActiveVersion;
			}

			if (definition == null)
			{
				return null;
			}

			var friendlyNameAttribute = definition.GetType().GetCustomAttribute<FriendlyNameAttribute>();
			
			return friendlyNameAttribute != null
				? ServiceLocator.Default.GetService<IResourceService>().GetResource(friendlyNameAttribute.ResourceGroup, friendlyNameAttribute.ResourceKey)
				: definition.GetType().Name;
		}
	}
}

/*
 * Copies application events to the Android log. The constructor subscribes to the shared
 * AppEventProvider. Each event is then logged under its own tag, using its text form, at a level
 * chosen from its severity.
 */
using System;

using Android.Util;

using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.PlatformServices.Component.Android.AppEnvironment {
	public sealed class AndroidAppEventProvider {
		public AndroidAppEventProvider() {
			AppEventProvider.Instance.Subscribe(OnEventReceived);
		}

		private void OnEventReceived(AppEvent e) {
			var tevent = e.Event;
			string msg = null;
			try {
				// A failing ToString still logs the event, with an empty message.
				msg = tevent.ToString();
			}
			catch (Exception) {
				msg = string.Empty;
			}			

			if (e.Event.Severity == EventTraceLevel.Verbose) {
				Log.Verbose(tevent.EventTag, msg);
				return;
			}
			if (e.Event.Severity == EventTraceLevel.Warn) {
				Log.Warn(tevent.EventTag, msg);
				return;
			}
			if (e.Event.Severity == EventTraceLevel.Error) {
				Log.Error(tevent.EventTag, msg);
				return;
			}
			// Critical has no level of its own here and is logged as Error.
			if (e.Event.Severity == EventTraceLevel.Critical) {
				Log.Error(tevent.EventTag, msg);
				return;
			}

			// Any severity not matched above is logged at Info level.
			Log.Info(tevent.EventTag, msg);
		}
	}
}

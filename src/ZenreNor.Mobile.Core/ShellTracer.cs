/*
 * Creates a shell trace by name and returns it already started.
 */
using ZenreNor.Mobile.Analytics;

namespace ZenreNor.Mobile.Core
{
	static class ShellTracer
	{
		public static Trace Start(string name)
		{
			var trace = new ShellTrace(name);
			trace.Start();
			return trace;
		}
	}
}

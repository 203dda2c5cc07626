/*
 * Creates a call trace for the given caller and starts its timer before returning it.
 */
using ZenreNor.Mobile.Analytics;

namespace ZenreNor.Mobile.Core.Data
{
    internal static class CallTracer
    {
        public static Trace Start(IServiceCaller caller, bool isEvaluation = false)
        {
            var trace = new CallTrace(caller, isEvaluation);
            trace.Start();
            return trace;
        }
    }
}

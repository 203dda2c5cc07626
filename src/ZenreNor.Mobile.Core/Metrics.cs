/*
 * Measure starts a stopwatch and returns a disposable whose Dispose stops it, so it can bound a
 * using block.
 */
using System;
using System.Diagnostics;
using System.Reactive.Disposables;

namespace ZenreNor.Mobile.Core
{
    internal static class Metrics
    {
        public static IDisposable Measure(string name)
        {
            var watch = Stopwatch.StartNew();
            return Disposable.Create(() => { watch.Stop(); });
        }
    }
}

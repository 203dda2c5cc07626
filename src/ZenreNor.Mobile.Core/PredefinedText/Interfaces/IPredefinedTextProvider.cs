/*
 * Supplies a service caller that fetches executors as object models, plus a delegate that builds a
 * string-returning service caller from two object models.
 */
using ZenreNor.Mobile.Core.Data;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.PredefinedText.Interfaces
{
    public interface IPredefinedTextProvider
    {
        IServiceCaller<IEnumerable<IObjectModel>> GetPredefinedTextExecutorsServiceCaller { get; }

        Func<IObjectModel, IObjectModel, IServiceCaller<string>> PredefinedTextExecutorFunc { get; }
    }
}

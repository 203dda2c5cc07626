/*
 * Wraps ExecutedAnswerHolder instances in ExecutedAnswerHolderWrapper, one at a time or as a list.
 * A null holder gives null, and a null list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Extensions
{
    public static class ExecutedAnswerHolderExtensions
    {
        public static ExecutedAnswerHolderWrapper CreateWrapper(this ExecutedAnswerHolder holder)
        {
            if (holder == null)
            {
                return null;
            }
            return new ExecutedAnswerHolderWrapper(holder);
        }
        
        public static List<ExecutedAnswerHolderWrapper> CreateWrappers(this List<ExecutedAnswerHolder> holders)
        {
            if (holders == null)
            {
                return new List<ExecutedAnswerHolderWrapper>();
            }
            // A null element inside the list becomes a null entry, so the output has the same
            // length as the input.
            return holders.Select(holder => holder.CreateWrapper()).ToList();
        }
    }
}

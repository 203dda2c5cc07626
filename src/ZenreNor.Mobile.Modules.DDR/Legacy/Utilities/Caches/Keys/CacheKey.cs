/*
 * Identifies a questionnaire item cache entry by the item reference together with whether it is a
 * list item; two keys are equal only when both parts match.
 */
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Caches.Keys
{
    public class CacheKey
    {
        public CacheKey(HiXObjectReference questionnaireItemId, bool isListItem)
        {
            QuestionnaireItemId = questionnaireItemId;
            IsListItem = isListItem;
        }

        public HiXObjectReference QuestionnaireItemId { get; }

        /// <summary>
        /// Settable, but Equals and GetHashCode depend on it, so changing it on a key already
        /// stored in a hash-based collection makes that entry unreachable.
        /// </summary>
        public bool IsListItem { get; set; }

        public override bool Equals(object obj)
        {
            return obj is CacheKey e && EqualityComparer<HiXObjectReference>.Default.Equals(QuestionnaireItemId, e.QuestionnaireItemId) && IsListItem == e.IsListItem;
        }

        /// <summary>
        /// Combines the same two fields Equals compares, so equal keys always hash alike.
        /// </summary>
        public override int GetHashCode() => ((unchecked(332902413 * -1521134295) + EqualityComparer<HiXObjectReference>.Default.GetHashCode(QuestionnaireItemId)) * -1521134295) + IsListItem.GetHashCode();

        /// <summary>
        /// Prints only the item reference, so keys differing just by IsListItem look identical.
        /// </summary>
        public override string ToString() => QuestionnaireItemId.ToStringSafe();
    }
}

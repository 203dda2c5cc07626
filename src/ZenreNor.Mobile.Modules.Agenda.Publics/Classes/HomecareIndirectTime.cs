/*
 * Describes homecare indirect time: the base memo, start, end and description plus a reference to
 * a mutation reason.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Classes
{
    [DataContract]
    public class HomecareIndirectTime : HomecareNonClientActivityBase
    {

        public HiXObjectReference MutationReasonId { get; set; }

        /// <summary>
        /// The mutation reason comes before the description here, while the base constructor takes
        /// description last.
        /// </summary>
        public HomecareIndirectTime(string memo, DateTime startDateTime, DateTime endDateTime, HiXObjectReference mutationReasonId, string description)
            : base(memo, startDateTime, endDateTime, description)
        {
            MutationReasonId = mutationReasonId;
        }
    }
}

using System.Runtime.Serialization;
using System;
namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// The paging information for a period page
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class PeriodPageInformation : PageInformation
    {
        /// <summary>
        /// Gets/Sets the actual StartDate
        /// </summary>
        [DataMember]
        public DateTime StartDateTime { get; set; }
        /// <summary>
        /// Gets/Sets the actual EndDate
        /// </summary>
        [DataMember]
        public DateTime EndDateTime { get; set; }

        /// <summary>
        /// Gets/Sets the previous DateTime
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? PreviousDateTime { get; set; }
        /// <summary>
        /// Gets/Sets the next DateTime
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? NextDateTime { get; set; }

        /// <summary>
        /// Gets/sets if the previous page is enabled, Optional. When not set, it is derrived from the PreviousDateTime.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? IsPreviousEnabled { get; set; }
        /// <summary>
        /// Gets/sets if the next page is enabled, Optional. When not set, it is derrived from the NextDateTime.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? IsNextEnabled { get; set; }

        /// <summary>
        /// Creates a clone 
        /// </summary>
        /// <returns></returns>
        protected internal override PageInformation Clone()
        {
            // Unlike the fixed-size clone, this returns an empty instance. No dates or flags are
            // copied, and Start and End are left at DateTime's default.
            return new PeriodPageInformation();
        }

        /// <summary>
        /// Creates the page information.
        /// </summary>
        /// <param name="pageOptions">The page options.</param>
        /// <returns></returns>
        public static PeriodPageInformation CreateFromPeriodPageOptions(PeriodPageOptions pageOptions)
        {
            // The previous and next dates and the enabled flags stay null. Because their members
            // set EmitDefaultValue to false, they are left out of the serialized output.
            return new PeriodPageInformation()
            {
                StartDateTime = pageOptions.StartDateTime,
                EndDateTime = pageOptions.EndDateTime,
            };
        }

        /// <summary>
        /// Creates the page information.
        /// </summary>
        /// <param name="pageOptions">The page options.</param>
        /// <param name="previousDateTime">The previous date time.</param>
        /// <param name="nextDateTime">The next date time.</param>
        /// <returns></returns>
        public static PeriodPageInformation CreateFromPeriodPageOptions(PeriodPageOptions pageOptions, DateTime? previousDateTime, DateTime? nextDateTime)
        {
            // Each flag follows whether its date was given. For example, previousDateTime null and
            // nextDateTime set gives IsPreviousEnabled false and IsNextEnabled true.
            return new PeriodPageInformation()
            {
                StartDateTime = pageOptions.StartDateTime,
                EndDateTime = pageOptions.EndDateTime,
                PreviousDateTime = previousDateTime,
                NextDateTime = nextDateTime,
                IsPreviousEnabled = previousDateTime != null,
                IsNextEnabled = nextDateTime != null
            };
        }

        /// <summary>
        /// Creates the page information.
        /// </summary>
        /// <param name="pageOptions">The page options.</param>
        /// <param name="previousEnabled">if set to <c>true</c> previous is enabled.</param>
        /// <param name="nextEnabled">if set to <c>true</c> next is enabled.</param>
        /// <returns></returns>
        public static PeriodPageInformation CreateFromPeriodPageOptions(PeriodPageOptions pageOptions, bool previousEnabled, bool nextEnabled)
        {
            // The flags are set explicitly without boundary dates, for sources that know a
            // neighbouring page exists but not where it starts.
            return new PeriodPageInformation()
            {
                StartDateTime = pageOptions.StartDateTime,
                EndDateTime = pageOptions.EndDateTime,
                PreviousDateTime = null,
                NextDateTime = null,
                IsPreviousEnabled = previousEnabled,
                IsNextEnabled = nextEnabled
            };
        }
    }
}

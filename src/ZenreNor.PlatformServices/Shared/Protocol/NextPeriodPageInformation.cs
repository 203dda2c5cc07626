using System.Runtime.Serialization;
using System;
namespace ZenreNor.PlatformServices.Shared.Protocol
{
    /// <summary>
    /// The paging information for a next period page
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class NextPeriodPageInformation : PageInformation
    {
        /// <summary>
        /// Gets/Sets the actual DateTime
        /// </summary>
        [DataMember]
        public DateTime? DateTime { get; set; }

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
            // This returns an empty instance. The DateTime, the previous and next dates, and the
            // flags are not copied.
            return new NextPeriodPageInformation();
        }

        /// <summary>
        /// Creates the page information.
        /// </summary>
        /// <param name="pageOptions">The page options.</param>
        /// <returns></returns>
        public static NextPeriodPageInformation CreateFromNextPeriodPageOptions(NextPeriodPageOptions pageOptions)
        {
            // Only the DateTime is carried over, and the neighbouring dates and flags stay null.
            // This overload is named after NextPeriodPageOptions, while the overloads below use
            // the period-options name.
            return new NextPeriodPageInformation()
            {
                DateTime = pageOptions.DateTime
            };
        }

        /// <summary>
        /// Creates the page information.
        /// </summary>
        /// <param name="pageOptions">The page options.</param>
        /// <param name="previousDateTime">The previous date time.</param>
        /// <param name="nextDateTime">The next date time.</param>
        /// <returns></returns>
        public static NextPeriodPageInformation CreateFromPeriodPageOptions(NextPeriodPageOptions pageOptions, DateTime? previousDateTime, DateTime? nextDateTime)
        {
            // Each flag follows whether its date was given, so a null nextDateTime yields
            // IsNextEnabled false.
            return new NextPeriodPageInformation()
            {
                DateTime = pageOptions.DateTime,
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
        public static NextPeriodPageInformation CreateFromPeriodPageOptions(NextPeriodPageOptions pageOptions, bool previousEnabled, bool nextEnabled)
        {
            // The flags are explicit here and both neighbouring dates are null, so they are left
            // out of the serialized output.
            return new NextPeriodPageInformation()
            {
                DateTime = pageOptions.DateTime,
                PreviousDateTime = null,
                NextDateTime = null,
                IsPreviousEnabled = previousEnabled,
                IsNextEnabled = nextEnabled
            };
        }
    }
}

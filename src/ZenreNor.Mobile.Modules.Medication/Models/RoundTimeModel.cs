using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a round time.
    /// </summary>
    public class RoundTimeModel : ObjectModel, IRoundTimeModel
    {
        /// <summary>
        /// Gets the description of this round time.
        /// </summary>
        public string Description { get { return (string)this[nameof(Description)].Value; } }

        /// <summary>
        /// Gets the start time of this round time.
        /// </summary>
        public TimeSpan StartTime { get { return ((DateTime)this["StartTijd"].Value).TimeOfDay; } }

        /// <summary>
        /// Creates a new instance of <see cref="RoundTimeModel"/>
        /// </summary>
        /// <param name="dataSource">The data to be used as a source. May not be <c>null</c>.</param>
        public RoundTimeModel(ExchangeObject dataSource) : base(dataSource)
        {

        }
    }
}

using System.ComponentModel;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Models
{
    /// <summary>
    /// A lab order: extraction moment, date and time, origin, material and cito indication.
    /// </summary>
    public interface ILabOrder : IObjectModel, INotifyPropertyChanged
    {
        /// <summary>
        /// The extraction moment.
        /// </summary>
        IObjectModel ExtractMoment { get; set; }

        /// <summary>
        /// The cito indication.
        /// </summary>
        string CitoIndication { get; set; }

        /// <summary>
        /// Whether the cito indication is valid.
        /// </summary>
        bool HasValidCitoIndication { get; }
    }
}

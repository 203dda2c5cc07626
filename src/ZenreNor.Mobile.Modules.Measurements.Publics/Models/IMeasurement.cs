using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Interface class for a Measurement
    /// </summary>
    public interface IMeasurement
    {
        /// <summary>
        /// Id of created measurement
        /// </summary>
        string MeasurementID { get; set; }

        /// <summary>
        /// Title of measurement
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Template associated with this measurement
        /// </summary>
        HiXObjectReference TemplateReference { get; set; }

        /// <summary>
        /// A list of segments ordered by sort order
        /// </summary>
        ObservableCollection<IMeasurementViewSegment> Segments { get; }

        /// <summary>
        /// Check if the measurement contains all required parameter values and if they are it checks if the validation of every parameter is true
        /// </summary>
        /// <returns></returns>
        bool IsValid();

        /// <summary>
        /// Get the post values for saving this measurement in a list
        /// </summary>
        /// <returns></returns>
        List<PostParameterValue> GetPostValues();

        /// <summary>
        /// The shared values behind the segments; GetPostValues builds its result from them.
        /// </summary>
        List<ISharedParameterValue> SharedParameterValues { get; }

        /// <summary>
        /// The type of the template, as a string.
        /// </summary>
        string TypeId { get; }
    }
}

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using PlatformServices.Measurements.Contracts;
    using PlatformServices.Shared.Protocol;
    using Publics.Models;

    /// <summary>
    /// Domeinmodel van de registratie
    /// </summary>
    public class Measurement : IMeasurement
    {
        /// <inheritdoc />
        public string MeasurementID { get; set; }

        /// <inheritdoc />
        public string Title { get; set; }

        /// <inheritdoc />
        public string TypeId { get; set; }

        /// <inheritdoc />
        public HiXObjectReference TemplateReference { get; set; }

        /// <summary>
        /// Created lazily on first access, so Segments never returns null and callers can add
        /// segments directly.
        /// </summary>
        private ObservableCollection<IMeasurementViewSegment> _segments;
        /// <summary>
        /// @inherit doc
        /// </summary>
        public ObservableCollection<IMeasurementViewSegment> Segments =>
            _segments ?? (_segments = new ObservableCollection<IMeasurementViewSegment>());

        /// <summary>
        /// @inheritdoc
        /// </summary>
        /// <returns>@inheritdoc</returns>
        public bool IsValid()
        {
            // Starts valid and is only cleared, so one failing segment makes the whole measurement
            // invalid.
            var result = true;
            // Every segment is checked without stopping at the first failure, so each segment runs
            // its own validation; with no segments the result stays true.
            foreach (var viewSegment in Segments)
            {
                // The callback receives the rejection for a field but takes no action.
                if (!viewSegment.IsValid(str =>
                    {
                        // Deze functie wordt uitgevoerd als de validatie het veld afkeurt. Op dit moment wordt er
                        // geen verdere actie hiervoor uitgevoerd.
                    }))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// @inheritdoc
        /// </summary>
        /// <returns>@inheritdoc</returns>
        public List<PostParameterValue> GetPostValues()
        {
            // Loop over de gedeelde parameters heen om de waarden te verzamelen. 
            // Er kunnen hierbij lege waarden zijn, die tijdens het bouwen van het 
            // object wel worden gemaakt, maar niet opgenomen hoeven te worden
            // in het verzamelobject.
            return SharedParameterValues.Select(spv => spv.GetPostValue()).Where(obj => obj != null).ToList();
        }

        /// <summary>
        /// Lazily created like the segments list, so GetPostValues can enumerate it even when
        /// nothing was added.
        /// </summary>
        private List<ISharedParameterValue> _sharedParameterValues;

        /// <summary>
        /// @inherit doc
        /// </summary>
        public List<ISharedParameterValue> SharedParameterValues => _sharedParameterValues ?? (_sharedParameterValues = new List<ISharedParameterValue>());
    }
}

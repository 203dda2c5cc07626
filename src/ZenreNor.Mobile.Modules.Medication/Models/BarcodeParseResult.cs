using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a parsed barcode returned from PlatformServices containing an MP or HP.
    /// </summary>
    public class BarcodeParseResult : ObjectModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeParseResult"/> class.
        /// </summary>
        /// <param name="dataSource"></param>
        public BarcodeParseResult(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets the descriptive name of the medicine or preparation task.
        /// </summary>
        public string Description => (string)this["Description"].Value;

        /// <summary>
        /// Gets the batch number.
        /// </summary>
        public string BatchNumber => (string)this["BatchNumber"].Value;

        /// <summary>
        /// Gets the barcode type as defined by the server.
        /// </summary>
        public string Type => (string) this["Type"].Value;

        /// <summary>
        /// Gets the resulting Medicine object, if any.
        /// </summary>
        public ObjectModel Medicine => (ObjectModel)this["Medicine"].Value;

        /// <summary>
        /// Gets the resulting Prescription object, if any.
        /// </summary>
        public ObjectModel Prescription => (ObjectModel)this["Prescription"].Value;

        /// <summary>
        /// Gets the resulting PreparationTask object, if any.
        /// </summary>
        public ObjectModel PreparationTask => (ObjectModel)this["PreparationTask"].Value;
    }
}

using ZenreNor.Mobile.Core.Barcodes;

namespace ZenreNor.Mobile.Core.XF.Application.Models
{
    /// <summary>
    /// A way of entering barcodes besides a scanner device, as listed in the barcode settings.
    /// </summary>
    public class BarcodeInputOption
    {
        /// <summary>
        /// Creates the option with its display texts.
        /// </summary>
        public BarcodeInputOption(string title, string description, InputOption inputOption)
        {
            Title = title;
            Description = description;
            InputOption = inputOption;
        }

        /// <summary>
        /// The title shown for the option.
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// The description shown below the title.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// The input option this entry switches.
        /// </summary>
        public InputOption InputOption { get; }
    }
}

/*
 * Keys of the input option dictionary enabling camera or manual barcode input.
 */
namespace ZenreNor.Mobile.Core.Barcodes
{
    public enum InputOption
    {
        Camera,
        Manual
    }
}

/*
 * Image processing options use distinct powers of two, so they can be OR-combined.
 */
namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    public enum MultiMediaImageProcessingFlag
    {
        None = 0,
        FavorBlack = 1,
        Resample = 2,
        Bicubic = 4,
        ScaleToGray = 8
    }
}

/*
 * Byte-sized enumeration of line position kinds; values must stay within 0–255.
 */
namespace ZenreNor.PlatformServices.Measurements.Contracts.Enums
{
    public enum LinePositionType : byte
    {
        All = 0,
        Method = 1,
        Line = 2,
        EnteralNutrition = 3,
    }
}

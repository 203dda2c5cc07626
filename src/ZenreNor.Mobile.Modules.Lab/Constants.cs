/*
 * Named warning codes H, HH, L and LL, kept as string constants.
 */
namespace ZenreNor.Mobile.Modules.Lab
{
    public static class Constants
    {
        public const string WARNING_H = "H";

        public const string WARNING_HH = "HH";

        public const string WARNING_L = "L";

        public const string WARNING_LL = "LL";
    }
}

/*
 * Gives each radiology report type its own single-letter string constant, so callers can refer to
 * a code by name instead of by its raw letter.
 */
namespace ZenreNor.Mobile.Modules.Radiology
{
    public static class RadiologyConstants
    {
        public const string ReportType_Report = "V";
        public const string ReportType_Rectification = "R";
        public const string ReportType_Unauthorized = "O";
        public const string ReportType_Urgent = "U";
        public const string ReportType_Addendum = "A";
    }
}

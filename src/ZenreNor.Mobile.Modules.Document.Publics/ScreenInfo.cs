/*
 * Holds a process-wide, settable maximum screen width in a static property.
 */
namespace ZenreNor.Mobile.Modules.Document.Publics
{
    public static class ScreenInfo
    {
        public static double MaxWidth { get; set; }
    }
}

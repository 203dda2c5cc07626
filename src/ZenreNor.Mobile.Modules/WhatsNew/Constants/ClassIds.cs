/*
 * Holds the class identifier string for a WhatsNew message as a static field.
 */
namespace ZenreNor.Mobile.Modules.WhatsNew.Constants {
    public static class ClassIds {
        public static string WhatsNewMessage = "WHATSNEW_WHATSNEW";
    }
}

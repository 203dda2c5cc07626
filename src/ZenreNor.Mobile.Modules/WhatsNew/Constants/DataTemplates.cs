/*
 * Names three data template keys as compile-time constants: a base key and two versioned variants.
 */
namespace ZenreNor.Mobile.Modules.WhatsNew.Constants {
    public static class DataTemplates {
        public const string DataTemplateWhatsNewObject = "WhatsNewObject";

        public const string DataTemplateWhatsNewObject_V2 = "WhatsNewObject_V2";

        public const string DataTemplateWhatsNewObject_V3 = "WhatsNewObject_V3";
    }
}

/*
 * Holds the data template key used for predefined text items.
 */
namespace ZenreNor.Mobile.Modules.PredefinedText.Publics
{
    public static class PredefinedTextMobileConstants
    {
        public const string PredefinedTextDatatemplate = "PredefinedTextTemplate";
    }
}

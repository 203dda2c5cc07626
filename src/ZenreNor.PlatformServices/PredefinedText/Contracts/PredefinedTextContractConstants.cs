/*
 * Holds the class id strings that the contracts attach to executor results, predefined-text
 * references and dictionary-link references.
 */
namespace ZenreNor.PlatformServices.PredefinedText.Contracts
{
    using global::ZenreNor.PlatformServices.Shared.Protocol;

    public static class PredefinedTextContractConstants
    {
        public const string ExecutorClassId = "PDTEXT_EXECUTOR";
        public const string PredefinedTextClassId = "PDTEXT_PREDEFTEX";
        public const string PredefinedTextDictionaryLinkClassId = "PDTEXT_DICLINK";
    }
}

/*
 * Holds the string keys this module relies on. The class ids tie each model class to its stored
 * data through the Model attribute, and the field names are the keys read from that data. Changing
 * a value changes which data matches.
 */
namespace ZenreNor.Mobile.Modules.PredefinedText.Constants
{
    public static class PredefinedTextFields
    {
        public const string Dictionary = "Dictionary";
    }

    public static class ClassIds
    {
        public const string PredefinedText = "PDTEXT_PREDEFTEX";
        public const string PredefinedTextExecutor = "PDTEXT_EXECUTOR";
        public const string PredefinedTextDictionary = "PDTEXT_DICT";
        public const string PredefinedTextParameter = "PDTEXT_PARAM";
    }

    public static class PredefinedTextDictionaryFields
    {
        public const string Parameters = "Parameters";
    }

    public static class PredefinedTextParameterFields
    {
        public const string LinkedTypeId = "LinkedTypeId";
    }
}

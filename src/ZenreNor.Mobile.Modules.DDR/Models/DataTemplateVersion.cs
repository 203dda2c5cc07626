/*
 * Plain holder of a data template name and its feature flags; the setters are internal, so only
 * this assembly fills them in.
 */
namespace ZenreNor.Mobile.Modules.DDR.Models
{
    public class DataTemplateVersion
    {
        public string DataTemplate { get; internal set; }
        /// <summary>
        /// Each Supports flag defaults to false until set, so an unset flag reads as not supported.
        /// </summary>
        public bool SupportsNullableNumericConfigurations { get; internal set; }
        public bool SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements { get; internal set; }
        public bool SupportsOrder { get; internal set; }
        public bool SupportsOrderFunctionality { get; internal set; }
        public bool SupportsPrefilledMeasurements { get; internal set; }
        public bool SupportsIntegratedAnswerSet { get; internal set; }
        public bool SupportsWorkflow { get; internal set; }
        public bool SupportsAdvancedObjectFields { get; internal set; }
        public bool SupportsMultiAnswerSets { get; internal set; }
        public bool SupportsDrawing { get; internal set; }
    }
}

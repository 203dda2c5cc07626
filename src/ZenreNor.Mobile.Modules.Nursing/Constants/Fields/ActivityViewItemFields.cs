/*
 * Holds the single field name used for activity view items.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    public class ActivityViewItemFields {
        public const string MainItem = "MainItem";
    }
}

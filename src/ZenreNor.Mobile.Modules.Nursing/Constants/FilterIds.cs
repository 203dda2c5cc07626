/*
 * Holds one filter id, whose value differs from its name.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants {
    public class FilterIds {
        public const string CareInstanceTypeFilterId = "CareInstanceTypes";
    }
}

/*
 * Static readonly, not const, so unusable in attributes or switch labels.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    public class MyShiftActivityFields {
        public static readonly string ContentObject = "ContentObject";
    }
}

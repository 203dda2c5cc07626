/*
 * Holds annotation field names as static readonly strings, read at run time rather than inlined
 * like the const values elsewhere.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    public class MyShiftAnnotationFields {
        public static readonly string Patient = "Patient";
        public static readonly string Owner = "Owner";

        public static readonly string AnnotationValue = "AnnotationValue";
        public static readonly string CreationDateTime = "CreationDateTime";
        public static readonly string EndDateTime = "EndDateTime";
    }
}

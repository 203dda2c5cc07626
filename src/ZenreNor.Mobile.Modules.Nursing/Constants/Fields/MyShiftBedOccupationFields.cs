/*
 * Holds bed occupation field names, static readonly like the other MyShift field classes.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    public class MyShiftBedOccupationFields {
        public static readonly string Activities = "Activities";
        public static readonly string MyShiftAnnotation = "MyShiftAnnotation";
        public static readonly string BedOccupation = "BedOccupation";
    }
}

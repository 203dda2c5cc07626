/*
 * Internal shift field names; ShiftId's value differs from its name.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    internal class ShiftFields {
        public const string Description = "Description";
        public const string ShiftId = "DienstID";
    }
}

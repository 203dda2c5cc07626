/*
 * Several values differ from their constant names, so code reading activity fields must use these
 * constants rather than the C# names. The class is internal, so only this assembly can reference
 * it.
 */
namespace ZenreNor.Mobile.Modules.Nursing.Constants.Fields {
    /// <summary>
    /// Holds all virtual field names which are used in the Activity object.
    /// </summary>
    internal class ActivityFields {
        public const string VirtualDateTime = "VirtueleDatumTijd";
        public const string CategoryId = "CategorieID";
        public const string Type = "Soort";
        public const string Description = "Description";
        public const string Shift = "Shift";
        public const string Order = "Order";
        public const string OrderState = "OrderState";
        public const string NotExactTime = "NietExactTijd";
        public const string HasPossibleResultObject = "HasPossibleResultObject";
        public const string ResultObject = "ResultObject";
        public const string ActivityViewItem = "ActivityViewItem";
        public const string CanMove = "CanMove";
    }
}

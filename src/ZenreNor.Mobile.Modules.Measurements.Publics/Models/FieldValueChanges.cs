/*
 * Records one field change as its name plus the new and previous value.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public class FieldValueChanges
    {
        public string FieldName { get; set; }
        public object Value { get; set; }
        public object OldValue { get; set; }
    }
}

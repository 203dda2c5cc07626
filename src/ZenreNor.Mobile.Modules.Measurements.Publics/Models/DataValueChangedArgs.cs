using System;


namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Used to send events when values are changed, wrapped parameter and/or extended parameters for ease of use
    /// </summary>
    public class DataValueChangedArgs : EventArgs
    {
        /// <summary>
        /// FieldName names the changed member; OldValue is what a handler hands back to
        /// CancelChange to revert.
        /// </summary>
        public string FieldName { get; set; }
        public object Value { get; set; }
        public object OldValue { get; set; }
    }
}

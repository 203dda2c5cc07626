using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    /// <summary>
    /// Pairs a field name with the value to post, matching what a control builds through
    /// GetPostValueField.
    /// </summary>
    public interface IFieldValueChange
    {
        /// <summary>
        /// The name of the field
        /// </summary>
        string FieldName { get; set; }

        /// <summary>
        /// The new value of the field
        /// </summary>
        PostValueField Value { get; set; }
    }
}

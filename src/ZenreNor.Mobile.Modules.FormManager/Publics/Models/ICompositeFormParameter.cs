using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// A parameter of a composite form.
    /// </summary>
    public interface ICompositeFormParameter : IObjectModel
    {
        /// <summary>
        /// The name of the parameter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The class ID of the objects the parameter takes; empty when the parameter takes no object.
        /// </summary>
        string ClassID { get; }

        /// <summary>
        /// Whether the parameter may be left empty.
        /// </summary>
        bool IsOptional { get; }

        /// <summary>
        /// The type of the parameter's value.
        /// </summary>
        FieldType FieldType { get; }
    }
}

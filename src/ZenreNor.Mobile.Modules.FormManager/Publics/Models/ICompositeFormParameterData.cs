using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// The value given to a parameter of a composite form.
    /// </summary>
    public interface ICompositeFormParameterData : IObjectModel
    {
        /// <summary>
        /// The parameter.
        /// </summary>
        ICompositeFormParameter Parameter { get; }

        /// <summary>
        /// The value of the parameter.
        /// </summary>
        object ParameterValue { get; set; }
    }
}

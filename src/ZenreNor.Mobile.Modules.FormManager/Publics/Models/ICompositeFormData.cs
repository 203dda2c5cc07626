using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.FormManager.Publics.Models
{
    /// <summary>
    /// The data of a composite form created for a context: its screens and parameter values.
    /// </summary>
    public interface ICompositeFormData : IObjectModel
    {
        /// <summary>
        /// The data of the screens shown on mobile.
        /// </summary>
        IEnumerable<ICompositeFormScreenData> MobileScreenDataCollection { get; }

        /// <summary>
        /// Finds the data of the parameter with the given name, or null when there is none.
        /// </summary>
        ICompositeFormParameterData FindParameterData(string parameterName);
    }
}

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// The definition of a parameter: labels, units, type, option list and decimals.
    /// </summary>
    public interface IParameterObject : IObjectModel
    {
        string Code { get; }

        string Label { get; }

        string Unit { get; }

        /// <summary>
        /// The label that are used for the part that has the value and unit
        /// </summary>
        string ParamLabel { get; }

        /// <summary>
        /// The unit that corresponds to the part label
        /// </summary>
        string ParamUnit { get; }

        ParameterType Type { get; }

        string Description { get; }

        /// <summary>
        /// OptionList and StandardOption are used only when HasOptionList is true.
        /// </summary>
        bool HasOptionList { get; }

        IObjectModel OptionList { get; }

        bool TextOptionEnabled { get; }

        bool HideScore { get; }

        IObjectModel StandardOption { get; }

        /// <summary>
        /// A calculated parameter is not entered by the user.
        /// </summary>
        bool IsCalculated { get; }

        int NumDecimals { get; }
    }
}

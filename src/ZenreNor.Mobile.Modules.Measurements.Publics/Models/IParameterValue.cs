using System;
using System.ComponentModel;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Interface for ParameterValue
    /// </summary>
    public interface IParameterValue : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the parameter
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Unit of the parameter
        /// </summary>
        string Unit { get; set; }

        /// <summary>
        /// Code of the parameter
        /// </summary>
        string Code { get; set; }

        /// <summary>
        /// Parameter code for the parameter
        /// </summary>
        string ParameterCode { get; set; }

        /// <summary>
        /// Parameter comment
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Checks whether the parameter is valid by evaluating the validation attributes with the property values
        /// </summary>
        /// <param name="onError"></param>
        /// <returns></returns>
        bool IsValid(Action<string> onError);

        /// <summary>
        /// The parameter display options
        /// </summary>
        IParameterDisplayOptions DisplayOptions { get; }

        /// <summary>
        /// The shared parameter value object
        /// </summary>
        ISharedParameterValue SharedParameterValue { get; }

        /// <summary>
        /// True if the optionlist on the parameter must be open/can be opened 
        /// </summary>
        bool EnableOptionList { get; }

        /// <summary>
        /// True if value 1 must be shown
        /// </summary>
        bool ShowValue1 { get; }

        /// <summary>
        /// True if value 1 is readonly
        /// </summary>
        bool Value1ReadOnly { get; }

        /// <summary>
        /// True if value 3 is readonly
        /// </summary>
        bool Value3ReadOnly { get; }

        /// <summary>
        ///  Option to set the decimals for visual use (open and readonly have difference in number of decimals)
        /// </summary>
        int NumDecimals { get; set; }

        /// <summary>
        /// will be called when focus is removed from a wrapped parameter
        /// </summary>
        Action UnfocusedCallback { get; set; }

        /// <summary>
        /// Make all fields readonly
        /// </summary>
        void MakeReadonly();

        /// <summary>
        /// Hide label and unit
        /// </summary>
        void HideLabelAndUnit();
    }

    /// <summary>
    /// Interface for ParameterValueData, which has all values for the parameter in simple text values
    /// </summary>
    public interface IParameterValueData
    {
        /// <summary>
        /// The value of value 1 as a text value
        /// </summary>
        string Data1 { get; }

        /// <summary>
        /// The value of value 2 as a text value
        /// </summary>
        string Data2 { get; }

        /// <summary>
        /// The value of value 3 as a text value
        /// </summary>
        string Data3 { get; }

        /// <summary>
        /// True when value is boolean
        /// </summary>
        bool Boolean1 { get; }

        /// <summary>
        /// The extra info value
        /// </summary>
        string ExtraInfo { get; }
    }
}

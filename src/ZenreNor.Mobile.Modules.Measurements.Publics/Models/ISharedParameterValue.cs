using System.Collections.ObjectModel;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Interface for SharedParameterValue
    /// </summary>
    public interface ISharedParameterValue
    {
        /// <summary>
        /// The reference for the parameter
        /// </summary>
        HiXObjectReference ParameterReference { get; }

        /// <summary>
        /// The value of value 1
        /// </summary>
        string Value1 { get; set; }

        /// <summary>
        /// Value 1 as double
        /// </summary>
        double? Value1AsDouble { get; set; }

        /// <summary>
        /// Value 1 as boolean
        /// </summary>
        bool Value1AsBoolean { get; set; }

        /// <summary>
        /// The value of value 2
        /// </summary>
        string Value2 { get; set; }

        /// <summary>
        /// Value 2 as double
        /// </summary>
        double? Value2AsDouble { get; set; }

        /// <summary>
        /// Value 2 as boolean
        /// </summary>
        bool Value2AsBoolean { get; set; }

        /// <summary>
        /// The value of value 3
        /// </summary>
        string Value3 { get; set; }

        /// <summary>
        /// Value 3 as double
        /// </summary>
        double? Value3AsDouble { get; set; }

        /// <summary>
        /// Value 3 as boolean
        /// </summary>
        bool Value3AsBoolean { get; set; }

        /// <summary>
        /// The value for extra info
        /// </summary>
        string ExtraInfo { get; set; }

        /// <summary>
        /// The type of this parameter
        /// </summary>
        ParameterType ParameterType { get; }

        /// <summary>
        /// HasScore, HideScore, HasOptionList and TextOptionEnabled govern how the extra info part
        /// is shown and chosen.
        /// </summary>
        bool HasScore { get; }

        bool HideScore { get; }

        bool HasOptionList { get; }
        bool TextOptionEnabled { get; }

        /// <summary>
        /// A list of options that can be chosen in the extra info part of the parameter
        /// </summary>
        ObservableCollection<IParameterExtraInfoChoiceListOption> ExtraInfoChoiceList { get; }

        /// <summary>
        /// True if value 1 must be hidden
        /// </summary>
        bool HideValue1 { get; }

        /// <summary>
        /// Set to true if it is a calculated value which may not be edited
        /// </summary>
        bool IsCalculated { get; }

        /// <summary>
        /// Set to true if the mean value must be calculated automatically
        /// </summary>
        bool AutoCalcMean { get; }

        /// <summary>
        /// Set to true if the artery mean value must be calculated automatically
        /// </summary>
        bool AutoCalcArteryMean { get; }

        /// <summary>
        /// How many decimals value texts are shown with.
        /// </summary>
        int NumDecimals { get; }

        /// <summary>
        /// Sets the extra info object that corresponds to the selected option
        /// </summary>
        /// <param name="selectedOption"></param>
        void SetExtraInfoObject(IParameterExtraInfoChoiceListOption selectedOption);

        /// <summary>
        /// When the value for extra info is selected, the service call will be executed, even if there is no value(I.E. SaveAutoValue4OnlyWithValue is false)
        /// </summary>
        void EnableSavingExtraInfoWithoutValue();

        /// <summary>
        /// When the post object needs to be generated, the value 3 will not be set on the parameter
        /// </summary>
        void SetOmitValue3FromPostValue();

        /// <summary>
        /// Calculates the mean value of value 2 and sets it as value 3
        /// </summary>
        void EnableAutoCalcMean();

        /// <summary>
        /// Calculates the mean value of value 2 and value 3 and sets it as value 4
        /// </summary>
        void EnableAutoCalcArteryMean();

        /// <summary>
        /// Generates the post value object
        /// </summary>
        /// <returns></returns>
        PostParameterValue GetPostValue();

        /// <summary>
        /// True when all the left required values of this parameter are set
        /// </summary>
        /// <returns></returns>
        bool HasAllValuesSet();
    }
}

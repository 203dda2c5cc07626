/*
 * Per-parameter display settings for up to four values: which are shown, required or read only. It
 * also holds mean calculation flags, a number of decimals, an alternate label and a standard
 * option.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IParameterDisplayOptions : IObjectModel
    {
        bool Value1Show { get; }
        bool Value2Show { get; }
        bool Value3Show { get; }
        bool Value4Show { get; }
        /// <summary>
        /// AutoCalcMean and AutoCalcArteryMean pair with the flags of the same name on
        /// ISharedParameterValue, which documents the means they take.
        /// </summary>
        bool AutoCalcMean { get; }
        bool AutoCalcMeanCanEdit { get; }
        bool AutoCalcArteryMean { get; }
        bool Value1Required { get; }
        bool Value2Required { get; }
        bool Value3Required { get; }
        bool Value4Required { get; }
        bool Value1ReadOnly { get; }
        bool Value4ReadOnly { get; }
        int NumDecimals { get; }
        bool ShowTabularOnly { get; }
        bool SaveValue4OnlyWithValue { get; }
        string AlternateLabel { get; }
        IObjectModel StandardOption { get; } // Standard option for extra info
    }
}

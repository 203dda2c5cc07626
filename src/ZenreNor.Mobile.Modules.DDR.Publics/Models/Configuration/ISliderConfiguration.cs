/*
 * Slider settings: start, end and default values, custom labels for both ends, and an increment
 * step. The step is typed int while the three values are double.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    public interface ISliderConfiguration : IObjectModel, IBaseConfiguration
    {
        double StartValue { get; }

        double EndValue { get; }

        string CustomStartLabel { get; }

        string CustomEndLabel { get; }

        double DefaultValue { get; }

        int IncrementValue { get; }
    }
}

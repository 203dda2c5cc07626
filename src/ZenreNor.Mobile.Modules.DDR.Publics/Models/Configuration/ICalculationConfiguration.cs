/*
 * Calculation configuration model with a read-only editable flag and an answer set step item that
 * callers can both read and assign.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    public interface ICalculationConfiguration : IObjectModel
    {
        bool IsEditable { get; }

        IAnswerSetStepItemModel AnswerSetStepItem { get; set; }
    }
}

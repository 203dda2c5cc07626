/*
 * Contract for a legacy answer wrapper exposing a typed answer value and an emptiness check.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces
{
    public interface IAnswerWrapper
    {
        TypedValueBase Answer { get; }

        bool IsEmpty();
    }
}

using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets
{
    /// <summary>
    /// One step of an answer set, holding the items of that step.
    /// </summary>
    public interface IAnswerSetStepModel : IObjectModel
    {
    }
}

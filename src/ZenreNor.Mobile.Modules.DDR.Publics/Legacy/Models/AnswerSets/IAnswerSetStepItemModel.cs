using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets
{
    /// <summary>
    /// One item of a step of an answer set.
    /// </summary>
    public interface IAnswerSetStepItemModel : IObjectModel
    {
    }
}

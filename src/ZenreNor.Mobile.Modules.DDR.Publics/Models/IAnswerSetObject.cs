using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    /// <summary>
    /// The server view of an answer set (VRLIJST_ANSWERSETOBJ): its records and whether it may be edited.
    /// </summary>
    public interface IAnswerSetObject : IObjectModel
    {
    }
}

/*
 * Record model exposing one read-only type code string, TypeItem.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models
{
    public interface IAnswerSetRecordObject : IObjectModel
    {
        string TypeItem { get; }
    }
}

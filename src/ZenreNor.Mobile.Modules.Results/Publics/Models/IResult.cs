using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Results.Publics.Models
{
    /// <summary>
    /// One microbiology or pathology result of a patient.
    /// </summary>
    public interface IResult : IObjectModel
    {
    }
}

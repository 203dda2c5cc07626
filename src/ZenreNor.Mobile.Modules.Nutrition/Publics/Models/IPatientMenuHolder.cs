using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A patient menu of a patient at a meal moment.
    /// </summary>
    public interface IPatientMenuHolder : IObjectModel
    {
    }
}

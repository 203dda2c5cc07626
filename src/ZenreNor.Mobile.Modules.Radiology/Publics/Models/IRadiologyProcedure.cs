using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// A radiology procedure or functional examination of a patient.
    /// </summary>
    public interface IRadiologyProcedure : IObjectModel
    {
    }
}

/*
 * Links an object model to a questionnaire, exposed as a plain object model.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IDDRObjectRelation : IObjectModel
    {
        IObjectModel Questionnaire { get; }
    }
}

/*
 * Declares a repository whose only member yields a caller for one general practitioner object.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Patient.Publics.Repositories
{
    public interface IGeneralPractitionerRepository : IRepository
    {
        IServiceCaller<IGeneralPractitioner> GeneralPractitionerServiceCaller();
    }
}

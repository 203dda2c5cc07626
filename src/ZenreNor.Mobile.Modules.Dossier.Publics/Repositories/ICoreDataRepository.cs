/*
 * Repository contract that hands out a service caller yielding a sequence of core data rows for
 * the patient context.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models.Enums;

namespace ZenreNor.Mobile.Modules.Dossier.Publics.Repositories
{
    public interface ICoreDataRepository: IRepository
    {
        IServiceCaller<IEnumerable<ICoreDataRow>> PatientContextServiceCaller();
    }
}

/*
 * Builds a service caller that takes no arguments and returns a patient photo model.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Core.Repositories.Interfaces
{
    public interface IPatientPhotoRepository
    {
        IServiceCaller<IPatientPhotoModel> GetPatientPhotoByViewServiceCallDefinition();
    }
}

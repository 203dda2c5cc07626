using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.Repositories
{
    /// <summary>
    /// Saves recordings as documents of the patient.
    /// </summary>
    public interface IDocumentRepository : IRepository
    {
        /// <summary>
        /// Adds a document with the data to the patient, for a multimedia configuration.
        /// </summary>
        IServiceCaller<IMultimediaDocument> AddDocumentForPatientServiceCaller(HiXObjectReference configId, byte[] data);
    }
}

/*
 * Builds the service caller that uploads recorded bytes as a multimedia document for a given
 * configuration object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Peripherals.Microphone.Repositories
{
    public class DocumentRepository : Repository, IDocumentRepository
    {
        public IServiceCaller<IMultimediaDocument> AddDocumentForPatientServiceCaller(HiXObjectReference configId, byte[] data)
        {
            // Wraps the write definition in an object caller, which maps the result to
            // MultimediaObject exposed as IMultimediaDocument. Nothing is sent until the caller's
            // ExecuteAsync runs.
            return Factory.CreateObjectServiceCaller<IMultimediaDocument, MultimediaObject>(new AddDocumentForPatientServiceCallDefinition(configId, data));
        }
    }
}

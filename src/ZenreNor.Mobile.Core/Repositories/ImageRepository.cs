using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls with regards to <see cref="IImageRepository" />.
    /// </summary>
    internal class ImageRepository : Repository, IImageRepository, IPatientPhotoRepository
    {
        /// <summary>
        /// Gets the images from the core using the given image request parameters.
        /// </summary>
        /// <param name="hiXImageRequests">An object describing the request and contains one or more ImageRequests</param>
        /// <param name="context">The context.</param>
        /// <returns>The definition that executes the service call to retrieve the images.</returns>
        public IServiceCaller<IEnumerable<ImageRequestResult>> GetImageServiceCallDefinition(
            HiXImageRequestCollection hiXImageRequests, IHasContext context)
        {
            // The request collection is handed to the definition as is; one call can carry several
            // image requests.
            var serviceCallDefinition = new ImageServiceCallDefinition(hiXImageRequests);

            // A null context skips the factory and its setup entirely.
            if (context != null)
            {
                return GetFactory(context).CreateServiceCaller(serviceCallDefinition);
            }

            // With no context the call is built directly as an online call, so it always goes to
            // the server and never to any local store the factory might add.
            return new ServiceCaller<IEnumerable<ImageRequestResult>>(new OnlineServiceCall<IEnumerable<ImageRequestResult>>(serviceCallDefinition));
        }

        /// <inheritdoc />
        IServiceCaller<IPatientPhotoModel> IPatientPhotoRepository.GetPatientPhotoByViewServiceCallDefinition()
        {
            var serviceCallDefinition = new GetPatientPhotoByViewServiceCallDefinition();
            // The object caller maps the result to the concrete PatientPhotoModel while callers
            // only see the interface.
            return Factory.CreateObjectServiceCaller<IPatientPhotoModel, PatientPhotoModel>(serviceCallDefinition);
        }
    }
}

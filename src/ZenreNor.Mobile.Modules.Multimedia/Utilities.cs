/*
 * Static helpers that capture photos through action links and fetch multimedia documents, series,
 * thumbnails, DICOM data and ECG measurements from the multimedia repository. The fetch helpers
 * resolve the repository through the default service locator on every call, build a service
 * caller, await ExecuteAsync and return its Result. The list helpers copy the result into an
 * ObservableCollection, so a null result becomes an empty collection. GetDicomImagesForSerie is
 * the exception: it returns the caller without running it. Two data-contract classes wrap a byte
 * array or a string so it can be persisted with an object id.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using MacAllanActionLink = ZenreNor.MacAllan.ActionLink;

namespace ZenreNor.Mobile.Modules.Multimedia
{
    /// <summary>
    /// Data returns byteData. Only byteData carries DataMember, so the data contract serializer
    /// writes it and not ObjectId.
    /// </summary>
    [DataContract]
    internal class PersistedByteArray : ISupportsPersistency
    {
        /// <inheritdoc />
        public object Data => byteData;

        /// <inheritdoc />
        public string ObjectId { get; set; }

        [DataMember]
        public byte[] byteData { get; set; }
    }

    /// <summary>
    /// Same shape as PersistedByteArray, but the payload is the string in Info. ObjectId is
    /// likewise left out of serialization.
    /// </summary>
    [DataContract]
    internal class PersitedStringReference : ISupportsPersistency
    {
        /// <inheritdoc />
        public object Data => Info;

        /// <inheritdoc />
        public string ObjectId { get; set; }

        [DataMember]
        public string Info { get; set; }
    }

    public static class Utilities
    {
        /// <summary>
        /// Resolved again on each access, so every helper uses whatever service the locator holds
        /// at call time.
        /// </summary>
        private static IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// The route is chosen from the action's type code. photoResults, mobileAction and
        /// accession are passed on only on the general photo route.
        /// </summary>
        public static async Task<ObservableCollection<IDraftDocument>> DoCapturePhotoAsync(IMobileAction mobileAction, ICollection<IDraftDocument> photoResults = null, HiXObjectReference accession = null)
        {
            ActionType actiontype;
            // The TryParse result is ignored. An unrecognised code leaves actiontype at
            // default(ActionType), the enum's zero value, and the switch then treats it as that
            // member.
            Enum.TryParse(mobileAction.ActionType.Code, out actiontype);
            switch (actiontype)
            {
                case ActionType.TakePassportPhoto:
                    return await MacAllanActionLink.ExecuteAsync<ObservableCollection<IDraftDocument>>("MultimediaPassportPhoto/ShowTakePassportPhoto");
                default:
                    return await MacAllanActionLink.ExecuteAsync<ObservableCollection<IDraftDocument>>("Multimedia/ShowTakePhoto", photoResults, mobileAction, accession);
            }
        }

        /// <summary>
        /// Every returned document gets Uploaded set to true before it is added to the observable
        /// collection.
        /// </summary>
        public static async Task<ObservableCollection<IMultimediaDocument>> GetDocumentsForPatients(string patientId, EventHandler<bool> checkForCallErrors)
        {
            var docs = (await RepositoryService.GetRepository<IMultimediaRepository>()
                .MultimediaServiceCaller()
                .ExecuteAsync()).Result;

            var multimediaList = new ObservableCollection<IMultimediaDocument>();

            // A null Result counts as empty, so the method returns an empty collection instead of
            // throwing in the loop.
            var list = docs ?? Enumerable.Empty<IMultimediaDocument>();
            foreach (var doc in list)
            {
                doc.Uploaded = true;
                multimediaList.Add(doc);
            }

            return multimediaList;
        }

        /// <summary>
        /// The Result is returned as is and may be null. The same holds for the other
        /// single-document helpers.
        /// </summary>
        public static async Task<IMultimediaDocument> GetMultimediaDocumentFullImage(HiXObjectReference documentId)
        {
            return (await RepositoryService
                .GetRepository<IMultimediaRepository>()
                .GetMultimediaDocumentFullImageServiceCaller(documentId).ExecuteAsync()).Result;
        }

        /// <summary>
        /// Uses the generic metadata call with the definition name "MultimediaAsJpeg".
        /// GetDicomSeries, GetDicomPreferredImages and GetMeasurementsForEcgDocument follow the
        /// same pattern with other names.
        /// </summary>
        public static async Task<IMultimediaDocument> GetAsJpegForDocument(HiXObjectReference documentId)
        {
            return (await RepositoryService
            .GetRepository<IMultimediaRepository>()
            .GetMultimediaDocumentMetaDataServiceCallDefinition(documentId, "MultimediaAsJpeg")
            .ExecuteAsync()).Result;
        }

        public static async Task<IMultimediaDocument> GetPrintCollectionForDocument(HiXObjectReference documentId)
        {
            return (await RepositoryService.GetRepository<IMultimediaRepository>().GetPrintCollectionForDocumentServiceCaller(documentId).ExecuteAsync()).Result;
        }
        public static async Task<ObservableCollection<IGroupedCollection>> GetGroupedCollection(string[] groupByFields)
        {
            var result = (await RepositoryService.GetRepository<IMultimediaRepository>().MultimediaGroupedCollectionServiceCaller(groupByFields).ExecuteAsync()).Result;
            ObservableCollection<IGroupedCollection> collection = new ObservableCollection<IGroupedCollection>();

            // A null Result returns an empty collection, not null.
            if (result != null)
            {
                foreach (var groupedCollection in result)
                {
                    collection.Add(groupedCollection);
                }
            }

            return collection;
        }

        public static async Task<IMultimediaDocument> GetDocumentThumbnailData(HiXObjectReference documentId)
        {
            return (await RepositoryService.GetRepository<IMultimediaRepository>().MultimediaDocumentThumbnailDataServiceCaller(documentId).ExecuteAsync()).Result;
        }

        public static async Task<ObservableCollection<IMultimediaDocument>> GetSeriesForDocument(HiXObjectReference documentId)
        {
            var result = (await RepositoryService.GetRepository<IMultimediaRepository>().GetSeriesForDocumentServiceCaller(documentId).ExecuteAsync()).Result;
            ObservableCollection<IMultimediaDocument> collection = new ObservableCollection<IMultimediaDocument>();

            // As in GetGroupedCollection, a null Result gives an empty collection.
            if (result != null)
            {
                foreach (var multimediaDocument in result)
                {
                    collection.Add(multimediaDocument);
                }
            }

            return collection;
        }

        public static async Task<IMultimediaDocument> GetDicomSeries(HiXObjectReference documentId)
        {
            return (await RepositoryService
                .GetRepository<IMultimediaRepository>()
                .GetMultimediaDocumentMetaDataServiceCallDefinition(documentId, "MultimediaReferencedDocuments")
                .ExecuteAsync()).Result;
        }

        public static async Task<IMultimediaDocument> GetDicomPreferredImages(HiXObjectReference documentId)
        {
            return (await RepositoryService
                .GetRepository<IMultimediaRepository>()
                .GetMultimediaDocumentMetaDataServiceCallDefinition(documentId, "MultimediaPreferredImages")
                .ExecuteAsync()).Result;
        }

        /// <summary>
        /// Parses the digits after the last "V", in either case, in DataTemplate. "FormV3" gives 3.
        /// "Form", "FormV", "FormV3a" and "V3" give 0. A null DataTemplate throws.
        /// </summary>
        public static int TemplateVersion(ExchangeObject dataSource)
        {
            string dataTemplate = dataSource.DataTemplate;
            int version = 0;
            int indexOfV = dataTemplate.LastIndexOf("V", StringComparison.OrdinalIgnoreCase);
            // indexOfV > 0 rejects a V at position 0 as well as a missing V (-1). int.TryParse
            // also accepts a sign, so "FormV-1" returns -1.
            if (indexOfV > 0 && int.TryParse(dataTemplate.Substring(indexOfV + 1), out version))
            {
                return version;
            }

            return 0;
        }

        /// <summary>
        /// Returns the service caller without executing it, leaving execution and paging to the
        /// consumer. Each page holds pageSize documents, 20 by default.
        /// </summary>
        public static IServiceCaller<IEnumerable<IMultimediaDocument>> GetDicomImagesForSerie(IMultimediaDocument serie, int pageSize = 20)
        {
            // An And set holding only one expression, so matching the series UID is the sole
            // condition.
            FilterSet filterSet = new FilterSet(FilterType.And);

            // Dereferences serie.ExtraInfoObject, so a series without extra info throws here.
            filterSet.Filters.Add(new FilterExpression("ExtraInfo.SerieInstanceUID", FilterOperator.Equal, new FilterStringValue(serie.ExtraInfoObject.SerieInstanceUID)));

            // Combines the filter definition name, the same "MultimediaAsJpeg" name that
            // GetAsJpegForDocument uses, the filter set and the page size.
            var definitionParameters = new ServiceCallDefinitionParameters("MultimediaDocumentDicomSerieInstanceUID", "MultimediaAsJpeg", filterSet, pageSize);
            return RepositoryService.GetRepository<IMultimediaRepository>().GetFilteredDocuments(definitionParameters);
        }

        /// <summary>
        /// Fetches the ECG measurements through the metadata call with the definition name
        /// "MultimediaEcgMeasurement".
        /// </summary>
        public static async Task<IMultimediaDocument> GetMeasurementsForEcgDocument(HiXObjectReference documentId)
        {
            return (await RepositoryService.GetRepository<IMultimediaRepository>().GetMultimediaDocumentMetaDataServiceCallDefinition(documentId, "MultimediaEcgMeasurement").ExecuteAsync()).Result;
        }
    }
}

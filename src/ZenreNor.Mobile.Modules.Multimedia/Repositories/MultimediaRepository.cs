/*
 * Gives the multimedia module its server calls. Each method wraps its arguments in a service call
 * definition and asks the factory for a caller typed to the matching model: MultimediaObject for
 * documents, GroupedCollectionObject for groups, or MultimediaResult for results. The explicit
 * interface members return the caller without running it, so the consumer decides when to execute
 * it. The public async members run their call themselves and return the outcome. Two members ask
 * the version checker whether the server offers a given call, so a consumer can test for it before
 * using the matching caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Repositories
{
	public class MultimediaRepository : Repository, IMultimediaRepository
	{
		public MultimediaRepository()
		{
		}

		IServiceCaller<IEnumerable<IMultimediaDocument>> IMultimediaRepository.MultimediaServiceCaller()
		{
			var definition = new GetMultimediaDocumentServiceCallDefinition("");
			return Factory.CreateCollectionServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}

		public async Task<bool> IsMultimediaGroupedCollectionServiceCallerAvailable()
		{
			return await VersionChecker.IsAvailableAsync<GetGroupedCollectionServiceCallDefinition>();
		}

		IServiceCaller<IEnumerable<IGroupedCollection>> IMultimediaRepository.MultimediaGroupedCollectionServiceCaller(string[] groupByFields)
		{
			var definition = new GetGroupedCollectionServiceCallDefinition(groupByFields);
			// The grouping field names go into the definition, and each returned group is wrapped
			// as a GroupedCollectionObject.
			return Factory.CreateCollectionServiceCaller<IGroupedCollection, GroupedCollectionObject>(definition);
		}

		IServiceCaller<IEnumerable<IMultimediaDocument>> IMultimediaRepository.GetSeriesForDocumentServiceCaller(HiXObjectReference documentId)
		{
			var definition = new GetSeriesForDocumentServiceCallDefinition(documentId);
			// Each document in the series comes back wrapped as a MultimediaObject.
			return Factory.CreateCollectionServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}

		IServiceCaller<IMultimediaDocument> IMultimediaRepository.GetMultimediaDocumentMetaDataServiceCallDefinition(HiXObjectReference documentId, string viewName)
		{
			var definition = new GetMultimediaDocumentMetaDataServiceCallDefinition(documentId, viewName);
			// Both the document reference and the view name are passed to the definition, and the
			// single result is wrapped as a MultimediaObject.
			return Factory.CreateObjectServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}

		IServiceCaller<IMultimediaDocument> IMultimediaRepository.GetMultimediaDocumentFullImageServiceCaller(HiXObjectReference documentId)
		{
			var definition = new GetMultimediaDocumentFullStreamServiceCallDefinition(documentId);
			return Factory.CreateObjectServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}

		IServiceCaller<IMultimediaDocument> IMultimediaRepository.MultimediaDocumentThumbnailDataServiceCaller(HiXObjectReference documentId)
		{
			var definition = new GetMultimediaDocumentThumbnailDataServiceCallDefinition(documentId);
			return Factory.CreateObjectServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}

		IServiceCaller<IMultimediaDocument> IMultimediaRepository.GetPrintCollectionForDocumentServiceCaller(HiXObjectReference documentId)
		{
			var definition = new GetPrintCollectionForDocumentServiceCallDefinition(documentId);
			return Factory.CreateObjectServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}

		public async Task<bool> UploadMultimediaDocumentAsync(IMultimediaDocument multimediaDocument)
		{
			// A missing or empty name is replaced before upload by the application title plus the
			// local time as day-month-year and 24-hour hours and minutes. This changes the passed
			// document itself.
			if (string.IsNullOrEmpty(multimediaDocument.DocumentName))
			{
				multimediaDocument.DocumentName = ApplicationInfo.ApplicationTitle + " " + DateTime.Now.ToString("dd-MM-yyyy HH:mm");
			}

			var definition = new AddImageServiceCallDefinition(multimediaDocument);
			// The definition is cast to a bool-typed definition, so the factory builds a caller
			// whose bool result is returned as it is.
			return (bool) await Factory.CreateServiceCaller<bool>((IServiceCallDefinition<bool>)definition).ExecuteAsync();
		}

		public IServiceCaller<IEnumerable<IGroupedCollection>> GroupedCollectionForOrderOrFunctionServiceCaller(HiXObjectReference accession)
		{
			var definition = new GetMultimediaDocumentsForOrdersOrFunctionServiceCallDefinition(accession);
			// The accession reference selects the documents, and they come back as grouped
			// collections, not as a flat list.
			return Factory.CreateCollectionServiceCaller<IGroupedCollection, GroupedCollectionObject>(definition);
		}

		public async Task<bool> GetMultimediaResultForOrderOrFunctionIsAvailableAsync()
		{
			return await VersionChecker.IsAvailableAsync<GetMultimediaResultForOrderOrFunctionServiceCallDefinition>();
		}

		public async Task<IMultimediaResult> GetMultimediaResultForOrderOrFunctionAsync(HiXObjectReference accession)
		{
			var definition = new GetMultimediaResultForOrderOrFunctionServiceCallDefinition(accession);
			// The returned wrapper is unwrapped, so the consumer receives only its Result.
			var result = await Factory.CreateObjectServiceCaller<IMultimediaResult, MultimediaResult>(definition).ExecuteAsync();
			return result.Result;
		}

		IServiceCaller<IEnumerable<IMultimediaDocument>> IMultimediaRepository.GetFilteredDocuments(IServiceCallDefinitionParameters parameters)
		{
			var definition = new GetFilteredDocumentsServiceCallDefinition(parameters);
			// The parameters go to the definition unchanged, and the filtered documents come back
			// as MultimediaObject instances.
			return Factory.CreateCollectionServiceCaller<IMultimediaDocument, MultimediaObject>(definition);
		}
	}
}

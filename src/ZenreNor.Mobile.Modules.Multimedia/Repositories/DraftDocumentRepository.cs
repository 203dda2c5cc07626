/*
 * Uploads photo results as draft documents and reads them back. It also converts a set of drafts
 * into one multimedia document with a category, body part, laterality and name, and removes
 * drafts. Each operation builds a service call definition and runs it through a caller from
 * Factory. The availability checks ask VersionChecker whether the matching definition is
 * supported, so callers can test support before using drafts or uploading for an order or
 * function.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Repositories
{
    [ClassId("MULTIMED_MULTDRFT")]
    public class DraftDocumentRepository : Repository, IDraftDocumentRepository
    {
        public async Task<IDraftDocument> UploadDraftDocumentAsync(HiXObjectReference config, PhotoResult draftDocument)
        {
            // Returns the Result of the executed object caller, mapped to DraftDocument.
            return (await Factory.CreateObjectServiceCaller<IDraftDocument, DraftDocument>(new AddDraftDocumentServiceCallDefinition(config, draftDocument)).ExecuteAsync()).Result;
        }

        /// <summary>
        /// Makes the same call as AddDraftDocumentForOrderOrFunctionAsync. The definition takes
        /// accession before the photo, while this method takes accession last.
        /// </summary>
        public async Task<IDraftDocument> UploadDraftDocumentForOrderOrFunctionAsync(HiXObjectReference config, PhotoResult draftDocument, HiXObjectReference accession)
        {
            return (await Factory.CreateObjectServiceCaller<IDraftDocument, DraftDocument>(new AddDraftDocumentForOrderOrFunctionServiceCallDefinition(config, accession,draftDocument)).ExecuteAsync()).Result;
        }

        /// <summary>
        /// Returns false when the service call fails (the service caller logs its error), so callers can
        /// count the drafts as not saved.
        /// </summary>
        public async Task<bool> FinalizeDraftDocumentsAsync(HiXCollectionReference draftDocuments, HiXObjectReference category, HiXObjectReference bodyPart, HiXObjectReference laterality, string documentName)
        {
            // A null or empty name is replaced by the application title plus the local time in
            // dd-MM-yyyy HH:mm form, using the 24-hour clock.
            if(string.IsNullOrEmpty(documentName))
            {
                documentName = $"{ApplicationInfo.ApplicationTitle} {DateTime.Now:dd-MM-yyyy HH:mm}";
            }

            try
            {
                var serviceCaller = Factory.CreateServiceCaller(new ConvertDraftDocumentToMultimediaDocumentServiceCallDefinition(draftDocuments, category, bodyPart, laterality, documentName));
                await serviceCaller.ExecuteAsync();
                // Success means the caller recorded no error, so a failed call that does not throw
                // is still reported as false.
                return serviceCaller.LastKnownError == null;
            }
            catch (Exception ex)
            {
                // Exceptions from creating or running the caller are written to debug output and
                // turned into false rather than rethrown.
                System.Diagnostics.Debug.WriteLine(ex);
                return false;
            }
        }

        public async Task<IDraftDocument> GetDraftDocumentAsync(HiXObjectReference draftDocument)
        {
            return (await Factory.CreateObjectServiceCaller<IDraftDocument, DraftDocument>(new GetDraftDocumentServiceCallDefinition(draftDocument)).ExecuteAsync()).Result;
        }

        public async Task<bool> DraftLogicIsAvailableAsync()
        {
            // Draft support as a whole is judged by whether the add-draft definition is available.
            return await VersionChecker.IsAvailableAsync<AddDraftDocumentServiceCallDefinition>();
        }

        /// <summary>
        /// As an async void method it cannot be awaited, and its exceptions do not reach the
        /// caller. When the remove definition is unavailable, it does nothing.
        /// </summary>
        public async void RemoveDraftDocumentsAsync(HiXCollectionReference draftDocumentIds)
        {
            var removeDraftDocumentServiceCallDefinition = new RemoveDraftDocumentServiceCallDefinition(draftDocumentIds);
            if(await VersionChecker.IsAvailableAsync<RemoveDraftDocumentServiceCallDefinition>())
            {
                await Factory.CreateServiceCaller(removeDraftDocumentServiceCallDefinition).ExecuteAsync();
            }
        }

        public async Task<bool> AddDraftForOrderOrFunctionIsAvailableAsync()
        {
            return await VersionChecker.IsAvailableAsync<AddDraftDocumentForOrderOrFunctionServiceCallDefinition>();
        }

        /// <summary>
        /// Upload draft namens een order of ander functie
        /// </summary>
        public async Task<IDraftDocument> AddDraftDocumentForOrderOrFunctionAsync(HiXObjectReference config, HiXObjectReference accession, PhotoResult draftDocument)
        {
            return (await Factory.CreateObjectServiceCaller<IDraftDocument, DraftDocument>(new AddDraftDocumentForOrderOrFunctionServiceCallDefinition(config, accession,draftDocument)).ExecuteAsync()).Result;
        }
    }
}

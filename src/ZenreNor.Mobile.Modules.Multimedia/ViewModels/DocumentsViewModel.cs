/*
 * Lists a patient's multimedia documents in groups and sends user actions to action-link routes.
 * The view model is its own single data provider: it builds a paged service caller, scoped to an
 * accession reference when one is set or otherwise covering all documents with the "Ouderdomdatum"
 * argument, and hands it to the collection base class. Selecting an item picks a viewer route from
 * the document's type flags, and "load more" forwards the tapped grouped collection together with
 * the patient.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    internal class DocumentsViewModel : CollectionViewModel<IMultimediaDocument>, ISupportsDataProvider
    {
        public IPatientInfo Patient { get; set; }
        public HiXObjectReference Accession { get; set; }
        public Command ItemSelectedCommand { get; }
        public Command LoadMoreCommand { get; }

        public DocumentsViewModel(IPatientInfo patient, HiXObjectReference accession)
        {
            // The command parameter arrives untyped from the binding, and each handler does
            // nothing when it gets a value of the wrong type.
            ItemSelectedCommand = new AsyncCommand(async (obj) => await ItemSelectedCommandExecuteAsync(obj));
            LoadMoreCommand = new AsyncCommand(async (obj) => await LoadMoreCommandExecuteAsync(obj));

            Patient = patient;
            Accession = accession;
        }

        private async Task LoadMoreCommandExecuteAsync(object obj)
        {
            // Only grouped collections are forwarded; any other parameter, including null, is
            // ignored.
            if (obj is IGroupedCollection)
                await ActionLink.ExecuteAsync("Multimedia/GetShowMoreDocuments", (IGroupedCollection)obj, Patient);
        }

        private async Task ItemSelectedCommandExecuteAsync(object obj)
        {
            if (obj is IMultimediaDocument)
            {
                var document = (IMultimediaDocument)obj;

                // The checks run in order and the first matching flag wins, so a document flagged
                // both ECG and PDF opens as an ECG. PDF, TIFF and Office documents all use the
                // same PDF route.
                if (document.IsEcg)
                    await ActionLink.ExecuteAsync("Multimedia/ShowEcg", document, Patient);
                else if (document.IsPdf || document.IsTiff)
                    await ActionLink.ExecuteAsync("Multimedia/GetDocumentPdf", document, Patient);
                else if (document.IsDicom)
                    await ActionLink.ExecuteAsync("Multimedia/GetDocumentDicom", document, Patient);
                else if (document.IsOfficeDocument)
                    await ActionLink.ExecuteAsync("Multimedia/GetDocumentPdf", document, Patient);
                else
                {
                    // Other documents look up their series by object id. The third argument is
                    // true only when more than one series exists: a count of 2 gives true, while a
                    // count of 1 or a null result gives false.
                    var series = await Utilities.GetSeriesForDocument(document.ObjectId);
                    await ActionLink.ExecuteAsync("Multimedia/GetDocument", document, Patient, series?.Count > 1);
                }
            }
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // As the only provider yielded, this instance's RetrieveDataProviderAsync supplies all
            // of the list's data.
            yield return this;
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            IServiceCaller serviceCaller;

            // Task.FromResult wraps a caller that is built synchronously, so the await completes
            // at once.
            if (Accession != null)
            {
                serviceCaller = await System.Threading.Tasks.Task.FromResult<IServiceCaller>(RepositoryService
                    .GetRepository<IMultimediaRepository>()
                    .GroupedCollectionForOrderOrFunctionServiceCaller(Accession)
                    .AsPager());
            }
            else
            {
                serviceCaller = await System.Threading.Tasks.Task.FromResult<IServiceCaller>(RepositoryService
                    .GetRepository<IMultimediaRepository>()
                    .MultimediaGroupedCollectionServiceCaller("Ouderdomdatum")
                    .AsPager());
            }

            // The calling context is applied to the caller before the provider is created from it
            // and its status.
            SetCallingContext(serviceCaller);
            return DataProvider.CreateWithServiceCallerStatus(serviceCaller);
        }
    }
}

/*
 * Loads one document's detail for the reference given at construction, using the DocumentDetail
 * view under the application's view folder. The result is stored as CurrentObject. The document's
 * addressees are then grouped by send option into AddresseeList for binding.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Document.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Repositories;
using ZenreNor.Mobile.Modules.Document.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Document.ViewModels
{
    /// <summary>
    /// ViewModel for the document detail page.
    /// </summary>
    internal class DocumentDetailViewModel : ObjectViewModel<IDocumentObject>
    {
        private List<AddresseeGroup> _addresseeList;

        /// <summary>
        /// This is kept only so that InitializeDataAsync can request the document after
        /// construction.
        /// </summary>
        private HiXObjectReference _documentId;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentDetailViewModel"/> class.
        /// </summary>
        /// <param name="documentId">Document id.</param>
        public DocumentDetailViewModel(HiXObjectReference documentId)
        {
            _documentId = documentId;
        }

        /// <summary>
        /// List of case the document is addressed to.
        /// </summary>
        public List<AddresseeGroup> AddresseeList
        {
            get => _addresseeList;
            set
            {
                // List<T> compares by reference here, so a new list instance always raises
                // PropertyChanged, even when its contents are the same.
                if (!Equals(_addresseeList, value))
                {
                    _addresseeList = value;
                    RaisePropertyChanged(nameof(AddresseeList));
                }
            }
        }

        /// <inheritdoc/>
        protected override async Task InitializeDataAsync()
        {
            // The Result is assigned whether or not the call executed, so CurrentObject may be
            // null after this line.
            CurrentObject = (await RepositoryService.GetRepository<IDocumentRepository>()
                    .GetDocumentDetailServiceCaller(_documentId, $"{ApplicationInfo.ApplicationViewFolder}DocumentDetail")
                    .ExecuteAsync())
                .Result;

            // AddresseeList is left unchanged when there is no document or when the document has
            // no addressees.
            if (CurrentObject != null && CurrentObject.Addressees.Any())
            {
                // The full original-addressee label is used because the short flag defaults to
                // false. Send options with no addressees are skipped, so the list can hold zero to
                // three groups.
                AddresseeList = DocumentUtilities.GroupAddresseeCollection(CurrentObject.Addressees);
            }
        }
    }
}

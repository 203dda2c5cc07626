using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Document.Models;
using ZenreNor.Mobile.Modules.Document.Publics;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Repositories;
using ZenreNor.Mobile.Modules.Document.Repositories;
using ZenreNor.Mobile.Modules.Document.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Document.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Document.ViewModels
{
    /// <summary>
    /// The content of a document.
    /// </summary>
    public class DocumentContentViewModel : ObjectViewModel<IDocumentObject>
    {
        /// <summary>
        /// The padding on each of the left and right side of a Document.
        /// </summary>
        public const double LeftAndRightPadding = 20;

        private string _htmlText = string.Empty;
        private List<AddresseeGroup> _addresseeList;
        private string _originalAddressees;
        private string _ccAddressees;
        private string _bccAddressees;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentContentViewModel"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public DocumentContentViewModel(IDocumentObject document)
        {
            CurrentObject = document;
            GetDocumentDetailCommand = new AsyncCommand(obj => GetDocumentDetailCommandAsync());
        }

        /// <summary>
        /// Gets the get document detail command.
        /// </summary>
        public Command GetDocumentDetailCommand { get; protected set; }

        /// <summary>
        /// Gets the html text.
        /// </summary>
        public string HtmlText
        {
            get => _htmlText;
            set
            {
                _htmlText = value;
                RaisePropertyChanged(nameof(HtmlText));
            }
        }

        /// <summary>
        /// Gets the original addressees.
        /// </summary>
        public string OriginalAddressees
        {
            get => _originalAddressees;
            set
            {
                if (!Equals(_originalAddressees, value))
                {
                    _originalAddressees = value;
                    RaisePropertyChanged(nameof(OriginalAddressees));
                }
            }
        }

        /// <summary>
        /// Gets the cc addressees.
        /// </summary>
        public string CcAddressees
        {
            get => _ccAddressees;
            set
            {
                if (!Equals(_ccAddressees, value))
                {
                    _ccAddressees = value;
                    RaisePropertyChanged(nameof(CcAddressees));
                }
            }
        }

        /// <summary>
        /// Gets the bcc addressees.
        /// </summary>
        public string BccAddressees
        {
            get => _bccAddressees;
            set
            {
                if (!Equals(_bccAddressees, value))
                {
                    _bccAddressees = value;
                    RaisePropertyChanged(nameof(BccAddressees));
                }
            }
        }

        /// <summary>
        /// Called by the base class associated with the viewmodel to execute the GetDocumentDetailCommand.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing this process.</returns>
        public Task GetDocumentDetailCommandAsync()
        {
            return ActionLink.ExecuteAsync(@"Document/DocumentDetail", CurrentObject.ObjectId);
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The HTML is rendered for the screen width minus the padding on both sides. For
            // example, a 400 wide screen gives 400 - 2 * 20 = 360 as the maximum image width.
            var result = await RepositoryService.GetRepository<IDocumentRepository>()
                .GetDocumentAsHtmlServiceCaller(CurrentObject.ObjectId, ScreenInfo.MaxWidth - (2 * LeftAndRightPadding))
                .ExecuteAsync();

            // Addressees are loaded only after the HTML arrives. A failed or empty call leaves
            // HtmlText empty and the addressee strings null.
            if (result.Result != null && result.DidExecute)
            {
                ConfigureHtml(result.Result);
                await GetDocumentAddresseesAsync();
            }
        }

        /// <summary>
        /// Configures the HTML.
        /// </summary>
        /// <param name="originalhtml">The original HTML.</param>
        private void ConfigureHtml(string originalhtml)
        {
            // Configure HTML when it is not null or empty
            if (!string.IsNullOrWhiteSpace(originalhtml))
            {
                // Configure viewport of HTML
                var htmlWithViewport = ConfigureViewport(originalhtml);

                // Apply default styles
                HtmlText = ApplyDefaultStyles(htmlWithViewport);
            }
        }

        /// <summary>
        /// Gets the document addressees.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
        private async Task GetDocumentAddresseesAsync()
        {
            var document = await RepositoryService.GetRepository<IDocumentRepository>()
                        .GetDocumentDetailServiceCaller(
                            CurrentObject.ObjectId,
                            $"{ApplicationInfo.ApplicationViewFolder}DocumentAddressees").ExecuteAsync();

            if (document.Result != null && document.DidExecute)
            {
                _addresseeList = DocumentUtilities.GroupAddresseeCollection(document.Result.Addressees, true);
                // The codes "O", "C" and "B" must match the send option codes used in
                // DocumentUtilities.GroupAddresseeCollection. A missing group leaves its property
                // null.
                OriginalAddressees =
                    _addresseeList.Where(x => x.Code.Equals("O")).FirstOrDefault()?.GetAddresseesString();
                CcAddressees = _addresseeList.Where(x => x.Code.Equals("C")).FirstOrDefault()?.GetAddresseesString();
                BccAddressees = _addresseeList.Where(x => x.Code.Equals("B")).FirstOrDefault()?.GetAddresseesString();
            }
        }

        /// <summary>
        /// Configures the viewport for a HTML.
        /// </summary>
        /// <param name="html">The HTML.</param>
        /// <returns>A modified HTML string.</returns>
        private string ConfigureViewport(string html)
        {
            // A Regex built without a count replaces every "<meta" tag, not just the first, with
            // the viewport prefix. The rest of each original tag's attributes stays after the
            // inserted text.
            var originalRegex = new Regex(Regex.Escape(@"<meta"));
            return originalRegex.Replace(
                html,
                @"<meta name=""viewport"" content=""width=device-width," +
                "initial-scale=1," + "maximum-scale=1\"");
        }

        /// <summary>
        /// Applies the default styles to html.
        /// </summary>
        /// <param name="html">The HTML.</param>
        /// <returns>A modified HTML string.</returns>
        private string ApplyDefaultStyles(string html)
        {
            // The match is exact, including the space and quoting. A style tag written any other
            // way is left untouched, and no default styles are added.
            var originalRegex = new Regex(Regex.Escape("<style type=\"text/css\">"));

            // Only the first style tag is replaced, because the count argument is 1. The default
            // rules come before the document's own CSS, so the document's rules win unless the
            // defaults use !important.
            return originalRegex.Replace(
                html,
                @"<style type =""text/css"">body{" + $"padding:0px {LeftAndRightPadding}px" + "}" +
                "table{table-layout:fixed; width:100%;}tr,td{width:auto !important;}" +
                "span{overflow-wrap: break-word; word-break:break-word;}div{max-width:100%;}" +
                "p{margin:auto !important;}img{max-width:100%; height:auto; z-index:-1;}",
                1);
        }
    }
}

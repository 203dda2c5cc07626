using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Document.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Models;

namespace ZenreNor.Mobile.Modules.Document.Utilities
{
    /// <summary>
    /// Utilities class for document module.
    /// </summary>
    public static class DocumentUtilities
    {
        private static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Groups document addressee objects by their sendoption
        /// </summary>
        /// <param name="documentAddressees">The document addressees</param>
        /// <param name="shortOriginalAddresseeLabel">When true, only takes Short label for original addressee</param>
        /// <returns>A Dictionary with different send option and list of its document addressees that belongs to that sendoption </returns>
        internal static List<AddresseeGroup> GroupAddresseeCollection(
            IEnumerable<IDocumentAddresseeObject> documentAddressees,
            bool shortOriginalAddresseeLabel = false)
        {
            // The label is the dictionary key, so the label strings must differ from each other.
            // Two equal labels would make the initializer throw on a duplicate key.
            var originalAddresseeLabel = shortOriginalAddresseeLabel
                ? ResourceService.GetResource(@"Document", "OriginalAddressee_Label_Short")
                : ResourceService.GetResource(@"Document", "OriginalAddressee_Label");

            var sendOptions = new Dictionary<string, string>
            {
                { originalAddresseeLabel, "O" },
                { ResourceService.GetResource(@"Document", "CCAddressee_Label"), "C" },
                { ResourceService.GetResource(@"Document", "BCCAddressee_Label"), "B" }
            };

            var addressees = new List<AddresseeGroup>();

            // The groups come out in the order O, C, B from the initializer, because the shown
            // code only adds entries and never removes them.
            foreach (var entry in sendOptions)
            {
                var documentAddresseeCollection = documentAddressees
                    .Where(a => a.SendOption == entry.Value).ToList();

                // Send options that have no addressees produce no group. Callers must therefore
                // handle a group that is absent.
                if (documentAddresseeCollection?.Count <= 0)
                {
                    continue;
                }

                var group = new AddresseeGroup(entry.Key, entry.Value);
                documentAddresseeCollection.ForEach(g => group.Add(g));
                addressees.Add(group);
            }

            return addressees;
        }
    }
}

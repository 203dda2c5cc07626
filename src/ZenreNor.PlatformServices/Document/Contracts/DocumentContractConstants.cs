/*
 * Collects the string constants that the document service contracts and their callers share: class
 * ids for HiXClassId attributes, field names, command identifiers, data template names and send
 * option codes. The nested classes group these names by the class they belong to. Document,
 * DocumentAddressee, DocumentCategory, OrderStatus and OrderStatusCategory each hold a ClassId.
 * Because every value is const, it is copied into the compiled code of each assembly that uses it,
 * so changing a value means rebuilding those callers too.
 */
namespace ZenreNor.PlatformServices.Document.Contracts
{
    public static class DocumentContractConstants
    {
        /// <summary>
        /// These five constants sit outside the nested classes. Two of them hold the same strings
        /// as Document.Fields.RoutingDate and Document.Fields.AcceptanceDate, so either constant
        /// yields the identical field name.
        /// </summary>
        public const string STATE_ID_DOC_STATUS_Geaccordeerd = "DTACR";
        public const string VELD_WI_DOCUMENT_RouteerDatum = "RouteerDatum";
        public const string VELD_WI_DOCUMENT___DOCSTATUS = "__DOCSTATUS";
        public const string VELD_WI_DOCUMENT_AccordeerDatum = "AccordeerDatum";
        public const string STATE_ID_DOC_STATUS_Gerouteerd = "DTGRO";

        /// <summary>
        /// Command identifiers are dotted strings under the commands.document prefix.
        /// ForwardDocumentToPhysician shares its name with the IDocumentService operation of the
        /// same name.
        /// </summary>
        public static class Commands
        {
            public const string GetPdf = "commands.document.showpdflink";
            public const string Request = "commands.document.request";
            public const string ForwardDocumentToPhysician = "commands.document.forwarddocumenttophysician";
        }

        public static class Document
        {
            /// <summary>
            /// This is the class id named by the HiXClassId attributes on each IDocumentService
            /// operation that takes or returns a document.
            /// </summary>
            public const string ClassId = "WI_DOCUMENT";

            /// <summary>
            /// The exact spelling, casing and leading double underscores are part of each value.
            /// For example, DocumentCategory, SpecialismCode, FileType and BlobId map to strings
            /// starting with two underscores, while their C# names do not.
            /// </summary>
            public static class Fields
            {
                public const string DocumentNumber = "Documentnummer";
                public const string DocumentCategory = "__DocumentCategorie";
                public const string DocumentSubcategoryCode = "SubcategorieCode";
                public const string SpecialismCode = "__SpecialismeCode";
                public const string Registered = "Geregistreerd";
                public const string IsArchived = "IsGearchiveerd";
                public const string IsPublished = "IsGePubliceerd";
                public const string Removed = "Uitgenomen";
                public const string RoutingAfterAcceptance = "RouterenNaAccorderen";
                public const string PlainText = "PLATTETEXT";
                public const string CreationDateTime = "AanmaakDatumtijd";
                public const string RoutingDate = "RouteerDatum";
                public const string AcceptanceDate = "AccordeerDatum";
                public const string Created = "Aangemaakt";
                public const string DocumentStatus = "DocumentStatus";
                public const string Addressees = "Geadresseerden";
                public const string FileType = "__BestandsType";
                public const string ExempleBlob = "VoorbeeldBlob";
                public const string BlobId = "__BLOBID";
            }

            /// <summary>
            /// Default carries no version suffix, unlike the V2 and V3 variants, and the addressees
            /// send option template is a separate name again.
            /// </summary>
            public static class DataTemplates
            {
                public const string Default = "DocumentTemplate";
                public const string DocumentTemplate_V2 = "DocumentTemplate_V2";
                public const string DocumentTemplate_V3 = "DocumentTemplate_V3";
                public const string DocumentTemplateAddresseesSendOption = "DocumentTemplateAddresseesSendOption";
            }
        }

        public static class DocumentAddressee
        {
            public const string ClassId = "WI_ARTSDOC";

            public static class Fields
            {
                public const string SendOption = "__VerzendOptie";
            }

            /// <summary>
            /// Single-letter codes for an addressee's SendOption field. The three codes are
            /// distinct, so each stored letter identifies exactly one option.
            /// </summary>
            public static class SendOptions
            {
                public const string Original = "O";
                public const string CC = "C";
                public const string BCC = "B";
            }
        }

        public static class DocumentCategory
        {
            public const string ClassId = "WI_DOCCAT";

            public static class Fields
            {
                public const string Expired = "Vervallen";
            }

            public static class DataTemplates
            {
                public const string Default = "DocumentCategoryTemplate";
            }
        }

        public static class OrderStatus
        {
            /// <summary>
            /// IDocumentConfigurationService declares this class id for document statuses, so those
            /// statuses are objects of this order status class rather than of a document-specific
            /// class.
            /// </summary>
            public const string ClassId = "ORDERCOM_ORDSTAT";

            /// <summary>
            /// Expired has the same value here as in DocumentCategory.Fields.
            /// </summary>
            public static class Fields
            {
                public const string StatusCode = "StatusCode";
                public const string Description = "Omschrijving";
                public const string Expired = "Vervallen";
                public const string Cancellation = "Annulering";
                public const string EndStatus = "Eindstatus";
                public const string Execution = "Uitvoering";
                public const string ToAccept = "TeAccepteren";
                public const string IsIntern = "Intern";
                public const string UntilTransitionToNextStatus = "PasBijOvergangNaarVolgendeStatus";
            }

            public static class DataTemplates
            {
                public const string Default = "OrderStatusTemplate";
            }
        }

        public static class OrderStatusCategory
        {
            /// <summary>
            /// This class holds only a class id, with no fields or templates of its own.
            /// </summary>
            public const string ClassId = "ORDERCOM_STATCAT";
        }
    }
}

/*
 * Holds the string identifiers of the multimedia contracts as compile-time constants, grouped per
 * contract under nested static classes. Every top-level group except MultimediaAnnotation declares
 * a ClassId, and most add nested classes for data template, field, view and command names. There
 * is no state and no behaviour; a caller names a value by its path, so
 * MultiMediaContractConstants.MultiMediaDocument.Fields.Id yields "DocumentID". Every member is a
 * public const, so the C# compiler copies each value into every assembly that references it, and a
 * changed value only reaches those callers once they are rebuilt. Field names are scoped by their
 * enclosing class, so one constant name can carry different values in different groups.
 */
namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    /// <summary>
    ///     Constanten voor de ZenreNor.PlatformServices.MultiMedia.Contracts assembly.
    /// </summary>
    public static class MultiMediaContractConstants
    {
        /// <summary>
        /// Its Views and Fields both declare AsJpeg, with the values "PrintDocumentAsJpeg" and
        /// "AsJpeg". MultiMediaDocument.Views.AsJpeg is a third value, "MultimediaAsJpeg", so the
        /// enclosing class must always be named when one of them is used.
        /// </summary>
        public static class MultimediaPrint
        {
            public const string ClassId = "MULTIMED_MMPRINT";

            /// <summary>
            /// Views is declared without static, unlike its siblings. Const members are static by
            /// language rule, so Views.AsJpeg is read through the type name here exactly as in the
            /// static classes.
            /// </summary>
            public class Views
            {
                public const string AsJpeg = "PrintDocumentAsJpeg";
                public const string PrintCollection = "MultimediaPrintDocument";
            }

            public static class Fields
            {
                /// <summary>
                /// The constant named ImageCollection holds "PrintCollection". That string is also
                /// the name, but not the value, of Views.PrintCollection
                /// ("MultimediaPrintDocument"), so a search by name and a search by value lead to
                /// different lines.
                /// </summary>
                public const string ImageCollection = "PrintCollection";
                public const string AsJpeg = "AsJpeg";
            }
        }

        public static class ExtraInfo
        {
            public const string ClassId = "MULTIMED_MMEXTINFO";

            public static class DataTemplates
            {
                public const string MobileExtraInfo = "MobileMultimediaExtraInfo";
            }

            public static class Fields
            {
                public const string ImageCount = "ImageCount";
                /// <summary>
                /// The value "Modalitycode" has a lower-case c, unlike the constant name
                /// ModalityCode. Code that goes through the constant gets the value exactly as
                /// written here.
                /// </summary>
                public const string ModalityCode = "Modalitycode";
                public const string ModalityImage = "ModalityImage";
                public const string IsKeyImage = "IsKeyImage";
                public const string StudyDescription = "StudyDescription";
                public const string SerieDesciption = "SerieDesciption";
                public const string StudyInstanceUID = "StudyInstanceUID";
                public const string SerieInstanceUID = "SerieInstanceUID";
                public const string ImagesInSerie = "ImagesInSerie";
            }

            public static class Views
            {
                public const string ExtraInfoMetaData = "MultimediaExtraInfoMetaData";
            }
        }

        public static class GroupedCollection
        {
            public const string ClassId = "MULTIMED_GROUPEDCOLL";

            public static class Commands
            {
                /// <summary>
                /// Command values are dotted lower-case strings. MultiMediaDocument.Commands and
                /// MultimediaRequestStudy.Commands follow the same "commands." prefix.
                /// </summary>
                public const string RequestGroupedCollection = "commands.requestgroupedcollection";
            }

            public static class DataTemplates
            {
                /// <summary>
                /// Each template version is its own constant with its own value: the base name plus
                /// a suffix from "_V2" to "_V5", so GroupedCollectionMetaData_V3 is
                /// "MultimediaGroupedCollectionMetaData_V3". A new version needs a new constant.
                /// Removing an old one breaks compilation of any source that still names it.
                /// </summary>
                public const string GroupedCollectionMetaData = "MultimediaGroupedCollectionMetaData";
                public const string GroupedCollectionMetaData_V2 = "MultimediaGroupedCollectionMetaData_V2";
                public const string GroupedCollectionMetaData_V3 = "MultimediaGroupedCollectionMetaData_V3";
                public const string GroupedCollectionMetaData_V4 = "MultimediaGroupedCollectionMetaData_V4";
                public const string GroupedCollectionMetaData_V5 = "MultimediaGroupedCollectionMetaData_V5";
                public const string MobileGroupedCollectionMetaData = "MobileMultimediaGroupedCollectionMetaData";
            }

            public static class Fields
            {
                public const string MultimediaDocument = "MultimediaDocument";
                public const string MultimediaGroupedDocuments = "MultimediaGroupedDocuments";
                public const string MoreDocumentsAmount = "MoreDocumentsAmount";
                public const string RemainingDocuments = "RemainingDocuments";
            }
        }

        public static class MultiMediaConfiguratie
        {
            public const string ClassId = "MULTIMED_MULCONF";

            public static class DataTemplates
            {
                /// <summary>
                /// Here the constant names have no underscore (DefaultV2), while their values do
                /// ("MultiMediaConfigurationTemplate_V2"). MultiMediaDocument spells the same
                /// pattern as Default_V2.
                /// </summary>
                public const string Default = "MultiMediaConfigurationTemplate";
                public const string DefaultV2 = "MultiMediaConfigurationTemplate_V2";
                public const string DefaultV3 = "MultiMediaConfigurationTemplate_V3";
                public const string DefaultV4 = "MultiMediaConfigurationTemplate_V4";
            }

            public static class Fields
            {
                /// <summary>
                /// "ConfigID" is also the value of MultiMediaDocument.Fields.ConfigId, so the two
                /// constants are interchangeable at run time. Editing one value leaves the other
                /// unchanged.
                /// </summary>
                public const string ID = "ConfigID";
                public const string MediaGroup = "MediaGroupObject";
                public const string MediaGroupId = "MediaGroupID";
                public const string MaxFileSizeInBytes = "MaxBestandSizeBytes";
                public const string Name = "Confignaam";
                public const string Category = "Categorie";
                /// <summary>
                /// "CategorieID" is shared with MultiMediaDocument.Fields.CategoryID and
                /// MultimediaCategory.Fields.Id.
                /// </summary>
                public const string CategoryId = "CategorieID";
                public const string SubCategory = "SubCategorie";
                public const string SubCategoryId = "SubCategorieID";
                public const string Obsolete = "Vervallen";
            }
        }

        public static class MultiMediaDocument
        {
            /// <summary>
            /// This is the largest group. Its Fields and Views repeat several constant names with
            /// different values, so the nested class (Fields or Views) decides which string a
            /// caller gets.
            /// </summary>
            public const string ClassId = "MULTIMED_MULTMDOC";

            public static class Commands
            {
                public const string RequestDocument = "commands.requestdocument";
                /// <summary>
                /// Unlike the other command values, this one does not start with
                /// "commands.request". It uses "commands.invoice." instead.
                /// </summary>
                public const string RequestInvoiceDocument = "commands.invoice.showdocument";
            }

            public static class DataTemplates
            {
                public const string Default = "MultiMediaDocument";
                public const string Default_V2 = "MultiMediaDocument_V2";
                public const string Default_V3 = "MultiMediaDocument_V3";
                public const string Default_V4 = "MultiMediaDocument_V4";
                public const string Default_V5 = "MultiMediaDocument_V5";
                /// <summary>
                /// Two metadata families sit side by side. MetaData, MetaDataT_V2 and MetaDataT_V3
                /// start with "MultiMediaDocumentMetaDataTemplate", while MetaData_V2 to
                /// MetaData_V5 start with "MultimediaDocumentMetaData". MetaDataT_V2 and
                /// MetaData_V2 therefore name different strings, which also differ in the case of
                /// "Media".
                /// </summary>
                public const string MetaData = "MultiMediaDocumentMetaDataTemplate";
                public const string MetaDataT_V2 = "MultiMediaDocumentMetaDataTemplate_V2";
                public const string MetaDataT_V3 = "MultiMediaDocumentMetaDataTemplate_V3";
                public const string MetaData_V2 = "MultimediaDocumentMetaData_V2";
                public const string MetaData_V3 = "MultimediaDocumentMetaData_V3";
                public const string MetaData_V4 = "MultimediaDocumentMetaData_V4";
                public const string MetaData_V5 = "MultimediaDocumentMetaData_V5";
                public const string MobileMetaData = "MobileMultimediaDocumentMetaData";
                /// <summary>
                /// These values are distinct from MultimediaPrint.Views.PrintCollection
                /// ("MultimediaPrintDocument") even though the constant names match.
                /// </summary>
                public const string PrintCollection = "MultiMediaDocumentPrintCollection";
                public const string PrintCollection_V2 = "MultiMediaDocumentPrintCollection_v2";
                public const string DicomSerieInstanceUID = "MultimediaDocumentDicomSerieInstanceUID";
            }

            public static class Fields
            {
                public const string Id = "DocumentID";
                public const string AlsAfbeelding = "AlsAfbeelding";
                public const string FileName = "Bestandnaam";
                public const string FileExt = "FileExt";
                public const string PatientNumber = "Patientnummer";
                public const string MimeType = "MimeType";
                public const string IsDicom = "IsDicom";
                public const string IsDerativeOfDicom = "IsAfgeleideVanDicom";
                public const string IsImage = "IsAfbeelding";
                public const string CreationDate = "Invoerdatum";
                public const string DocumentType = "DocumentType";
                /// <summary>
                /// Configuration holds "ConfigObject" and ConfigId holds "ConfigID". Category
                /// ("CategorieObject") and CategoryID ("CategorieID") below follow the same pairing
                /// of an Object value with an ID value.
                /// </summary>
                public const string Configuration = "ConfigObject";
                public const string Media = "Media";
                public const string ConfigId = "ConfigID";
                public const string DocumentTypeCode = "DocumentTypeCode";
                public const string Documentname = "Documentnaam";
                public const string ExportFilename = "ExportFilename";
                public const string VirtualMimeType = "VirtualMimeType";
                public const string Category = "CategorieObject";
                /// <summary>
                /// AgeDate further down holds the same value "Ouderdomdatum", so either constant
                /// addresses the same string. Keeping them equal means editing both lines.
                /// </summary>
                public const string Ouderdomdatum = "Ouderdomdatum";
                public const string DocumentInGroup = "DocumentZitInGroep";
                public const string OverLayIcon = "OverLayIcon";
                public const string ShortThumbnailCaption = "ShortThumbnailCaption";
                public const string ThumbnailStyle = "DocumentThumbnailStyle";
                public const string AsThumbnail = "AlsThumbnail";
                public const string ExtraInfo = "ExtraInfo";
                public const string PrintDocument = "PrintDocument";
                public const string AgeDate = "Ouderdomdatum";
                public const string CategoryID = "CategorieID";
                /// <summary>
                /// ReferencedDocuments, PreferredImages and EcgMeasurement reappear under Views
                /// with a "Multimedia" prefix. For example, Fields.PreferredImages is
                /// "PreferredImages" and Views.PreferredImages is "MultimediaPreferredImages".
                /// </summary>
                public const string ReferencedDocuments = "ReferencedDocuments";
                public const string PreferredImages = "PreferredImages";
                public const string EcgMeasurement = "EcgMeasurement";
                public const string Privacy = "Privacy";
            }

            public static class Views
            {
                /// <summary>
                /// Every value in this Views class starts with "Multimedia".
                /// Views.GroupedCollection ("MultimediaGroupedCollection") is a separate string
                /// from GroupedCollection.ClassId ("MULTIMED_GROUPEDCOLL").
                /// </summary>
                public const string FullStream = "MultimediaFullStream";
                public const string ThumbnailData = "MultimediaThumbnailData";
                public const string GroupedCollection = "MultimediaGroupedCollection";
                public const string ImageCollection = "MultimediaImageCollection";
                public const string ReferencedDocuments = "MultimediaReferencedDocuments";
                public const string AsJpeg = "MultimediaAsJpeg";
                public const string PreferredImages = "MultimediaPreferredImages";
                public const string EcgMeasurement = "MultimediaEcgMeasurement";
            }
        }

        public static class MultiMediaDocumentType
        {
            public const string ClassId = "MULTIMED_DOCUTYPE";

            public static class DataTemplates
            {
                public const string Default = "MultiMediaDocumentTypeTemplate";
                public const string Default_V2 = "MultiMediaDocumentTypeTemplate_V2";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
                /// <summary>
                /// "Documenttypecode" differs only in letter case from
                /// MultiMediaDocument.Fields.DocumentTypeCode ("DocumentTypeCode"). They are two
                /// separate constants.
                /// </summary>
                public const string Code = "Documenttypecode";
                public const string IsExpired = "IsExpired";
            }
        }

        public static class MultiMediaFileTypes
        {
            public const string ClassId = "MULTIMED_FILETYPES";

            public static class DataTemplates
            {
                public const string Default = "MultiMediaFileTypesTemplate";
                public const string DefaultV2 = "MultiMediaFileTypesTemplate_V2";
            }

            public static class Fields
            {
                public const string FileExtension = "FileExtension";
            }
        }

        public static class MultiMediaGroups
        {
            public const string ClassId = "MULTIMED_MEDIAGROUPS";

            public static class DataTemplates
            {
                public const string Default = "MultiMediaMediaGroupsTemplate";
                public const string DefaultV2 = "MultiMediaMediaGroupsTemplate_V2";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
                /// <summary>
                /// The constant name ends in Collection while the value ends in "Collectie". Refer
                /// to it through the constant.
                /// </summary>
                public const string FileTypeCollection = "FileTypeCollectie";
            }
        }

        public static class MultimediaAnnotation
        {
            /// <summary>
            /// This group has no ClassId member. It declares six class ID constants plus SpecCode,
            /// all sharing one Fields class and one DataTemplates class, so the nesting does not
            /// tie a field name to any one of those IDs.
            /// </summary>
            public const string AnnotationClassId = "MULTIMED_MOB_ANN";

            public const string AnnotationDetailClassId = "MULTIMED_MOB_DETAIL";

            public const string AnnotationPointClassId = "MULTIMED_MOB_POINT";

            public const string DdrAnnotationClassId = "MULTIMED_DDRANNOTA";

            public const string MultimediaAnnotationClassId = "MULTIMED_MMANNOTA";

            public const string VragenlijstItemClassId = "VRLIJST_TREELAY";

            public const string SpecCode = "MM_ANNOTA";

            public static class DataTemplates
            {
                /// <summary>
                /// Default holds "DdrAnnotation". The separate MultimediaAnnotation constant holds
                /// "MultimediaAnnotation", so picking Default or MultimediaAnnotation selects a
                /// different template string.
                /// </summary>
                public const string Default = "DdrAnnotation";
                public const string MultimediaAnnotation = "MultimediaAnnotation";
            }

            /// <summary>
            ///     Semantische streepjescodes die gebruikt worden om annotaties van een document toe te voegen.
            /// </summary>
            public static class Fields
            {
                public const string CanvasWidth = "CanvasWidth";

                public const string CanvasHeight = "CanvasHeight";

                public const string Type = "Type";

                public const string ForegroundColor = "ForegroundColor";

                public const string BackgroundColor = "BackgroundColor";

                public const string StrokeWidth = "StrokeWidth";

                /// <summary>
                /// The constant name Annotations maps to the value "Annotaties". Points, XValue
                /// ("X") and YValue ("Y") below are plain short strings.
                /// </summary>
                public const string Annotations = "Annotaties";

                public const string Points = "Points";

                public const string XValue = "X";

                public const string YValue = "Y";
            }
        }

        public static class MultimediaBestand
        {
            public const string ClassId = "MULTIMED_MMBESTAND";

            public static class DataTemplates
            {
                public const string MultimediaFile = "MultimediaFile";
            }

            public static class Fields
            {
                public const string ImageBlob = "ImageBlob";
            }

            public static class Views
            {
                /// <summary>
                /// This view constant has the same name as DataTemplates.MultimediaFile but a
                /// different value: "MultimediaBestand" rather than "MultimediaFile".
                /// </summary>
                public const string MultimediaFile = "MultimediaBestand";
            }
        }

        public static class MultimediaBodyParts
        {
            public const string ClassId = "MULTIMED_BODYPARTS";

            public static class DataTemplates
            {
                public const string Default = "MultimediaBodyPartsTemplate";
            }

            /// <summary>
            ///     Semantische streepjescodes die gebruikt worden om lichaamsstructurentoe te voegen.
            /// </summary>
            public static class Fields
            {
                /// <summary>
                /// Here Description holds "Description". Most other groups map Description to
                /// "Omschrijving", which is one case where the enclosing class changes the value.
                /// </summary>
                public const string Description = "Description";
            }
        }


        public static class MultimediaCategory
        {
            public const string ClassId = "MULTIMED_MULTCATE";

            public static class DataTemplates
            {
                public const string Default = "MultiMediaCategoryTemplate";
                public const string DefaultV2 = "MultiMediaCategoryTemplate_V2";
            }

            public static class Fields
            {
                public const string Id = "CategorieID";
                public const string Description = "Omschrijving";
                /// <summary>
                /// IsTrashcan holds "IsPrullenbak" here, but in MultimediaSubCategory.Fields the
                /// constant of the same name holds "IsTrashcan".
                /// </summary>
                public const string IsTrashcan = "IsPrullenbak";
                public const string IsExpired = "IsExpired";
            }
        }

        public static class MultimediaDraftDocument
        {
            public const string ClassId = "MULTIMED_MULTDRFT";

            public static class DataTemplates
            {
                public const string Default = "MultimediaDraftDocument";
            }

            public static class Fields
            {
                /// <summary>
                /// "DocumentID" is also the value of MultiMediaDocument.Fields.Id,
                /// MultimediaResult.Fields.DocumentID and MultimediaStandard.Fields.DocumentID.
                /// AsImage ("AsImage") differs from MultiMediaDocument.Fields.AlsAfbeelding
                /// ("AlsAfbeelding").
                /// </summary>
                public const string DocumentID = "DocumentID";
                public const string AsImage = "AsImage";
            }

            public static class Views
            {
                public const string MultimediaDraftImage = "MultimediaDraftImage";
            }
        }

        public static class MultimediaLateralities
        {
            public const string ClassId = "MULTIMED_LATERALITY";

            public static class DataTemplates
            {
                public const string Default = "MultimediaLateralitiesTemplate";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        public static class MultimediaMobileAction
        {
            public const string ClassId = "MULTIMED_MOBILEACTNS";

            public static class DataTemplates
            {
                public const string Default = "MultimediaMobileActionTemplate";

                /// <summary>
                /// These versioned values append V2 to V6 directly, with no underscore
                /// ("MultimediaMobileActionTemplateV2"), unlike the "_V" suffix used in the other
                /// groups.
                /// </summary>
                public const string V2 = "MultimediaMobileActionTemplateV2";

                public const string V3 = "MultimediaMobileActionTemplateV3";

                public const string V4 = "MultimediaMobileActionTemplateV4";
                public const string V5 = "MultimediaMobileActionTemplateV5";
                public const string V6 = "MultimediaMobileActionTemplateV6";

                public const string MobileActionDetail = "MultimediaMobileActionDetailTemplate";
            }

            public static class Fields
            {
                public const string ActionName = "MobileActionName";
                public const string ActionType = "MultimediaActionType";
                public const string Config = "MultimediaConfiguratie";
                /// <summary>
                /// This value is built from two other values joined by a dot: Config
                /// ("MultimediaConfiguratie") and MultiMediaConfiguratie.Fields.Name
                /// ("Confignaam"). It is written out as a literal, so changing either part means
                /// editing this line as well.
                /// </summary>
                public const string ConfigName = "MultimediaConfiguratie.Confignaam";
                public const string Category = "Category";
                public const string Categorieen = "Categorieen";
                public const string DocumentTypes = "DocumentTypes";
                /// <summary>
                /// ConfigID holds "MultimediaConfiguratienummer", which is not the same string as
                /// MultiMediaConfiguratie.Fields.ID ("ConfigID").
                /// </summary>
                public const string ConfigID = "MultimediaConfiguratienummer";
                public const string ShowBodyPartSelection = "ShowBodyPartSelection";
                public const string IsPrivacy = "IsPrivacy";
            }

            public static class Views
            {
                public const string MultimediaActionCoupling = "MultimediaActionCoupling";
            }
        }

        public static class MultimediaMobileActionType
        {
            public const string ClassId = "MULTIMED_MOBILACTTPS";

            public static class DataTemplates
            {
                public const string Default = "MultimediaMobileActionTypeTemplate";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }


        public static class MultimediaRequestStudy
        {
            /// <summary>
            /// This group carries two class IDs: ClassIdDd ("DD_LOGICS") and ClassId
            /// ("MULTIMED_REQSTUDIES").
            /// </summary>
            public const string ClassIdDd = "DD_LOGICS";
            public const string ClassId = "MULTIMED_REQSTUDIES";

            public static class Commands
            {
                /// <summary>
                /// Both command values share the prefix "commands.multimedia.requeststudy." and
                /// differ only in their last segment.
                /// </summary>
                public const string ShowDocument = "commands.multimedia.requeststudy.showdocument";
                public const string RequestStudy = "commands.multimedia.requeststudy.requeststudy";
            }

            public static class DataTemplates
            {
                public const string Default = "MultimediaRequestStudyTemplate";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        public static class MultimediaResult
        {
            public const string ClassId = "MULTIMED_RESULT";

            public static class DataTemplates
            {
                public const string Default = "MultimediaResult";
            }

            public static class Fields
            {
                public const string ResultID = "ResultID";
                public const string DocumentID = "DocumentID";
                /// <summary>
                /// The constant named GroupID holds "Groepnummer". Look it up by the constant name,
                /// because a search for the value will not find the name.
                /// </summary>
                public const string GroupID = "Groepnummer";
                public const string WorkflowResult = "WorkflowResult";
            }
        }

        public static class MultimediaStandard
        {

            public const string ClassId = "MULTIMED_OTAPDATA";

            public static class DataTemplates
            {
                public const string Default = "MultimediaStandard";
            }

            /// <summary>
            ///     Semantische streepjescodes van het document.
            /// </summary>
            public static class Fields
            {
                public const string DocumentID = "DocumentID";
                public const string EzisBrondId = "EzisBronID";
                public const string OriginalImage = "OriginalImage";
                /// <summary>
                /// "VirtualMimeType" is also the value of
                /// MultiMediaDocument.Fields.VirtualMimeType.
                /// </summary>
                public const string VirtualMimeType = "VirtualMimeType";
            }

            /// <summary>
            /// Nutrition is nested inside MultimediaStandard and has its own ClassId ("NUT_DISH").
            /// It is reached as MultimediaStandard.Nutrition.ClassId, which is separate from
            /// MultimediaStandard.ClassId ("MULTIMED_OTAPDATA").
            /// </summary>
            public static class Nutrition
            {
                public const string ClassId = "NUT_DISH";
            }

            public static class Views
            {
                public const string MultimediaStandardImageView = "MultimediaStandardImage";
                public const string MultimediaStandardImageSmallView = "MultimediaStandardImageSmall";
            }
        }

        public static class MultimediaSubCategory
        {
            public const string ClassId = "MULTIMED_SUBCATGO";

            public static class DataTemplates
            {
                public const string Default = "MultimediaSubCategoryTemplate";
            }

            public static class Fields
            {
                /// <summary>
                /// "SubcategorieID" has a lower-case c, while
                /// MultiMediaConfiguratie.Fields.SubCategoryId holds "SubCategorieID". They are two
                /// distinct strings.
                /// </summary>
                public const string Id = "SubcategorieID";
                public const string Name = "Naam";
                public const string Description = "Omschrijving";
                public const string ParentSubCategory = "SubCategorieObject";
                /// <summary>
                /// "CategorieObject" is also the value of MultiMediaDocument.Fields.Category.
                /// ParentSubCategory above holds "SubCategorieObject".
                /// </summary>
                public const string ParentCategory = "CategorieObject";
                public const string IsTrashcan = "IsTrashcan";
                public const string IsExpired = "IsExpired";
            }
        }


        /// <summary>
        /// The two Pacs groups hold only a ClassId and a Fields class, with no template, view or
        /// command names.
        /// </summary>
        public static class PacsEcgMeasurement
        {
            public const string ClassId = "PACS_ECGMEASUREMENT";

            public static class Fields
            {
                public const string Code = "Code";
                public const string Value = "Value";
                public const string Unit = "Unit";
            }
        }


        public static class PacsEcgStorage
        {
            public const string ClassId = "PACS_ECGSTORAGE";

            public static class Fields
            {
                public const string CurrentText = "CurrentText";
                /// <summary>
                /// Measurements is a field name of PacsEcgStorage. Code, Value and Unit are
                /// declared separately under PacsEcgMeasurement, whose ClassId is
                /// "PACS_ECGMEASUREMENT".
                /// </summary>
                public const string Measurements = "Measurements";
            }
        }
    }
}

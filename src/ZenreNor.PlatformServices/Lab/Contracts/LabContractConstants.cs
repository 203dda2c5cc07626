namespace ZenreNor.PlatformServices.Lab.Contracts;

using System;

/// <summary>
/// Static constants class for the Lab.Contracts service
/// </summary>
public static class LabContractConstants
{
    /// <summary>
    /// Sjabloon naam field
    /// </summary>
    public const string SJ_NAAM = "SjabloonNaam";

    /// <summary>
    /// The default lab source user for external connection category
    /// </summary>
    public const string DEFAULT_BRON = "LABBR1";

    /// <summary>
    /// The default lab source 2 user for external connection category
    /// </summary>
    public const string LAB_BRON2 = "LABBR2";

    /// <summary>
    /// The default lab source 3 user for external connection category
    /// </summary>
    public const string LAB_BRON3 = "LABBR3";

    /// <summary>
    /// The default lab source 4 user for external connection category
    /// </summary>
    public const string LAB_BRON4 = "LABBR4";

    /// <summary>
    /// The default lab source 5 user for external connection category
    /// </summary>
    public const string LAB_BRON5 = "LABBR5";

    /// <summary>
    /// The security right for creating a LabRequest
    /// </summary>
    public const string LAB_RIGHT_AANVRAAG = "LAB_AANVRG";

    /// <summary>
    /// The security right for creating a LabRequest for lab source 2
    /// </summary>
    public const string LAB_RIGHT_AANVRAAG2 = "LAB_AANVRG2";

    /// <summary>
    /// The security right for creating a LabRequest for lab source 3
    /// </summary>
    public const string LAB_RIGHT_AANVRAAG3 = "LAB_AANVRG3";

    /// <summary>
    /// The security right for creating a LabRequest for lab source 4
    /// </summary>
    public const string LAB_RIGHT_AANVRAAG4 = "LAB_AANVRG4";

    /// <summary>
    /// The security right for creating a LabRequest for lab source 5
    /// </summary>
    public const string LAB_RIGHT_AANVRAAG5 = "LAB_AANVRG5";

    /// <summary>
    /// The security right for creating a labdetermination
    /// </summary>
    public const string LAB_RIGHT_BEPALING = "LAB_BEPALING";

    /// <summary>
    /// The exam sequence for the left side.
    /// </summary>
    public const string EXAM_SEQUENCE_LEFT = "RECLEFT";

    /// <summary>
    /// The exam sequence for the right side.
    /// </summary>
    public const string EXAM_SEQUENCE_RIGHT = "RECRIGHT";

    #region classes

    /// <summary>
    /// LabDetemination class ID and its data fields ID's
    /// </summary>
    public static class LabDetemination
    {
        /// <summary>
        /// LabDetemination ClassID
        /// </summary>
        public const string ClassId = "LAB_L_B_OMS";

        /// <summary>
        /// Data templates for LabDetemination
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabDetemination
            /// </summary>
            public const string Default = "LabDeteminationTemplate";

            /// <summary>
            /// Template for a LabDeterminationTemplate in the V2 service
            /// </summary>
            public const string Default_v2 = "LabDeterminationTemplate_v2";
        }

        /// <summary>
        /// LabDetemination Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "Broncode";

            /// <summary>
            /// EDICode
            /// </summary>
            public const string EDICode = "EDICode";

            /// <summary>
            /// Description
            /// </summary>
            public const string Description = "Desc";

            /// <summary>
            /// Determination
            /// </summary>
            public const string Determination = "Bep";

            /// <summary>
            /// Group
            /// </summary>
            public const string Group = "Groep";

            /// <summary>
            /// Active
            /// </summary>
            public const string Active = "Active";

            /// <summary>
            /// MaterialKind
            /// </summary>
            public const string MaterialKind = "MateriaalAard";

            /// <summary>
            /// Unit
            /// </summary>
            public const string Unit = "Eenheid";

            /// <summary>
            /// Priority
            /// </summary>
            public const string Priority = "Prioriteit";

            /// <summary>
            /// GroupObject
            /// </summary>
            public const string GroupObject = "GroepObject";

            /// <summary>
            /// Links to all templates of this LabDetermination
            /// </summary>
            public const string TemplateLinks = "TemplateLinks";

            /// <summary>
            /// Links to all active templates of this LabDetermination
            /// </summary>
            public const string ActiveTemplateLinks = "ActiveTemplateLinks";
        }
    }

    /// <summary>
    /// LabGroup class ID and its data fields ID's
    /// </summary>
    public static class LabGroup
    {
        /// <summary>
        /// LabGroup ClassID
        /// </summary>
        public const string ClassId = "LAB_LABGROEP";

        /// <summary>
        /// Data templates for LabGroup
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabGroup
            /// </summary>
            public const string Default = "LabGroupTemplate";
        }

        /// <summary>
        /// LabGroup Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "Broncode";

            /// <summary>
            /// GroupId
            /// </summary>
            public const string GroupId = "Groep";

            /// <summary>
            /// Header text
            /// </summary>
            public const string HeaderText = "Koptekst";

            /// <summary>
            /// The relative priority number
            /// </summary>
            public const string RelPriorityNumber = "Relnum";

            /// <summary>
            /// Description
            /// </summary>
            public const string Description = "Groepsnaam";

            /// <summary>
            /// ParentObject
            /// </summary>
            public const string ParentObject = "OuderObject";
        }
    }

    /// <summary>
    /// LabOrderContentItem class ID and its data fields ID's
    /// </summary>
    public static class LabOrderContentItem
    {
        /// <summary>
        /// LabOrderContentItem ClassID
        /// </summary>
        public const string ClassId = "ORDERLAB_LAINHOUD";

        /// <summary>
        /// LabOrderContentItem Draft ClassID
        /// </summary>
        public const string DraftClassId = "ORDERLAB_LAINHOUD_D";

        /// <summary>
        ///  Data templates for LabOrderContentItem
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for LabOrderContentItems
            /// </summary>
            public const string LabContentItemTemplate = "LabContentItemTemplate";

            /// <summary>
            /// Template for LabOrderContentItems on draft labOrders
            /// </summary>
            public const string LabOrderItemDraftTemplate = "LabOrderItemDraftTemplate";

            /// <summary>
            /// Template for LabOrderContentItems on draft labOrders without people data
            /// </summary>
            public const string LabOrderItemDraftTemplateV2 = "LabOrderItemDraftTemplateV2";
        }
    }

    /// <summary>
    /// LabOrderDefinition class ID and its data fields ID's.
    /// </summary>
    public static class LabOrderDefinition
    {
        /// <summary>
        /// LabOrderDefinition ClassID
        /// </summary>
        public const string ClassId = "ORDERLAB_AANVRDEF";

        /// <summary>
        /// Data templates for LabOrderDefinition
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabOrderDefinition.
            /// </summary>
            public const string Default = "LabRequestDefinitionTemplate";

            /// <summary>
            /// V2 template for a LabRequestDefinition.
            /// </summary>
            public const string LabRequestDefinitionTemplate_V2 = "LabRequestDefinitionTemplate_V2";
        }

        /// <summary>
        /// LabOrderDefinition Fields ID's.
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Get the Description of the LabOrderDefinition.
            /// </summary>
            public const string Description = "Omschrijving";

            /// <summary>
            /// Get a list of SampleCollectionMoments.
            /// </summary>
            public const string SampleCollectionMoments = "Afnamemomenten";

            /// <summary>
            /// Get a default Sample Collection Moment.
            /// </summary>
            public const string StandardMoment = "StandaardAfnamemoment";

            /// <summary>
            /// Get the OrderCom-Object of the LabOrderDefinition.
            /// </summary>
            public const string WorkflowObject = "OrderComObject";

            /// <summary>
            /// Get a list of Origins.
            /// </summary>
            public const string Origins = "Herkomsten";

            /// <summary>
            /// Get a list of Materials.
            /// </summary>
            public const string Materials = "Materials";
        }
    }

    /// <summary>
    /// LabRequest class ID and its data fields ID's
    /// </summary>
    public static class LabRequest
    {
        /// <summary>
        /// LabRequest ClassID
        /// </summary>
        public const string ClassId = "LAB_L_AANVRG";

        /// <summary>
        /// LabRequest ClassID for 'Laboratorium 2'
        /// </summary>
        public const string ClassId_2 = "LAB_L_AANVRG2";

        /// <summary>
        /// LabRequest ClassID for 'Laboratorium 3'
        /// </summary>
        public const string ClassId_3 = "LAB_L_AANVRG3";

        /// <summary>
        /// LabRequest ClassID for 'Laboratorium 4'
        /// </summary>
        public const string ClassId_4 = "LAB_L_AANVRG4";

        /// <summary>
        /// LabRequest ClassID for 'Laboratorium 5'
        /// </summary>
        public const string ClassId_5 = "LAB_L_AANVRG5";

        /// <summary>
        /// Data templates for LabRequest
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabRequest
            /// </summary>
            public const string Default = "LabRequestTemplate";

            /// <summary>
            /// Template for a LabRequest of Lab source 2
            /// </summary>
            public const string Default_2 = "LabRequestTemplate_2";

            /// <summary>
            /// Template for a LabRequest of Lab source 3
            /// </summary>
            public const string Default_3 = "LabRequestTemplate_3";

            /// <summary>
            /// Template for a LabRequest of Lab source 4
            /// </summary>
            public const string Default_4 = "LabRequestTemplate_4";

            /// <summary>
            /// Template for a LabRequest of Lab source 5
            /// </summary>
            public const string Default_5 = "LabRequestTemplate_5";

            /// <summary>
            /// Template for a LabRequest
            /// </summary>
            public const string Default_v2 = "LabRequestTemplate_v2";

            /// <summary>
            /// Template for a LabRequest of Lab source 2
            /// </summary>
            public const string Default_2_v2 = "LabRequestTemplate_2_v2";

            /// <summary>
            /// Template for a LabRequest of Lab source 3
            /// </summary>
            public const string Default_3_v2 = "LabRequestTemplate_3_v2";

            /// <summary>
            /// Template for a LabRequest of Lab source 4
            /// </summary>
            public const string Default_4_v2 = "LabRequestTemplate_4_v2";

            /// <summary>
            /// Template for a LabRequest of Lab source 5
            /// </summary>
            public const string Default_5_v2 = "LabRequestTemplate_5_v2";

            /// <summary>
            /// V3 Template for a LabRequest
            /// </summary>
            public const string Default_v3 = "LabRequestTemplate_v3";

            /// <summary>
            /// V3 Template for a LabRequest of Lab source 2
            /// </summary>
            public const string Default_2_v3 = "LabRequestTemplate_2_v3";

            /// <summary>
            /// V3 Template for a LabRequest of Lab source 3
            /// </summary>
            public const string Default_3_v3 = "LabRequestTemplate_3_v3";

            /// <summary>
            /// V3 Template for a LabRequest of Lab source 4
            /// </summary>
            public const string Default_4_v3 = "LabRequestTemplate_4_v3";

            /// <summary>
            /// V3 Template for a LabRequest of Lab source 5
            /// </summary>
            public const string Default_5_v3 = "LabRequestTemplate_5_v3";

            /// <summary>
            /// V4 Template for a LabRequest
            /// </summary>
            public const string Default_v4 = "LabRequestTemplate_v4";

            /// <summary>
            /// V4 Template for a LabRequest of Lab source 2
            /// </summary>
            public const string Default_2_v4 = "LabRequestTemplate_2_v4";

            /// <summary>
            /// V4 Template for a LabRequest of Lab source 3
            /// </summary>
            public const string Default_3_v4 = "LabRequestTemplate_3_v4";

            /// <summary>
            /// V4 Template for a LabRequest of Lab source 4
            /// </summary>
            public const string Default_4_v4 = "LabRequestTemplate_4_v4";

            /// <summary>
            /// V4 Template for a LabRequest of Lab source 5
            /// </summary>
            public const string Default_5_v4 = "LabRequestTemplate_5_v4";

            /// <summary>
            /// V5 Template for a LabRequest
            /// </summary>
            public const string Default_v5 = "LabRequestTemplate_v5";

            /// <summary>
            /// V5 Template for a LabRequest of Lab source 2
            /// </summary>
            public const string Default_2_v5 = "LabRequestTemplate_2_v5";

            /// <summary>
            /// V5 Template for a LabRequest of Lab source 3
            /// </summary>
            public const string Default_3_v5 = "LabRequestTemplate_3_v5";

            /// <summary>
            /// V5 Template for a LabRequest of Lab source 4
            /// </summary>
            public const string Default_4_v5 = "LabRequestTemplate_4_v5";

            /// <summary>
            /// V5 Template for a LabRequest of Lab source 5
            /// </summary>
            public const string Default_5_v5 = "LabRequestTemplate_5_v5";

            /// <summary>
            /// V6 Template for a LabRequest
            /// </summary>
            public const string Default_v6 = "LabRequestTemplate_v6";

            /// <summary>
            /// V6 Template for a LabRequest of Lab source 2
            /// </summary>
            public const string Default_2_v6 = "LabRequestTemplate_2_v6";

            /// <summary>
            /// V6 Template for a LabRequest of Lab source 3
            /// </summary>
            public const string Default_3_v6 = "LabRequestTemplate_3_v6";

            /// <summary>
            /// V6 Template for a LabRequest of Lab source 4
            /// </summary>
            public const string Default_4_v6 = "LabRequestTemplate_4_v6";

            /// <summary>
            /// V6 Template for a LabRequest of Lab source 5
            /// </summary>
            public const string Default_5_v6 = "LabRequestTemplate_5_v6";
        }

        /// <summary>
        /// LabRequest Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "Broncode";

            /// <summary>
            /// RequestNr
            /// </summary>
            public const string RequestNumber = "AanvraagNr";

            /// <summary>
            /// UpdateWhatsNew
            /// </summary>
            public const string UpdateWhatsNew = "UpdateWhatsNew";

            /// <summary>
            /// Deviant
            /// </summary>
            public const string Deviant = "Afwijkend";

            /// <summary>
            /// Date
            /// </summary>
            public const string DoneDate = "AfDatum";

            /// <summary>
            /// Time
            /// </summary>
            public const string DoneTime = "AfTijd";

            /// <summary>
            /// DateTime
            /// </summary>
            public const string DoneDateTime = "AfDatumTijd";

            /// <summary>
            ///  Comments
            /// </summary>
            public const string Comments = "COMMENT";

            /// <summary>
            /// Status
            /// </summary>
            public const string Status = "Status";

            /// <summary>
            /// Applicant
            /// </summary>
            public const string Applicant = "Aanvrager";

            /// <summary>
            /// Reference to ApplicantPhysician
            /// </summary>
            public const string ApplicantPhysician = "AanvragendArts";

            /// <summary>
            /// Writtenname of the ApplicantPhysician
            /// </summary>
            public const string ApplicantPhysicianWrittenName = "AanvragendArts.Schrijfnaam";

            /// <summary>
            /// Ownname of the ApplicantPhysician
            /// </summary>
            public const string ApplicantPhysicianOwnName = "AanvragendArts.Eigennaam";

            /// <summary>
            /// __Type of the ApplicantPhysician
            /// </summary>
            public const string ApplicantPhysicianType = "AanvragendArts.__Artstype";

            /// <summary>
            /// Reference to instance LabRequestInfo
            /// </summary>
            public const string LabResultsCollection = "LabUitslagColl";

            /// <summary>
            /// Field of LabRequest is expired.
            /// </summary>
            public const string SourceObjectExpired = "BronObject.vervallen";
        }
    }

    /// <summary>
    /// StatusForRequest class ID and its data fields ID's
    /// </summary>
    public static class LabResearchStatus
    {
        /// <summary>
        /// LabResearchStatus ClassID
        /// </summary>
        public const string ClassId = "LAB_O_STATUS";

        /// <summary>
        /// Data templates for LabResearchStatus
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabResearchStatus
            /// </summary>
            public const string Default = "LabResearchStatusTemplate";
        }

        /// <summary>
        /// LabResearchStatus Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "Broncode";

            /// <summary>
            /// StatusCode
            /// </summary>
            public const string StatusCode = "Statuscode";

            /// <summary>
            /// StatusColor
            /// </summary>
            public const string StatusColor = "StatusColor";

            /// <summary>
            /// Whether to report to the Physician
            /// </summary>
            public const string ReportToPhysician = "ReportToPhysician";

            /// <summary>
            /// Whether this StatusOv is vervallen
            /// </summary>
            public const string Expired = "Vervallen";

            /// <summary>
            /// Description
            /// </summary>
            public const string Description = "Omschrijving";
        }
    }

    /// <summary>
    /// LabResult class ID and its data fields ID's
    /// </summary>
    public static class LabResult
    {
        /// <summary>
        /// LabResult ClassID
        /// </summary>
        public const string ClassId = "LAB_HUIDIGE_UITSLAG";

        /// <summary>
        /// Data templates for LabResult
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabResult
            /// </summary>
            public const string Default = "LabResultTemplate";

            /// <summary>
            /// Template for DeterminationResults
            /// </summary>
            public const string DeterminationResults = "LabDeterminationResultsTemplate";

            /// <summary>
            /// Template for a LabDeterminationResults in V2.
            /// </summary>
            public const string DeterminationResults_v2 = "LabDeterminationResultsTemplate_v2";
        }

        /// <summary>
        /// LabResult Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "BronCode";

            /// <summary>
            /// RequestNr
            /// </summary>
            public const string RequestNumber = "AanvraagNr";

            /// <summary>
            /// DeterminationCode
            /// </summary>
            public const string DeterminationCode = "BepCode";

            /// <summary>
            /// ResultIsDigit
            /// </summary>
            public const string ResultIsDigit = "UitslagIsGetal";

            /// <summary>
            /// ResultAsDigit
            /// </summary>
            public const string ResultAsDigit = "UitslagAlsGetal";

            /// <summary>
            /// IsValid
            /// </summary>
            public const string IsValid = "IsValid";

            /// <summary>
            /// Result
            /// </summary>
            public const string Result = "Uitslag";

            /// <summary>
            /// Comment
            /// </summary>
            public const string Comment = "Comment";

            /// <summary>
            /// BoundryFlag
            /// </summary>
            public const string BoundryFlag = "Grensflag";

            /// <summary>
            /// BoundryValue
            /// </summary>
            public const string BoundryValue = "Grensval";

            /// <summary>
            /// Status
            /// </summary>
            public const string Status = "Status";

            /// <summary>
            /// DeterminationObject
            /// </summary>
            public const string DeterminationObject = "BepalingObject";

            /// <summary>
            /// Date
            /// </summary>
            public const string Date = "Datum";

            /// <summary>
            /// RequestObject
            /// </summary>
            public const string RequestObject = "AanvraagObject";

            /// <summary>
            /// Reference to LabInfoRedactedResultValues instance
            /// </summary>
            public const string RedactedResultValues = "RedactedResultValues";
        }
    }

    /// <summary>
    /// LabResultsStatus class ID and its data fields ID's
    /// </summary>
    public static class LabResultsStatus
    {
        /// <summary>
        /// LabUitslagStatus ClassID
        /// </summary>
        public const string ClassId = "LAB_U_STATUS";

        /// <summary>
        /// Data templates for LabUitslagStatus
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabStatusResultOv
            /// </summary>
            public const string Default = "LabResultsStatusTemplate";
        }

        /// <summary>
        /// LabStatusResultOv Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Code of the Lab source
            /// </summary>
            public const string SourceCode = "BronCode";

            /// <summary>
            /// Code
            /// </summary>
            public const string StatusCode = "StatusCode";

            /// <summary>
            /// Description
            /// </summary>
            public const string Description = "Omschrijving";
        }
    }

    /// <summary>
    /// LabSource class ID and its data fields ID's
    /// </summary>
    public static class LabSource
    {
        /// <summary>
        /// LabSource ClassID
        /// </summary>
        public const string ClassId = "LAB_BRON";

        /// <summary>
        /// Data templates for LabSource
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabSource
            /// </summary>
            public const string Default = "LabSourceTemplate";
        }

        /// <summary>
        /// LabSource Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "BronCode";

            /// <summary>
            /// Description
            /// </summary>
            public const string Description = "Omschrijving";

            /// <summary>
            /// Actief
            /// </summary>
            public const string SourceActive = "Actief";
        }
    }

    /// <summary>
    /// LabTemplate class ID and its data fields ID's
    /// </summary>
    public static class LabTemplate
    {
        /// <summary>
        /// LabTemplate ClassID
        /// </summary>
        public const string ClassId = "LAB_SJABLO";

        /// <summary>
        /// Data templates for LabTemplate
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for a LabTemplate
            /// </summary>
            public const string Default = "LabTempDataTemplate";

            /// <summary>
            /// Templates for a LabTemplate in the V2 Tier
            /// </summary>
            public const string Default_v2 = "LabTempDataTemplate_v2";
        }

        /// <summary>
        /// LabTemplate Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "BronCode";

            /// <summary>
            /// TemplateCode
            /// </summary>
            public const string TemplateCode = "SjabloonCode";

            /// <summary>
            /// TemplateName
            /// </summary>
            public const string TemplateName = "SjabloonNaam";

            /// <summary>
            /// IsInclusive
            /// </summary>
            public const string IsInclusive = "IsInclusief";

            /// <summary>
            /// Whether the template is expired
            /// </summary>
            public const string Expired = "Expired";
        }
    }

    /// <summary>
    /// LabTemplateDetermination class ID and its data fields ID's
    /// </summary>
    public static class LabTemplateDetermination
    {
        /// <summary>
        /// LabTemplateDetermination ClassID
        /// </summary>
        public const string ClassId = "LAB_SJABEP";

        /// <summary>
        /// LabTemplateDetermination Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Determination
            /// </summary>
            public const string Determination = "Bep";

            /// <summary>
            /// OrderNumber
            /// </summary>
            public const string OrderNumber = "VolgordeNr";
        }
    }

    /// <summary>
    /// LabTemplateIncludingShowGroups class ID and its data fields ID's
    /// </summary>
    public static class LabTemplateIncludingShowGroups
    {
        /// <summary>
        /// LabTemplateIncludingShowGroups ClassID
        /// </summary>
        public const string ClassId = "LAB_SJABLO";

        /// <summary>
        /// Data templates for LabTemplateIncludingShowGroups
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for LabTemplateIncludingShowGroups
            /// </summary>
            public const string Default = "LabTempIncludigShowGroupsTemplate";
        }

        /// <summary>
        /// LabTemplateIncludingShowGroups Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// SourceCode
            /// </summary>
            public const string SourceCode = "BronCode";

            /// <summary>
            /// TemplateName
            /// </summary>
            public const string TemplateName = "SjabloonNaam";

            /// <summary>
            /// ShowGroups
            /// </summary>
            public const string ShowGroups = "ToonGroepen";
        }
    }

    /// <summary>
    /// Material class ID and its data Fields ID's
    /// </summary>
    public static class Material
    {
        /// <summary>
        /// LabMaterial ClassID
        /// </summary>
        public const string ClassId = "ORDERLAB_MATERIAAL";

        /// <summary>
        /// Data templates for LabMaterial
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for the Lookup Object for LabMaterials
            /// </summary>
            public const string Lookup = "LabOrderMaterialLookupTemplate";

            /// <summary>
            /// Template for the Lookup Object for LabMaterials
            /// </summary>
            public const string LookupV2 = "LabOrderMaterialLookupTemplateV2";

            /// <summary>
            /// Template for the Lookup Object for LabMaterials
            /// </summary>
            public const string LookupV3 = "LabOrderMaterialLookupTemplateV3";
        }

        /// <summary>
        /// LabMaterial Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Material code
            /// </summary>
            public const string Code = "Materiaalcode";

            /// <summary>
            /// Material description
            /// </summary>
            public const string Description = "Omschrijving";

            /// <summary>
            /// PreferredOrigin
            /// </summary>
            public const string PreferredOrigin = "PreferredOrigin";
        }
    }

    /// <summary>
    /// Order class ID
    /// </summary>
    public static class Order
    {
        /// <summary>
        ///  Order ClassId
        /// </summary>
        public const string ClassId = "ORDERCOM_ORDER";

        /// <summary>
        /// Order Draft ClassId
        /// </summary>
        public const string DraftClassId = "ORDERCOM_ORDER_DFT";
    }

    /// <summary>
    /// LabOrder class ID and its data fields ID's
    /// </summary>
    public static class OrderLab
    {
        /// <summary>
        /// LabOrder ClassID
        /// </summary>
        public const string ClassId = "ORDERLAB_LABORDER";

        /// <summary>
        /// LabOrder Draft ClassID
        /// </summary>
        public const string DraftClassId = "ORDERLAB_LABORDER_D";

        /// <summary>
        /// Data templates for LabOrder
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for LabOrderDrafts
            /// </summary>
            public const string DraftTemplate = "LabOrderDraftTemplate";

            /// <summary>
            /// Template for LabOrderDrafts in LLB 2.0 and up.
            /// </summary>
            public const string DraftTemplateV2 = "LabOrderDraftTemplate_V2";

            /// <summary>
            /// Template for LabOrders
            /// </summary>
            public const string LabOrderTemplate = "LabOrderTemplate";
        }

        /// <summary>
        /// LabOrder Draft Field Id's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Tests
            /// </summary>
            public const string Tests = "TESTS";

            /// <summary>
            /// Physician
            /// </summary>
            public const string Physician = "Aanvrager";

            /// <summary>
            /// OriginSupplement
            /// </summary>
            public const string OriginSupplement = "HerkomstAanvulling";

            /// <summary>
            /// Location
            /// </summary>
            public const string Location = "AfdelingLocatie";

            /// <summary>
            /// SampleCollectionMoment
            /// </summary>
            public const string SampleCollectionMoment = "Prikronde";

            /// <summary>
            /// ExtractionDate
            /// </summary>
            public const string ExtractionDate = "Afnamedatum";

            /// <summary>
            /// ExtractionTime
            /// </summary>
            public const string ExtractionTime = "Afnametijd";

            /// <summary>
            /// CitoIndication
            /// </summary>
            public const string CitoIndication = "Citoindicatie";

            /// <summary>
            /// Origin
            /// </summary>
            public const string Origin = "Herkomst";

            /// <summary>
            /// Material
            /// </summary>
            public const string Material = "Material";

            /// <summary>
            /// Remark
            /// </summary>
            public const string Remark = "Opmerking";

            /// <summary>
            /// Statuscode
            /// </summary>
            public const string StatusCode = "Statuscode";

            /// <summary>
            /// ContentTests
            /// </summary>
            public const string ContentTests = "InhoudTesten";

            /// <summary>
            /// OriginRemark
            /// </summary>
            public const string OriginRemark = "HerkomstAanvulling";

            /// <summary>
            /// Link to LabOrderDefinition
            /// </summary>
            public const string Requestdefinition = "Aanvraagdefinitie";
        }
    }

    /// <summary>
    /// Origin class ID and its data fields ID's
    /// </summary>
    public static class Origin
    {
        /// <summary>
        /// LabOrigin ClassID
        /// </summary>
        public const string ClassId = "ORDERLAB_HERKOMST";

        /// <summary>
        /// Data templates for the LabOrigin
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for  the Lookup Object for LabOrigins
            /// </summary>
            public const string Lookup = "LabOrderOriginLookupTemplate";
        }

        /// <summary>
        /// LabOrigin Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Origin Code
            /// </summary>
            public const string Code = "Herkomstcode";

            /// <summary>
            /// Origin Description
            /// </summary>
            public const string Description = "Omschrijving";
        }
    }

    /// <summary>
    /// LabInfoRedactedResultValues class ID and its data fields ID's
    /// </summary>
    public static class RedactedResultValues
    {
        /// <summary>
        /// LabInfoRedactedResultValies ClassID
        /// </summary>
        public const string ClassId = "LAB_LRREDVAL";

        /// <summary>
        /// LabInfoRedactedResultValies Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Resultvalue
            /// </summary>
            public const string ResultValue = "ResultValue";

            /// <summary>
            /// Remarks
            /// </summary>
            public const string Remarks = "Remarks";

            /// <summary>
            /// Flagcode
            /// </summary>
            public const string FlagCode = "Flag.Code";

            /// <summary>
            /// Whether the values have publishable values
            /// </summary>
            public const string HasValuesToPublish = "HasValuesToPublish";
        }
    }

    /// <summary>
    /// SampleCollectionMoment class ID and its data fields ID's
    /// </summary>
    public static class SampleCollectionMoment
    {
        /// <summary>
        /// LabSampleCollectionMoment ClassID
        /// </summary>
        public const string ClassId = "ORDERLAB_PRIKRONDE";

        /// <summary>
        /// Data templates for the LabSampleCollectionMoment
        /// </summary>
        public static class DataTemplates
        {
            /// <summary>
            /// Template for the Lookup Object for LabSampleCollectionMoments
            /// </summary>
            public const string Lookup = "LabOrderExtractMomentLookupTemplate";

            /// <summary>
            /// Template for the Lookup Object for LabSampleCollectionMoments
            /// </summary>
            public const string LookupV2 = "LabOrderExtractMomentLookupTemplateV2";

            /// <summary>
            /// Template for the Lookup Object for LabSampleCollectionMoments
            /// </summary>
            public const string LookupV3 = "LabOrderExtractMomentLookupTemplateV3";

            /// <summary>
            /// Template for the Lookup Object for LabSampleCollectionMoments
            /// </summary>
            public const string LookupV4 = "LabOrderExtractMomentLookupTemplateV4";
        }

        /// <summary>
        /// LabSampleCollectionMoment Fields ID's
        /// </summary>
        public static class Fields
        {
            /// <summary>
            /// Code
            /// </summary>
            public const string Code = "Prikrondecode";

            /// <summary>
            /// Description
            /// </summary>
            public const string Description = "Omschrijving";

            /// <summary>
            /// Hint
            /// </summary>
            public const string Hint = "Hint";

            /// <summary>
            /// SampleCollectionMomentTime
            /// </summary>
            public const string SampleCollectionMomentTime = "Priktijd";

            /// <summary>
            /// MondayField
            /// </summary>
            public const string MondayField = "1Maandag";

            /// <summary>
            /// TuesdayField
            /// </summary>
            public const string TuesdayField = "2Dinsdag";

            /// <summary>
            /// WednesdayField
            /// </summary>
            public const string WednesdayField = "3Woensdag";

            /// <summary>
            /// ThursdayField
            /// </summary>
            public const string ThursdayField = "4Donderdag";

            /// <summary>
            /// FridayField
            /// </summary>
            public const string FridayField = "5Vrijdag";

            /// <summary>
            /// SaturdayField
            /// </summary>
            public const string SaturdayField = "6Zaterdag";

            /// <summary>
            /// SundayField
            /// </summary>
            public const string SundayField = "7Zondag";

            /// <summary>
            /// FutureDays
            /// </summary>
            public const string FutureDays = "DagenInToekomst";

            /// <summary>
            /// IncludingHolidaysField
            /// </summary>
            public const string IncludingHolidaysField = "InclusiefFeestdagen";

            /// <summary>
            /// ExclusiveHolidaysField
            /// </summary>
            public const string ExclusiveHolidaysField = "ExclusiefFeestdagen";
        }
    }

    #endregion classes
}

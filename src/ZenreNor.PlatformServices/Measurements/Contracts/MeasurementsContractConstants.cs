/*
 * Gathers, in one static holder, the string identifiers of the measurements contract. There are no
 * methods and no state, and every value is a const. Each nested static class covers one kind of
 * object. It usually holds a ClassId, the strings grouped under Fields, and the template names
 * grouped under DataTemplate. A few classes add value codes, draft class ids or command names.
 * Callers reach a value by its full path, so the owning class decides which string they get even
 * where member names repeat.
 */
using System;
using ZenreNor.PlatformServices.Shared.Contracts;


namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Being static, this class and its nested static classes cannot be instantiated. They only
    /// serve as a naming path. For example,
    /// MeasurementsContractConstants.AdministrationMethod.Fields.Description yields "Omschrijving".
    /// Const values are copied into each calling assembly at compile time. A changed string here
    /// therefore only takes effect in callers after they are rebuilt.
    /// </summary>
    public static class MeasurementsContractConstants
    {
        //Material informatie
        public class InsertedMaterialPosition
        {
            /// <summary>
            /// Only the class identifier is defined for this entry, with no Fields or DataTemplate
            /// group.
            /// </summary>
            public const string ClassId = "METINGEN_INGBEPOS";
        }

        /// <summary>
        /// Groups four kinds of string: the class id, the field strings, the status values and the
        /// template name. Action.Fields.Status and the nested class Action.Status share a simple
        /// name without clashing, because the const lives inside Fields and the class lives one
        /// level up.
        /// </summary>
        public static class Action
        {
            public const string ClassId = "METINGEN_SESSACTI";

            public static class Fields
            {
                /// <summary>
                /// The Dutch string values do not spell out the English constant names. For
                /// example, EndDateTime maps to "EindDatumTijd". Code must send the string value,
                /// not the constant's name.
                /// </summary>
                public const string CurrentActionObject = "HuidigeActieObject";
                public const string EndDateTime = "EindDatumTijd";
                public const string RemainingTimeAsText = "TijdTeGaanAlsTekst";
                public const string Status = "Status";
            }

            public static class Status
            {
                /// <summary>
                /// The only status value listed here is the single character "X". A comparison with
                /// the string == operator is ordinal and case-sensitive, so a lower-case "x" would
                /// not match.
                /// </summary>
                public const string Cancelled = "X";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// Inside the DataTemplate class, the simple name Action resolves to this const and
                /// not to the enclosing Action class. Code written in this scope would have to
                /// qualify the class to reach it.
                /// </summary>
                public const string Action = "Action";
            }
        }
        
        public static class AdministrationMethod
        {
            /// <summary>
            /// Class ids in this file mostly carry one of three prefixes: METINGEN_, DYN_ (the
            /// chart and tabular helpers) and VRLIJST_ (the option lists).
            /// </summary>
            public const string ClassId = "METINGEN_TOEDIENM";

            public static class DataTemplate
            {
                public const string ForSelection = "AdministrationMethodForSelection";
            }

            public static class Fields
            {
                public const string Description = "Omschrijving";
                /// <summary>
                /// The value "MetIngebrachtMateriaal" is a plain field string. Nothing in this file
                /// ties it to the inserted-material classes further down.
                /// </summary>
                public const string WithInsertedMaterial = "MetIngebrachtMateriaal";
            }
        }
        
        public static class AdministrationType
        {
            public const string ClassId = "METINGEN_TOEDIENSRT";
            /// <summary>
            /// The four administration type codes are one-character strings: "I", "U", "B" and "O".
            /// Each is distinct, so a code read from data matches at most one of these constants.
            /// For example, "B" equals FluidAdministrationAndLossCode and none of the other three.
            /// </summary>
            public const string FluidAdministrationCode = "I";
            public const string FluidLossCode = "U";
            public const string FluidAdministrationAndLossCode = "B";
            public const string OtherCode = "O";

            public static class Fields
            {
                /// <summary>
                /// "Omschrijving" is reused as the Description string by many classes in this file.
                /// The string alone does not tell which object it belongs to; only the ClassId next
                /// to it does.
                /// </summary>
                public const string Description = "Omschrijving";
            }
        }
        
        public static class BedLocation
        {
            public const string ClassId = "METINGEN_BEDLOCAT";
        }

        public static class ChartData
        {
            /// <summary>
            /// The chart classes use the DYN_ prefix for their ids. Their field constants mix
            /// English values ("ChartSets", "XAxis", "YAxis") with Dutch ones such as "Titel".
            /// </summary>
            public const string ClassId = "DYN_CHARTDATA";

            public static class Fields
            {
                public const string ChartSets = "ChartSets";
                public const string XAxis = "XAxis";
                public const string YAxis = "YAxis";
                /// <summary>
                /// "Titel" is also the Title string of MeasurementParameterTemplate, so the same
                /// field string appears under two class ids.
                /// </summary>
                public const string Title = "Titel";
            }

            public static class DataTemplate
            {
                public const string ChartData = "ChartData";
            }
        }

        public static class ChartDatePoint
        {
            public const string ClassId = "DYN_CHARTDATEPOINT";

            public static class Fields
            {
                /// <summary>
                /// Inside ChartDatePoint.Fields, the simple name DateTime refers to this string
                /// constant and hides System.DateTime. Code placed in this scope must write
                /// System.DateTime to reach the type. The same holds in the other Fields classes
                /// that declare a DateTime constant.
                /// </summary>
                public const string DateTime = "DatumTijd";
                public const string Value = "Waarde";
                public const string Name = "Naam";
                public const string Description = "Omschrijving";
            }

            public static class DataTemplate
            {
                public const string ChartDatePoint = "ChartDatePoint";
            }
        }

        public static class ChartLinearAxis
        {
            /// <summary>
            /// ChartLinearAxis and ChartTimeAxis share the strings for SuggestedMinimum,
            /// SuggestedMaximum, ShowGridLines and GridLineColor. Only the ClassId separates the
            /// two axis kinds.
            /// </summary>
            public const string ClassId = "DYN_CHARTLINEARAXIS";

            public static class Fields
            {
                public const string SuggestedMinimum = "VoorgesteldMinimum";
                public const string SuggestedMaximum = "VoorgesteldMaximum";
                public const string ShowGridLines = "ToonGridLijnen";
                public const string GridLineColor = "GridLijnKleur";
            }

            public static class DataTemplate
            {
                public const string ChartLinearAxis = "ChartLinearAxis";
            }
        }

        public static class ChartSet
        {
            public const string ClassId = "DYN_CHARTSET";

            public static class Fields
            {
                /// <summary>
                /// The constant is named Color but its string is "LijnKleur". A lookup by the
                /// constant's name instead of its value would miss the field.
                /// </summary>
                public const string Color = "LijnKleur";
                public const string Points = "Punten";
            }

            public static class DataTemplate
            {
                public const string ChartSet = "ChartSet";
            }
        }

        public static class ChartTimeAxis
        {
            public const string ClassId = "DYN_CHARTTIMEAXIS";

            public static class Fields
            {
                public const string SuggestedMinimum = "VoorgesteldMinimum";
                public const string SuggestedMaximum = "VoorgesteldMaximum";
                /// <summary>
                /// "Eenheid" is also the Unit string under ParameterDefinition and ParameterValue.
                /// </summary>
                public const string Unit = "Eenheid";
                public const string ShowGridLines = "ToonGridLijnen";
                public const string GridLineColor = "GridLijnKleur";
                /// <summary>
                /// The strings "HeeftVorige" and "HeeftVolgende" recur under TabularPeriodData with
                /// the same constant names.
                /// </summary>
                public const string HasPreviousFrame = "HeeftVorige";
                public const string HasNextFrame = "HeeftVolgende";
            }

            public static class DataTemplate
            {
                public const string ChartTimeAxis = "ChartTimeAxis";
            }
        }

        public static class DdrObjectRelation
        {
            /// <summary>
            /// Holds one id, two field strings and a single template name.
            /// </summary>
            public const string ClassId = "METINGEN_DDROBJRL";

            public static class Fields
            {
                public const string Questionnaire = "Vragenlijst";
                public const string Description = "Omschrijving";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// Template names here are full strings, not built by joining parts. A change must
                /// be made in this literal itself.
                /// </summary>
                public const string DdrObjectRelationForQuestionnaireList = "DdrObjectRelationForQuestionnaireList";
            }
        }
        
        public static class DecimalsDisplayDefinition
        {
            /// <summary>
            /// InputEditFluidIn and InputEditFluidOut each name a field "WeergaveDecimalenObject"
            /// under the constant DecimalsDisplayDefinition. The field names match this class's
            /// name, but this file defines only the two decimal-count strings for it.
            /// </summary>
            public const string ClassId = "METINGEN_WRGVDECIMA";

            public static class Fields
            {
                /// <summary>
                /// VolumeIn and VolumeOut are separate strings, "DecimalenVolumeIn" and
                /// "DecimalenVolumeUit". Code that reads one does not get the other.
                /// </summary>
                public const string VolumeIn = "DecimalenVolumeIn";
                public const string VolumeOut = "DecimalenVolumeUit";
            }
        }
        
        
        public static class DisplayAction
        {
            /// <summary>
            /// Holds the identifiers for how an action is shown, including its period, reminder and
            /// message settings.
            /// </summary>
            public const string ClassId = "METINGEN_WRGVACTIE";

            public static class Fields
            {
                public const string ShowAction = "ActieTonen";
                public const string FixedExecutionTime = "VasteUitvoerTijd";
                public const string ActionDescription = "ActieOmschrijving";
                public const string CancelOnClose = "AnnulerenBijAfsluitenEvent";
                /// <summary>
                /// Only ReminderPeriodUnit and PeriodUnit have string values that start with two
                /// underscores. Those characters are part of the value and must be kept when
                /// matching.
                /// </summary>
                public const string ReminderPeriodUnit = "__HerinneringPeriodeEenheid";
                public const string ReminderPeriod = "HerinneringPeriode";
                public const string Reminder = "Herinnering";
                public const string PeriodUnit = "__PeriodeEenheid";
                public const string Period = "Periode";
                public const string Message = "Melding";
                public const string HasAction = "HeeftActie";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// The template name equals the simple class name "DisplayAction", unlike several
                /// other entries whose template names carry extra words.
                /// </summary>
                public const string DisplayAction = "DisplayAction";
            }
        }

        public static class DraftMeasurementSessionInsertedMaterial
        {
            /// <summary>
            /// Unlike most entries, the field strings in this draft material class are English.
            /// Most equal their constant names exactly; Definition and Template are the exceptions.
            /// </summary>
            public const string ClassId = "METINGEN_MEASESIMD";

            public static class Fields
            {
                /// <summary>
                /// The string is "MaterialObject", while
                /// MeasurementSessionInsertedMaterial.Fields.Definition and
                /// InputTemplate.Fields.Definition use "MateriaalObject". A field string taken from
                /// the draft class therefore does not name the same field on those classes.
                /// </summary>
                public const string Definition = "MaterialObject";
                public const string Template = "MaterialTemplate";

                public const string Description = "Description";
                public const string Brand = "Brand";
                public const string ShowPosition = "ShowPosition";
                public const string PositionObject = "PositionObject";
                public const string ParentMaterial = "ParentMaterial";
                public const string AmountOfLines = "AmountOfLines";
                public const string StartDateTime = "StartDateTime";
                public const string EndDateTime = "EndDateTime";

                /// <summary>
                /// InsertedBy, Assistant and Supervisor pair with the CanSelect strings below and
                /// with the Selectable...Users strings of InsertedMaterialTemplate. They are three
                /// separate strings in each group.
                /// </summary>
                public const string InsertedBy = "InsertedBy";
                public const string Assistant = "Assistant";
                public const string Supervisor = "Supervisor";
                public const string External = "External";

                public const string CanSelectInsertedBy = "CanSelectInsertedBy";
                public const string CanSelectAssistant = "CanSelectAssistant";
                public const string CanSelectSupervisor = "CanSelectSupervisor";

                public const string Number = "Number";
                public const string Comment = "Comment";

                /// <summary>
                /// ActivityObject, RequestingPhysician, ExecutingPhysician and Article are English
                /// here. SessionEvent uses "Aanvrager" and "Uitvoerder" for its physician fields.
                /// </summary>
                public const string ActivityObject = "ActivityObject";
                public const string RequestingPhysician = "RequestingPhysician";
                public const string ExecutingPhysician = "ExecutingPhysician";
                public const string Article = "Article";
            }

            public static class DataTemplate
            {
                public const string DraftSessionInsertedMaterial = "DraftSessionInsertedMaterial";
            }
        }

        public static class EditableMeasurement
        {
            /// <summary>
            /// Date and Time are two separate field strings here. Measurements, by contrast, lists
            /// MeasureDate, MeasureTime and a combined MeasurementDateTime.
            /// </summary>
            public const string ClassId = "METINGEN_EDITMEAS";

            public static class Fields
            {
                public const string MeasurementObject = "MeasurementObject";
                /// <summary>
                /// Field strings are plain English and identical to the constant names.
                /// </summary>
                public const string MeasurementParamTemplates = "MeasurementParamTemplates";

                public const string Date = "Date";
                public const string Time = "Time";
            }

            public static class DataTemplate
            {
                public const string EditableMeasurement = "EditableMeasurement";
            }
        }

        public static class EventTemplate
        {
            /// <summary>
            /// Holds an event template's id, four field strings and one template name.
            /// </summary>
            public const string ClassId = "METINGEN_SJABEVENT";

            public static class Fields
            {
                /// <summary>
                /// The same two Hide...Physician strings are also declared under
                /// InsertedMaterialTemplate.Fields.
                /// </summary>
                public const string HideRequestingPhysician = "HideRequestingPhysician";
                public const string HideExecutingPhysician = "HideExecutingPhysician";
                public const string DdrOverviewTemplate = "DdrOverviewTemplate";
                public const string StandardQuestionnaire = "StandardQuestionnaire";
            }

            public static class DataTemplate
            {
                public const string EventTemplatePhysicians = "EventTemplatePhysicians";
            }
        }

        public static class EventType
        {
            public const string ClassId = "METINGEN_TYPEVENT";

            public static class Fields
            {
                /// <summary>
                /// "Code" is the field string for EventType, MeasurementCombinedTemplate,
                /// MeasurementTemplate, ParameterDefinition and ParameterValue alike.
                /// </summary>
                public const string Code = "Code";
                public const string Description = "Omschrijving";
            }

            public static class DataTemplate
            {
                public const string EventType = "EventType";
            }
        }

        public static class FluidInTemplate
        {
            /// <summary>
            /// FluidInTemplate and FluidOutTemplate have the same two field constants with the same
            /// English strings. Only their class ids differ.
            /// </summary>
            public const string ClassId = "METINGEN_SJABFLUADM";

            public static class Fields
            {
                /// <summary>
                /// "Questionnaires" and "StandardQuestionnaire" are the English values.
                /// InputEditFluidOut gives the same constant names the Dutch strings
                /// "GekoppeldeVragenlijsten" and "StandaardVragenlijst". Code should always go
                /// through the owning class and not assume one string per constant name.
                /// </summary>
                public const string Questionnaires = "Questionnaires";
                public const string StandardQuestionnaire = "StandardQuestionnaire";
            }
        }

        public static class FluidInType
        {
            /// <summary>
            /// FluidInType and FluidOutType each define only their ClassId and a Description of
            /// "Omschrijving".
            /// </summary>
            public const string ClassId = "METINGEN_TYPFBIN";

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        public static class FluidOutTemplate
        {
            public const string ClassId = "METINGEN_SJABFLO";

            public static class Fields
            {
                public const string Questionnaires = "Questionnaires";
                public const string StandardQuestionnaire = "StandardQuestionnaire";
            }
        }

        public static class FluidOutType
        {
            public const string ClassId = "METINGEN_TYPFBOUT";

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        public static class InputEditEvents
        {
            /// <summary>
            /// Holds the identifiers for events that can be entered or edited, together with three
            /// template names.
            /// </summary>
            public const string ClassId = "METINGEN_INVEVENT";

            public static class Fields
            {
                /// <summary>
                /// "Is_Timer" and "Lijnevent" are repeated verbatim as IsTimer and IsLineEvent
                /// under SessionEvent.Fields.
                /// </summary>
                public const string IsTimer = "Is_Timer";
                public const string IsLineEvent = "Lijnevent";
                public const string Description = "Omschrijving";
                public const string EventTypeObject = "EventTypeObject";
                public const string Expired = "Vervallen";
                /// <summary>
                /// "GeenInvoerScherm" is the same string that InputEditFluidOut declares as
                /// NoInput. Different constant names can carry one field string.
                /// </summary>
                public const string NoInputScreen = "GeenInvoerScherm";
            }

            public static class DataTemplate
            {
                public const string InputEditEventForEventDetails = "InputEditEventForEventDetails";
                public const string InputEditEventForAdd = "InputEditEventForAdd";
                /// <summary>
                /// Three separate template names exist for this one class, one per use listed by
                /// the constant names.
                /// </summary>
                public const string EventDefinitionForMobileMenu = "EventDefinitionForMobileMenu";
            }
        }

        public static class InputEditFluidIn
        {
            /// <summary>
            /// Holds the identifiers for a fluid administration that can be entered or edited, with
            /// the most field strings of the fluid classes.
            /// </summary>
            public const string ClassId = "METINGEN_INVFBIN";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string ShowOfferedVolume = "ShowOfferedVolume";
                public const string LineInfusion = "Lijninfuus";
                /// <summary>
                /// DefaultVolume maps to "Volume" here, whereas InputEditFluidOut.DefaultVolume
                /// maps to "StandaardVolume". The same constant name gives different strings per
                /// class.
                /// </summary>
                public const string DefaultVolume = "Volume";
                public const string AdministrationMethodMandatory = "InvoerenMethodeVerplicht";
                public const string VolumePresets = "VolumeReeks";
                /// <summary>
                /// DefaultAdministrationMethodCode ("ToedieningsMethode") and
                /// DefaultAdministrationMethod ("ToedieningsMethodeObject") are two separate
                /// fields. The second string equals the AdministrationMethod field of
                /// SessionFluidIn and SessionFluidOut.
                /// </summary>
                public const string DefaultAdministrationMethodCode = "ToedieningsMethode";
                public const string DefaultAdministrationMethod = "ToedieningsMethodeObject";
                public const string DecimalsDisplayDefinition = "WeergaveDecimalenObject";
                public const string UnitVolumeDefinition = "EenheidVolumeObject";
                public const string StandardQuestionnaire = "StandardQuestionnaire";
                public const string Questionnaires = "Questionnaires";
                public const string PrefillMaterial = "MateriaalVoorvullen";
                public const string IsOldPDMSObject = "IsOldPDMSObject";
                public const string AvailableMethods = "AvailableMethods";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// Three template strings are listed. They differ only by a trailing "2" or "3" on
                /// the second and third.
                /// </summary>
                public const string InputEditFluidAdministration = "InputEditFluidAdministration";
                public const string InputEditFluidAdministration2 = "InputEditFluidAdministration2";
                public const string InputEditFluidAdministration3 = "InputEditFluidAdministration3";
            }
        }

        public static class InputEditFluidOut
        {
            /// <summary>
            /// Holds the identifiers for a fluid loss that can be entered or edited.
            /// </summary>
            public const string ClassId = "METINGEN_INVFBOUT";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string Cumulative = "Cumulatief";
                public const string Continuous = "Doorlopend";
                public const string DefaultVolume = "StandaardVolume";
                /// <summary>
                /// "MetEindtijd" here differs in letter case from SessionFluidOut's "MetEindTijd".
                /// An ordinal, case-sensitive comparison treats the two as different strings.
                /// </summary>
                public const string WithEndTime = "MetEindtijd";
                public const string NoInput = "GeenInvoerScherm";
                public const string MethodMandatory = "InvoerenMethodeVerplicht";
                public const string PreFillMaterial = "MateriaalVoorvullen";
                public const string AdministrationMethod = "ToedieningsMethodeObject";
                public const string StandardUnit = "StandaardEenheidObject";
                public const string StandardQuestionnaire = "StandaardVragenlijst";
                public const string Questionnaires = "GekoppeldeVragenlijsten";
                public const string DecimalsDisplayDefinition = "WeergaveDecimalenObject";
                public const string AvailablePositionMethods = "AvailablePositionMethods";
            }

            public static class DataTemplate
            {
                public const string InputEditFluidLoss = "InputEditFluidLoss";
            }
        }

        public static class InputRangeObject
        {
            /// <summary>
            /// Four pairs of low and high limits are named. The first pair has no number suffix,
            /// and the next pairs go from 2 to 4.
            /// </summary>
            public const string ClassId = "METINGEN_WRGVALARMGR";

            public static class Fields
            {
                public const string Active = "Actief";
                public const string LowLimit = "LowLimit";
                public const string HighLimit = "HighLimit";
                public const string LowLimit2 = "LowLimit2";
                public const string HighLimit2 = "HighLimit2";
                public const string LowLimit3 = "LowLimit3";
                public const string HighLimit3 = "HighLimit3";
                public const string LowLimit4 = "LowLimit4";
                public const string HighLimit4 = "HighLimit4";
            }
        }

        public static class InputTemplate
        {
            /// <summary>
            /// Holds an input template's id and three field strings.
            /// </summary>
            public const string ClassId = "METINGEN_INVSJABL";

            public static class Fields
            {
                public const string Definition = "MateriaalObject";
                public const string ExtendedDescription = "UitgebreideOmschrijving";
                /// <summary>
                /// The value "KoppelID" ends in upper-case "ID" while the constant is KoppelId. The
                /// string must be used as written.
                /// </summary>
                public const string KoppelId = "KoppelID";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// This template string equals
                /// MeasurementSessionInsertedMaterial.DataTemplate.ForSelection, so both constants
                /// select the same template name.
                /// </summary>
                public const string ForSelection = "SessionInsertedMaterialsForSelection";
            }
        }

        public static class InsertedMaterialDefinition
        {
            /// <summary>
            /// Holds the identifiers for an inserted material definition.
            /// </summary>
            public const string ClassId = "METINGEN_INGBEMAT";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string InputTemplates = "InputTemplates";
                public const string AvailableBrands = "BeschikbareMerken";
                public const string ActivePositions = "ActievePosities";
                public const string HasParentMaterials = "HasParentMaterials";
                public const string WithLineRegistration = "MetLijnenRegistratie";
                /// <summary>
                /// RegistrationType and RegistrationTypeObject are two different strings. The
                /// second adds "Object" to the first, a pattern also used by other field pairs in
                /// this file.
                /// </summary>
                public const string RegistrationType = "RegistratieSoort";
                public const string RegistrationTypeObject = "RegistratieSoortObject";
                public const string SingleUse = "SingleUse";
                public const string CanBeExternal = "CanBeExternal";
            }
            public static class DataTemplate
            {
                public const string InsertedMaterialDefinition = "InsertedMaterialDefinition";
            }
        }

        public static class InsertedMaterialPositionRelation
        {
            /// <summary>
            /// Only the field string "PositieObject" is listed under Fields.
            /// </summary>
            public const string ClassId = "METINGEN_INGMPREL";

            public static class Fields
            {
                public const string PositionObject = "PositieObject";
            }
        }

        public static class InsertedMaterialTemplate
        {
            /// <summary>
            /// Only the field strings are listed, with no template name.
            /// </summary>
            public const string ClassId = "METINGEN_SJABMAT";

            public static class Fields
            {
                public const string HideRequestingPhysician = "HideRequestingPhysician";
                public const string HideExecutingPhysician = "HideExecutingPhysician";
                public const string MainArticle = "MainArticle";
                public const string SelectableArticles = "SelectableArticles";

                /// <summary>
                /// Three Selectable...Users strings, one each for the InsertedBy, Assistant and
                /// Supervisor roles named in the draft material class.
                /// </summary>
                public const string SelectableInsertedByUsers = "SelectableInsertedByUsers";
                public const string SelectableAssistantUsers = "SelectableAssistantUsers";
                public const string SelectableSupervisorUsers = "SelectableSupervisorUsers";

                public const string Questionnaires = "Questionnaires";
                public const string StandardQuestionnaire = "StandardQuestionnaire";
            }
        }

        public static class LocationCoupling
        {
            /// <summary>
            /// "METINGEN_MEETKOPP" is also MeasurementTemplateType.ClassId, and "ObjectLogic" is
            /// also MeasurementTemplateType.Fields.ContextClassId. Both entries address one class
            /// id and one field string under different names.
            /// </summary>
            public const string ClassId = "METINGEN_MEETKOPP";

            public static class Fields
            {
                public const string ObjectLogic = "ObjectLogic";
            }

            /// <summary>
            /// This group is named DataTemplates, plural, unlike the DataTemplate groups elsewhere.
            /// References must use this exact name to compile.
            /// </summary>
            public static class DataTemplates
            {
                public const string LocationCouplingObjectLogic = "LocationCouplingObjectLogic";
            }
        }

        public static class MaterialBrand
        {
            /// <summary>
            /// Only the class id is listed here.
            /// </summary>
            public const string ClassId = "METINGEN_MATBRAND";
        }

        public static class MeasurementCombinedTemplate
        {
            /// <summary>
            /// TypeObject and TypeId use the same strings as in MeasurementTemplate, "KoppelObject"
            /// and "KoppelID".
            /// </summary>
            public const string ClassId = "METINGEN_SJABVERZ";

            public static class Fields
            {
                public const string Code = "Code";
                public const string Description = "Omschrijving";
                public const string MeasurementTemplates = "MetingenSjablonen";
                public const string TypeObject = "KoppelObject";
                public const string TypeId = "KoppelID";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// MobileTemplateV2 differs from MobileTemplate only by a trailing "2" in its
                /// value.
                /// </summary>
                public const string MobileTemplate = "MeasurementCombinedTemplateMobile";
                public const string MobileTemplateV2 = "MeasurementCombinedTemplateMobile2";
                public const string TemplateCollectionTabular = "TemplateCollectionTabular";
            }
        }

        public static class MeasurementCombinedTemplateContent
        {
            /// <summary>
            /// TemplateObject is "SjabloonObject", the same string as Measurements.Fields.Template.
            /// Order is the separate field "Volgorde".
            /// </summary>
            public const string ClassId = "METINGEN_SJAVZINH";

            public static class Fields
            {
                public const string Order = "Volgorde";
                public const string TemplateObject = "SjabloonObject";
            }
        }

        public static class MeasurementParameterTemplate
        {
            /// <summary>
            /// Holds a title string and one field for extended parameter values.
            /// </summary>
            public const string ClassId = "METINGEN_METPARSJA";

            public static class Fields
            {
                public const string Title = "Titel";
                public const string ParameterValuesExtended = "ParameterValuesExtended";
            }
        }

        public static class MeasurementSession
        {
            /// <summary>
            /// Only the session class id is defined.
            /// </summary>
            public const string ClassId = "METINGEN_MEETSESS";
        }

        public static class MeasurementSessionInsertedLine
        {
            /// <summary>
            /// Holds the id of an inserted line and its Description string.
            /// </summary>
            public const string ClassId = "METINGEN_SESSINGL";

            public static class Fields
            {
                public const string Description = "Omschrijving";
            }
        }

        public static class MeasurementSessionInsertedMaterial
        {
            /// <summary>
            /// Holds the identifiers for material inserted in a session.
            /// </summary>
            public const string ClassId = "METINGEN_SESSINGM";

            public static class Fields
            {
                public const string Definition = "MateriaalObject";
                public const string Template = "MaterialTemplate";
                public const string Description = "Omschrijving";
                /// <summary>
                /// "Beantwoordingen" is also the AnswerSets string for SessionEvent, SessionFluidIn
                /// and SessionFluidOut.
                /// </summary>
                public const string AnswerSets = "Beantwoordingen";
            }

            public static class DataTemplate
            {
                public const string ForSelection = "SessionInsertedMaterialsForSelection";
                public const string QuestionnaireData = "SessionInsertedMaterialQuestionnaireData";
            }
        }

        public static class MeasurementTemplate
        {
            /// <summary>
            /// Holds a measurement template's id, seven field strings and four template names.
            /// </summary>
            public const string ClassId = "METINGEN_PARSJABL";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string TypeObject = "KoppelObject";
                public const string TypeId = "KoppelID";
                public const string HasCharts = "HeeftGrafieken";
                public const string ParametersNumeric = "ParametersNumeriek";
                public const string Code = "Code";
                /// <summary>
                /// TemplateId maps to "SjabloonCode", a field separate from Code, which maps to
                /// "Code". Mixing them up would read the wrong field.
                /// </summary>
                public const string TemplateId = "SjabloonCode";
            }

            public static class DataTemplate
            {
                public const string MeasurementTemplate = "MeasurementTemplate";
                public const string MeasurementTemplateMobile = "MeasurementTemplateMobile";
                public const string MeasurementTemplateMobileV2 = "MeasurementTemplateMobile2";
                public const string ParameterTemplateTabular = "ParameterTemplateTabular";
            }
        }

        public static class MeasurementTemplateCollectionCombination
        {
            /// <summary>
            /// Holds a collection combination's id, four field strings and one default template
            /// name.
            /// </summary>
            public const string ClassId = "METINGEN_SJABVRZC";

            public static class Fields
            {
                /// <summary>
                /// Inside Fields, the simple name ClassId resolves to this "ClassID" string and not
                /// to the outer "METINGEN_SJABVRZC". Code in this scope must qualify the outer
                /// constant to reach the class id.
                /// </summary>
                public const string ClassId = "ClassID";
                public const string ObjectId = "ObjectID";
                public const string Description = "Omschrijving";
                /// <summary>
                /// DataSourceType maps to "KoppelID", the same string that MeasurementTemplate and
                /// MeasurementCombinedTemplate expose as TypeId.
                /// </summary>
                public const string DataSourceType = "KoppelID";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// The constant is named DefaultTemplate, while its value is
                /// "MeasurementInputTemplate".
                /// </summary>
                public const string DefaultTemplate = "MeasurementInputTemplate";
            }
        }

        public static class MeasurementTemplateParameters
        {
            /// <summary>
            /// DataTemplate is declared before Fields here. Declaration order of nested classes has
            /// no effect in C#.
            /// </summary>
            public const string ClassId = "METINGEN_SJAPARAM";

            public static class DataTemplate
            {
                public const string MeasurementTemplateParameters = "MeasurementTemplateParameters";
            }
            public static class Fields
            {
                public const string DisplayOptions = "DisplayOptiesObject";
                public const string Parameter = "ParameterObject";
            }
        }

        public static class MeasurementTemplateType
        {
            /// <summary>
            /// This class id is equal to LocationCoupling.ClassId.
            /// </summary>
            public const string ClassId = "METINGEN_MEETKOPP";

            public static class Fields
            {
                /// <summary>
                /// ContextClassId maps to "ObjectLogic", a field string, and not to a class id.
                /// </summary>
                public const string ContextClassId = "ObjectLogic";
                public const string Description = "Omschrijving";
            }

            public static class DataTemplate
            {
                public const string MeasurementTemplateType = "MeasurementTemplateType";
            }
        }

        public static class Measurements
        {
            public const string ClassId = "METINGEN_METINGEN";
            /// <summary>
            /// The draft id is the regular class id with a trailing "D", the same pattern
            /// SessionEvent uses. Choosing between ClassId and DraftClassId falls to the caller.
            /// </summary>
            public const string DraftClassId = "METINGEN_METINGEND";

            public static class Fields
            {
                public const string MeasureDate = "MeetDatum";
                public const string MeasureTime = "MeetTijd";
                /// <summary>
                /// Three time fields exist: MeasureDate and MeasureTime separately, and
                /// MeasurementDateTime combined.
                /// </summary>
                public const string MeasurementDateTime = "MeetDatumTijd";
                public const string Template = "SjabloonObject";
                /// <summary>
                /// Values maps to "ValuesAsCollection", not to "Values" as in PageableMeasurements.
                /// </summary>
                public const string Values = "ValuesAsCollection";
            }

            public static class DataTemplate
            {
                public const string Default = "MeasurementsTemplate";
            }
            public static class Commands
            {
                /// <summary>
                /// Command strings are dotted names. Update maps to the "edit" suffix and Delete to
                /// "delete".
                /// </summary>
                public const string Update = "commands.metingen.edit";
                public const string Delete = "commands.metingen.delete";
            }
        }
        public static class MeasurementsTabularValue
        {
            /// <summary>
            /// Holds the id of a tabular value and three English field strings.
            /// </summary>
            public const string ClassId = "METINGEN_METTABVAL";

            public static class Fields
            {
                public const string TemplateParameter = "TemplateParameter";
                public const string TabularText = "TabularText";
                public const string ObjectToEdit = "ObjectToEdit";
            }
        }


        public static class PageableMeasurements
        {
            /// <summary>
            /// Holds a pageable measurement's id, two field strings and one template name.
            /// </summary>
            public const string ClassId = "METINGEN_METPAGEABLE";

            public static class Fields
            {
                public const string DateTime = "DateTime";
                public const string Values = "Values";
            }

            public static class DataTemplate
            {
                public const string TabularMeasurements = "TabularMeasurements";
            }
        }
        public static class ParameterCategory
        {
            /// <summary>
            /// ParentCategory is a field of the category class, alongside its Description.
            /// </summary>
            public const string ClassId = "METINGEN_PARAMCAT";

            public static class Fields
            {
                public const string ParentCategory = "ParentCategory";
                public const string Description = "Omschrijving";
            }

            public static class DataTemplate
            {
                public const string Default = "MeasurementParameterCategory";
                /// <summary>
                /// Default_v2 differs from Default only by a trailing "2" in its value.
                /// </summary>
                public const string Default_v2 = "MeasurementParameterCategory2";
            }
        }

        public static class ParameterDefinition
        {
            /// <summary>
            /// Holds a parameter definition's id, its field strings, its type codes and two
            /// template names.
            /// </summary>
            public const string ClassId = "METINGEN_PARAMS";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string ParameterTypeCode = "ParamTypeCode";
                public const string Code = "Code";
                public const string Unit = "Eenheid";
                public const string ParamUnit = "ParamEenheid";
                public const string Decimals = "Decimalen";
                public const string HasOptionList = "MetKeuzeLijst";
                public const string OptionList = "KeuzeLijst";
                public const string OptionListLeft = "KeuzeLijstLeft";
                public const string TextOptionEnabled = "MetVrijeTekst";
                /// <summary>
                /// CategoryId ("CategorieCode") and Category ("Categorie") are separate fields.
                /// </summary>
                public const string CategoryId = "CategorieCode";
                public const string Category = "Categorie";
                public const string Label = "ParamLabel";
                public const string HideScore = "ScoreAfschermen";
                public const string StandardOption = "StandaardKeuze";
                public const string IsCalculated = "IsCalculated";
                public const string IsScore = "IsScore";
                /// <summary>
                /// AlternativeInputRanges is one field, and InputRangeObject1 to 3 are three more
                /// separate fields.
                /// </summary>
                public const string AlternativeInputRanges = "InvoerGrenzen";
                public const string InputRangeObject1 = "InvoerGrens1Object";
                public const string InputRangeObject2 = "InvoerGrens2Object";
                public const string InputRangeObject3 = "InvoerGrens3Object";
            }

            public static class Types
            {
                /// <summary>
                /// Six one-character type codes, each distinct: "N", "D", "T", "P", "S" and "B".
                /// For example, a type code of "P" matches Pressure only. Five of these names,
                /// Single, Double, Triple, Pressure and Text, recur in the nested Paramater...Value
                /// classes under ParameterValue.
                /// </summary>
                public const string Single = "N";
                public const string Double = "D";
                public const string Triple = "T";
                public const string Pressure = "P";
                public const string Text = "S";
                public const string Boolean = "B";
            }

            public static class DataTemplate
            {
                public const string ParameterDefinition = "ParameterDefinition";
                /// <summary>
                /// ParameterDefinition_v2 differs from ParameterDefinition only by a trailing "2".
                /// </summary>
                public const string ParameterDefinition_v2 = "ParameterDefinition2";
            }
        }

        public static class ParameterDisplayInput
        {
            /// <summary>
            /// Holds the id of a parameter's display and input settings and its field strings.
            /// </summary>
            public const string ClassId = "METINGEN_PRMDISPINP";

            public static class Fields
            {
                /// <summary>
                /// The Show, Mandatory and Newline strings are numbered per value. Newline starts
                /// at Value2, and ReadOnly is listed only for Value1 and Value4.
                /// </summary>
                public const string ShowValue1 = "Value1Show";
                public const string ShowValue2 = "Value2Show";
                public const string ShowValue3 = "Value3Show";
                public const string ShowValue4 = "Value4Show";
                public const string Value1Mandatory = "Value1Verplicht";
                public const string Value2Mandatory = "Value2Verplicht";
                public const string Value3Mandatory = "Value3Verplicht";
                public const string Value4Mandatory = "Value4Verplicht";
                public const string ExtraInfoMandatory = "Value4Verplicht";
                public const string AlternateLabel = "AfwijkendLabel";
                public const string AutoCalcMean = "AutoCalcMean";
                public const string ShowOnlyVariantValues = "ShowOnlyDiffent";
                public const string Value1ReadOnly = "Value1ReadOnly";
                public const string Value4ReadOnly = "Value4ReadOnly";
                /// <summary>
                /// The string "ValueOpY-As" contains a hyphen. It must be used exactly, as a
                /// string, when naming this field.
                /// </summary>
                public const string ValueOnYAxis = "ValueOpY-As";
                public const string ArteryCalcMean = "ArterieCalcMean";
                /// <summary>
                /// "Decimalen" is also the string of ParameterDefinition.Decimals and
                /// ParameterValueExtended.NumDecimals.
                /// </summary>
                public const string NumDecimalsToDisplay = "Decimalen";
                public const string ShowTabularOnly = "AlleenTabulairTonen";
                public const string Value2Newline = "Value2NewLine";
                public const string Value3Newline = "Value3NewLine";
                public const string Value4Newline = "Value4NewLine";
                public const string AutoCalcMeanCanEdit = "AutoCalcMeanCanEdit";
                public const string LeftAlign = "LeftAlign";
                public const string ShowMarkerValue = "ShowMarkerValue";
                public const string ShowClipValue = "ClipValue";
                public const string OnlySaveValue4WithValue = "OnlySaveWithValue";
                public const string Value4StandardChoiceObject = "StandaardKeuzeObject";
            }
        }

        public static class ParameterOptions
        {
            /// <summary>
            /// Holds the id of parameter options and one field string.
            /// </summary>
            public const string ClassId = "METINGEN_PARAMOPT";

            public static class Fields
            {
                public const string OptionsObject = "OptionsObject";
            }
        }

        public static class ParameterValue
        {
            /// <summary>
            /// Holds a parameter value's id, its field strings, one template name and the nested
            /// value classes below.
            /// </summary>
            public const string ClassId = "METINGEN_PARAMVALUE";

            public static class Fields
            {
                public const string Code = "Code";
                public const string Unit = "Eenheid";
                /// <summary>
                /// Value1 to Value3 map to the upper-case "DATA1" to "DATA3", with Float1 to Float3
                /// and Boolean1 alongside. ParameterValueExtended repeats "DATA1", "BOOLEAN1" and
                /// "FLOAT1" to "FLOAT3".
                /// </summary>
                public const string Value1 = "DATA1";
                public const string Value2 = "DATA2";
                public const string Value3 = "DATA3";
                public const string Boolean1 = "BOOLEAN1";
                public const string Float1 = "FLOAT1";
                public const string Float2 = "FLOAT2";
                public const string Float3 = "FLOAT3";
                public const string ExtraInfo = "ExtraInfo";
                public const string Valid = "Valid";
                public const string AutoCalcMean = "AutoCalcMean";
                public const string ParameterObject = "ParameterObject";
                public const string ValueAsText = "ValueAsText";
            }

            public static class DataTemplate
            {
                public const string ParameterValue = "ParameterValue";
            }

            /// <summary>
            /// Each nested Paramater...Value class has its own ClassId under the METINGEN_PARAM
            /// prefix and its own template name. The template values are spelled "Parameter", while
            /// the class and constant names use "Paramater".
            /// </summary>
            public static class ParamaterDoubleValue
            {
                public const string ClassId = "METINGEN_PARAMDOUBLE";

                public static class DataTemplate
                {
                    public const string ParamaterDoubleValue = "ParameterDoubleValue";
                }
            }

            public static class ParamaterPressureValue
            {
                public const string ClassId = "METINGEN_PARAMPRESS";

                public static class DataTemplate
                {
                    public const string ParamaterPressureValue = "ParameterPressureValue";
                }
            }

            public static class ParamaterSingleValue
            {
                public const string ClassId = "METINGEN_PARAMSINGLE";

                public static class DataTemplate
                {
                    public const string ParameterSingleValue = "ParameterSingleValue";
                }
            }

            public static class ParamaterTextValue
            {
                public const string ClassId = "METINGEN_PARAMTEXT";

                public static class DataTemplate
                {
                    public const string ParamaterTextValue = "ParameterTextValue";
                }
            }

            public static class ParamaterTripleValue
            {
                public const string ClassId = "METINGEN_PARAMTRIPLE";

                public static class DataTemplate
                {
                    public const string ParamaterTripleValue = "ParameterTripleValue";
                }
            }
        }

        public static class ParameterValueExtended
        {
            /// <summary>
            /// Holds the id, field strings, one numeric constant and one template name for extended
            /// parameter values.
            /// </summary>
            public const string ClassId = "METINGEN_PARVALEXT";

            public static class Fields
            {
                public const string ParameterObject = "ParameterObject";
                public const string ParameterOptions = "ParamOptions";
                public const string IsCalculation = "IsCalculation";
                public const string NumDecimals = "Decimalen";
                public const string LabelCaption = "LabelCaption";
                public const string UnitCaption = "UnitCaption";
                public const string Float1 = "FLOAT1";
                public const string Float2 = "FLOAT2";
                public const string Float3 = "FLOAT3";

                public const string ExtraInfo = "ExtraInfo";
                public const string ExtraInfoObject = "ExtraInfoObject";
                public const string Data1 = "DATA1";
                public const string CalcValue = "CalcValue";
                public const string Boolean1 = "BOOLEAN1";
            }

            /// <summary>
            /// The only numeric constant in the file, a double. As a const it is copied into
            /// callers, and any equality test against it compares exact double values.
            /// </summary>
            public const double ValueInvalid = 2147482624.0;

            public static class DataTemplate
            {
                public const string ParameterValueExtendedValueSaveResult = "ParameterValueExtendedValueSaveResult";
            }
        }

        public static class QuestionnaireOptionList
        {
            /// <summary>
            /// The option list classes use the VRLIJST_ prefix, while their template names start
            /// with "Measurement".
            /// </summary>
            public const string ClassId = "VRLIJST_KEUZEDEF";

            public static class Fields
            {
                /// <summary>
                /// Holds the single field string "KeuzeItemsZonderVervallen".
                /// </summary>
                public const string OptionItemsWithoutLapsed = "KeuzeItemsZonderVervallen";
            }

            public static class DataTemplate
            {
                public const string Mobile = "MeasurementOptionListMobile";
            }
        }

        public static class QuestionnaireOptionListItem
        {
            public const string ClassId = "VRLIJST_KEUZELST";

            public static class Fields
            {
                public const string Score = "Score";
                public const string Description = "Omschrijving";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// This template name is the item-level counterpart of QuestionnaireOptionList's
                /// "MeasurementOptionListMobile".
                /// </summary>
                public const string Mobile = "MeasurementOptionListItemMobile";
            }
        }

        public static class SessionEvent
        {
            /// <summary>
            /// DraftClassId is ClassId with a trailing "D", as in Measurements.
            /// </summary>
            public const string ClassId = "METINGEN_EVENTS";
            public const string DraftClassId = "METINGEN_EVENTSD";

            public static class DataTemplate
            {
                public const string SessionEvent = "SessionEvent";
                public const string SessionEventDetails = "SessionEventDetails";
                /// <summary>
                /// SessionEventDetails2 differs from SessionEventDetails only by a trailing "2".
                /// </summary>
                public const string SessionEventDetails2 = "SessionEventDetails2";
                public const string DraftEventForRegistration = "DraftEventForRegistration";
            }

            public static class Fields
            {
                public const string EventTemplate = "EventTemplate";
                public const string Description = "Omschrijving";
                public const string EventTypeObject = "EventTypeObject";
                public const string IsLineEvent = "Lijnevent";
                public const string IsTimer = "Is_Timer";
                public const string EventDurationAsText = "EventDuurAlsTekst";
                public const string EventDateTime = "EventDatumTijd";
                public const string EndDateTime = "EindDatumTijd";
                /// <summary>
                /// FirstAnswerSet ("EersteBeantwoording") and AnswerSets ("Beantwoordingen") are
                /// separate fields. SessionFluidOut uses the same pair of strings.
                /// </summary>
                public const string FirstAnswerSet = "EersteBeantwoording";
                public const string AnswerSets = "Beantwoordingen";
                public const string RequiresPhysician = "AanvragerVerplicht";
                public const string TimerHistory = "TimerHistorie";
                public const string ActionObject = "ActieObject";
                public const string EventObject = "EventObject";
                public const string Closed = "Afgesloten";
                public const string TimerPaused = "TimerPaused";
                public const string Remark = "Opmerking";
                /// <summary>
                /// The physician fields are the Dutch strings "Aanvrager" and "Uitvoerder". The
                /// constant names here are RequestingPhysician and PerformingPhysician.
                /// </summary>
                public const string RequestingPhysician = "Aanvrager";
                public const string PerformingPhysician = "Uitvoerder";
                /// <summary>
                /// These two strings are English and equal to their constant names, unlike most
                /// other fields of this class.
                /// </summary>
                public const string CloseActivityAware = "CloseActivityAware";
                public const string SourceMeasurementSessionEvents = "SourceMeasurementSessionEvents";
            }
        }

        public static class SessionFluidIn
        {
            /// <summary>
            /// Holds the identifiers for a fluid administration recorded in a session.
            /// </summary>
            public const string ClassId = "METINGEN_FLUIDIN";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string GenericName = "GeneriekeNaam";
                /// <summary>
                /// FluidAdministrationTemplate maps to "FluidInTemplate", the same text as the
                /// FluidInTemplate class name in this file.
                /// </summary>
                public const string FluidAdministrationTemplate = "FluidInTemplate";
                public const string FluidAdministrationDefinition = "VochtToedieningObject";
                public const string Volume = "Volume";
                public const string AdministrationMethod = "ToedieningsMethodeObject";
                public const string AdministrationMethodObjectDescription = "ToedieningsMethodeObjectOmschrijving";
                public const string Comment = "Opmerking";
                public const string OfferedVolume = "OfferedVolume";
                public const string InsertedMaterial = "IngebrachtMateriaalObject";
                public const string InsertedLine = "IngebrachteLijnObject";
                public const string DateTime = "DatumTijd";
                public const string AnswerSets = "Beantwoordingen";
                public const string Action = "ActieObject";
                /// <summary>
                /// FirstAnswer ("FirstAnswer") and the longer description string are English-led.
                /// SessionFluidOut builds its matching field from "EersteBeantwoording".
                /// </summary>
                public const string FirstAnswer = "FirstAnswer";
                public const string FirstAnswerSetQuestionnaireDescriptionOrName = "FirstAnswerLijstOmschrijvingOfNaam";
            }

            public static class DataTemplate
            {
                public const string FluidAdministrationQuestionnaireData = "FluidAdministrationQuestionnaireData";
                public const string FluidAdministrationQuestionnaireData2 = "FluidAdministrationQuestionnaireData2";
                public const string SessionFluidAdministration = "SessionFluidAdministration";
            }
        }

        public static class SessionFluidOut
        {
            /// <summary>
            /// Holds the identifiers for a fluid loss recorded in a session, with the most field
            /// strings of any class here.
            /// </summary>
            public const string ClassId = "METINGEN_FLUIDOUT";

            public static class Fields
            {
                public const string Description = "Omschrijving";
                public const string FluidLossDefinition = "VochtVerliesObject";
                public const string FluidOutTemplate = "FluidOutTemplate";
                public const string Volume = "Volume";
                /// <summary>
                /// VirtualVolume and VirtualTotalVolume are separate from Volume, so reading
                /// "Volume" yields neither of them.
                /// </summary>
                public const string VirtualVolume = "VirtualVolume";
                public const string VirtualTotalVolume = "VirtualTotalVolume";
                public const string AdministrationMethod = "ToedieningsMethodeObject";
                public const string AdministrationMethodObjectDescription = "ToedieningsMethodeObjectOmschrijving";
                public const string Remark = "Opmerking";
                public const string InsertedMaterial = "IngebrachtMateriaalObject";
                public const string InsertedLine = "IngebrachteLijnObject";
                public const string DateTime = "DatumTijd";
                public const string EndDateTime = "EindDatumTijd";
                public const string Closed = "Afgesloten";
                public const string EndOfChain = "EindeReeks";
                public const string AnswerSets = "Beantwoordingen";
                public const string FirstAnswerSet = "EersteBeantwoording";
                public const string ActionObject = "ActieObject";
                public const string Continuous = "Doorlopend";
                public const string Cumulative = "Cumulatief";
                /// <summary>
                /// Cumulative, CumulativeOwner and IsLastCumulative are three distinct strings. The
                /// last one mixes "IsLast" with the Dutch "Cumulatief".
                /// </summary>
                public const string CumulativeOwner = "CumulatieveEigenaar";
                public const string IsLastCumulative = "IsLastCumulatief";
                public const string WithEndTime = "MetEindTijd";
                /// <summary>
                /// The three calculation weight fields are English strings equal to their constant
                /// names.
                /// </summary>
                public const string UseDosageWeight = "UseDosageWeight";
                public const string CalculationWeight = "CalculationWeight";
                public const string CalculationWeightParameter = "CalculationWeightParameter";
                public const string FirstAnswerSetQuestionnaireDescriptionOrName = "EersteBeantwoordingLijstOmschrijvingOfNaam";
            }

            public static class DataTemplate
            {
                public const string FluidLossQuestionnaireData = "FluidLossQuestionnaireData";
                public const string SessionFluidLoss = "SessionFluidLoss";
                public const string SessionFluidLoss2 = "SessionFluidLoss2";
            }
        }

        public static class TabularData
        {
            /// <summary>
            /// Holds the identifiers for tabular measurement data, one of the DYN_ helper classes.
            /// </summary>
            public const string ClassId = "DYN_MEAS_TABULAR";

            public static class Fields
            {
                /// <summary>
                /// Template maps to "Sjabloon" here, not to the "SjabloonObject" used by
                /// Measurements and MeasurementCombinedTemplateContent.
                /// </summary>
                public const string Template = "Sjabloon";
                public const string CombinedTemplate = "SjabloonVerzameling";
                public const string Measurements = "Metingen";
                public const string PeriodInformation = "PeriodeInformatie";
            }

            public static class DataTemplate
            {
                public const string TabularData = "TabularData";
                public const string TabularData2 = "TabularData2";
                /// <summary>
                /// Three template strings: the base name, one with a trailing "2", and a mobile
                /// variant.
                /// </summary>
                public const string TabularDataMobile = "TabularDataMobile";
            }
        }

        public static class TabularPeriodData
        {
            public const string ClassId = "DYN_MEAS_TABULARPER";

            public static class Fields
            {
                /// <summary>
                /// StartDateTime maps to "BeginDatum" and EndDateTime to "EindDatum", unlike the
                /// "EindDatumTijd" used by Action and SessionEvent.
                /// </summary>
                public const string StartDateTime = "BeginDatum";
                public const string EndDateTime = "EindDatum";
                public const string HasPreviousFrame = "HeeftVorige";
                public const string HasNextFrame = "HeeftVolgende";
            }

            public static class DataTemplate
            {
                public const string TabularPeriodData = "TabularPeriodData";
            }
        }

        public static class ValueAndParameter
        {
            /// <summary>
            /// Holds the id of a value paired with its parameter, with three field strings.
            /// </summary>
            public const string ClassId = "DYN_MEAS_VALUEPARAM";

            public static class Fields
            {
                public const string Template = "Sjabloon";
                public const string Parameter = "Parameter";
                public const string Value = "Waarde";
            }

            public static class DataTemplate
            {
                /// <summary>
                /// The constant is ValueAndParameter, while its value carries a "Measurement"
                /// prefix.
                /// </summary>
                public const string ValueAndParameter = "MeasurementValueAndParameter";
            }
        }
    }
}

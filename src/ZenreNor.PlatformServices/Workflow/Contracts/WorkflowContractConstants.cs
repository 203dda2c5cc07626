/*
 * Holds the string keys that workflow and order code use to address stored data: class
 * identifiers, data template and view names, field names, command names, plugin type ids and
 * global action codes. They are grouped into one nested static class per kind of object, with a
 * numeric value-type enum at the end. Every member is a const or an enum member, so there is no
 * state, no initialisation and no required call order. Const values are copied into each calling
 * assembly at compile time, so changing a value here only takes effect in callers that are
 * rebuilt. Several field strings recur across groups, and those copies only line up while they are
 * edited together.
 */
using System;
using System.Diagnostics.CodeAnalysis;


namespace ZenreNor.PlatformServices.Workflow.Contracts {
  /// <summary>
  /// The nested static classes cannot be instantiated and only scope the names, so callers write
  /// qualified paths such as WorkflowContractConstants.Order.Fields.Department.
  /// </summary>
  public static class WorkflowContractConstants {
    /// <summary>
    /// Both command strings share the prefix "commands.workflowforpatient." as separate literals,
    /// so a change to that prefix must be made in each of them.
    /// </summary>
    public static class Commands {
      public const string CanEditWorkflow = "commands.workflowforpatient.editobject";
      public const string ExecuteWorkflow = "commands.workflowforpatient.execute";
    }
    public static class Departments {
      public const string ClassId = "CSZISLIB_AANVAFD";
    }
    public static class EnvironmentVariable {
      public const string ClassId = "MAPPING_ENVVAR";
    }
    public static class Locations {
      public const string ClassId = "CSZISLIB_LOCCODE";
    }
    /// <summary>
    /// ClassId and DraftClassId are independent literals, here differing by the suffix "_DFT";
    /// OrderNote uses the same suffix but WorkflowData uses "_DT", so a draft id cannot be derived
    /// by appending one fixed suffix.
    /// </summary>
    public static class Order {
      public const string ClassId = "ORDERCOM_ORDER";
      public const string DraftClassId = "ORDERCOM_ORDER_DFT";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplates {
        /// <summary>
        /// The constant is named OrderFields but holds "DraftOrderFieldValues", while
        /// OrderFieldValues below holds "OrderFieldValues"; match on the value, not the name.
        /// </summary>
        public const string OrderFields = "DraftOrderFieldValues";
        public const string Orders_V2 = "Orders_V2";
        public const string Orders_V3 = "Orders_V3";
		public const string Orders_V4 = "Orders_V4";
        public const string DraftOrders_V3 = "DraftOrders_V3";
        public const string DraftOrders_V4 = "DraftOrders_V4";
        public const string ReadOnlyOrder = "ReadOnlyOrder";
        public const string ReadOnlyOrder_V2 = "ReadOnlyOrder_V2";
        public const string ReadOnlyOrder_V3 = "ReadOnlyOrder_V3";
		public const string OrdersForOrderReport = "OrdersForOrderReport";
		public const string OrderFieldValues = "OrderFieldValues";
      }

      /// <summary>
      /// The stored names differ from the C# names, and several repeat OrderField.FieldNames:
      /// Department equals RequestingDepartment, Physician equals RequestingDoctor ("Aanvrager"),
      /// CopyToPhysicians equals DoctorCCs ("ArtsCCs"), and Location, Recipient, Setting and
      /// SettingLinkedObject match too.
      /// </summary>
      public static class Fields {
        public const string Setting = "Setting";
        public const string Department = "AanvragendeAfdeling";
        public const string Location = "Locatie";
        public const string Physician = "Aanvrager";
        public const string CopyToPhysicians = "ArtsCCs";
        /// <summary>
        /// Same string as WorkflowData.Fields.AvailableUserFlowTransitions; the two constants are
        /// separate and only agree while both keep this value.
        /// </summary>
        public const string AvailableUserFlowTransitions = "AvailableUserFlowTransitions";
        public const string WorkflowData = "Workflow";
        public const string Plugins = "Plugins";
        public const string Definition = "Definitie";
        public const string SettingLinkedObject = "SettingLinkedObject";
        public const string Recipient = "Ontvanger";
      }

      public static class Views {
        public const string OrdersView = "OrdersView";
        public const string ReadOnlyOrderView = "ReadOnlyOrderView";
		public const string OrdersPerPatientWidgetView = "OrdersPerPatientWidgetView";
      }
    }

    public static class OrderActivity {
      public const string ClassId = "ORDERCOM_HANDELNG";

      public static class Fields {
        public const string PluginTypeId = "PluginTypeID";
        public const string ParameterObject = "ParameterObject";
      }

      /// <summary>
      /// Ids are six-character, zero-padded strings, so a string comparison treats "000001" and "1"
      /// as different. The values are not contiguous (000001 to 000003, 000015, 000016, 000031,
      /// 000204), so they cannot be enumerated as a numeric range.
      /// </summary>
      public static class PluginTypeIds {
        public const string Lab = "000001";
        public const string Questionnaire = "000002";
        public const string Radiology = "000003";
        public const string Note = "000204";
        public const string OrderFields = "000015";
        public const string PlaceOnTaskList = "000016";
        public const string SelectRecipient = "000031";
      }

    }

    /// <summary>
    /// OrderCategory.Fields.Obsolete and OrderDefinition.Fields.Obsolete both hold "Vervallen", and
    /// Description is "Omschrijving" in most groups here.
    /// </summary>
    public static class OrderCategory {
      public const string ClassId = "ORDERCOM_ORDCAT";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplate {
        public const string Default = "OrderCategory";
      }

      public static class Fields {
        public const string Obsolete = "Vervallen";
        public const string Description = "Omschrijving";
        public const string ParentCategoryCode = "Hoofdcategoriecode";
        public const string ParentCategory = "Hoofdcategorie";
      }
    }

    public static class OrderDefinition {
      public const string ClassId = "ORDERCOM_ORDDEF";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplate {
        public const string Default = "OrderDefinition";
        public const string OrderDefinition_V2 = "OrderDefinition_V2";
        public const string OrderDefinition_V3 = "OrderDefinition_V3";
      }

      public static class Fields {
        public const string Description = "Omschrijving";
        public const string Id = "OrderdefinitieNummer";
        public const string CategoryCode = "Categoriecode";
        public const string Category = "Categorie";
        public const string Obsolete = "Vervallen";
        public const string OrderFieldActivity = "OrderVeldHandeling";
        public const string VisibleInOrderReports = "VisibleInOrderReports";
        public const string IconGuid = "IconGuid";
        /// <summary>
        /// Unlike the flat names around it, this value is a two-segment dotted path,
        /// "WorkflowDefinition.InitialTransition"; WorkflowProcessData.Fields.WorkflowData is the
        /// only other dotted key.
        /// </summary>
        public const string InitialTransition = "WorkflowDefinition.InitialTransition";
      }
    }

    public static class OrderField {
      public const string ClassId = "ORDERCOM_ORDVELD";

      /// <summary>
      /// FieldNames and Fields are separate groups of this class; Description appears in both with
      /// the same value "Omschrijving".
      /// </summary>
      public static class FieldNames {
        public const string RequestingDoctor = "Aanvrager";
        public const string RequestingDepartment = "AanvragendeAfdeling";
        public const string DeviantOrganizationToCharge = "AfwijkendeTBI";
        public const string ContactNumber = "Contactnummer";
        public const string DBC = "DBC";
        public const string EndDate = "Einddatum";
        public const string EndDateTime = "EinddatumTijd";
        public const string EndTime = "Eindtijd";
        public const string PreferredDuration = "GewensteDuur";
        public const string Indication = "Indicatie";
        public const string DoctorCCs = "ArtsCCs";
        public const string Location = "Locatie";
        public const string OnBehalfOfRole = "NamensRol";
        public const string Description = "Omschrijving";
        public const string Recipient = "Ontvanger";
        public const string Comment = "Opmerking";
        public const string Priority = "Prioriteit";
        public const string ReportNumber = "Rapportagenummer";
        public const string SignalNumber = "Seinnummer";
        public const string Setting = "Setting";
        public const string StartDate = "StartDatum";
        public const string StartDateTime = "StartDatumTijd";
        public const string StartTime = "StartTijd";
        public const string RecurrencePattern = "Terugkeerpatroon";
        public const string SettingLinkedObject = "SettingLinkedObject";
      }

      public static class Fields {
        public const string ReadOnly = "AlleenLezen";
        public const string HideInitially = "HideInitially";
        public const string Description = "Omschrijving";
        public const string CopyFromBaseOrder = "OvernBasis";
        public const string FieldName = "Veldnaam";
        public const string Required = "Verplicht";
        public const string Visible = "Zichtbaar";
      }

      public static class Views {
        public const string SettingLinkedObject = "SettingLinkedObject";
      }
    }

    public static class OrderFields {
      public const string ClassId = "ORDERCOM_FIELDS";

      public static class DataTemplates {
        public const string Default = "OrderFields";
      }

      public static class Fields {
        public const string OrderFields = "Fields";
      }
    }

    public static class OrderFlowElement {
      public const string ClassId = "ORDERCOM_FLOWELEM";

      public static class Fields {
        public const string Description = "Omschrijving";
        public const string TypeId = "ElementTypeCode";
      }
    }

    public static class OrderFlowTransition {
      public const string ClassId = "ORDERCOM_FLOWTRAN";

      /// <summary>
      /// OrderDefinitionNumber is "Orderdefinitienummer" while OrderDefinition.Fields.Id is
      /// "OrderdefinitieNummer"; they differ only in the case of one letter, so a case-sensitive
      /// ordinal comparison treats them as different keys.
      /// </summary>
      public static class Fields {
        public const string Description = "Omschrijving";
        public const string GlobalActionCode = "GlobaleActiecode";
        public const string RequiredClientCapabilities = "RequiredClientCapabilities";
        public const string ApplicationServicesExecutionMode = "ApplicationServicesExecutionMode";
        /// <summary>
        /// Same value as OrderDefinition.Fields.IconGuid.
        /// </summary>
        public const string IconGuid = "IconGuid";
        public const string OrderDefinitionNumber = "Orderdefinitienummer";
        public const string IsDefault = "IsStandaard";
      }
    }

    public static class OrderGlobalAction {
      public const string ClassId = "ORDERCOM_GLOBACT";

      /// <summary>
      /// SuppressMessageAttribute is marked Conditional("CODE_ANALYSIS"), so these attributes only
      /// silence analyzer warnings and change nothing at run time.
      /// </summary>
      [SuppressMessage("Design", "CA1034:Nested types should not be visible", Justification = "Zelfde naam als bestandje")]
      [SuppressMessage("Naming", "CA1724:Naam kan niet overeenkomen met een naam in gereserveerde lijst", Justification = "Zelfde naam als bestandje")]
      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class Actions {
        /// <summary>
        /// The 29 action codes are distinct and each exactly three characters long; two of them
        /// start with a digit ("2ME", "2RL"), so checks that expect letters only would reject valid
        /// codes.
        /// </summary>
        public const string Rapportage = "RPT";
        public const string Voltooien = "AFG";
        public const string Annuleren = "ANN";
        public const string Weigeren = "WEI";
        public const string Stoppen = "STP";
        public const string Accepteren = "ACC";
        public const string Plannen = "TPL";
        public const string Toeeigenen = "2ME";
        public const string Afstoten = "2RL";
        public const string HerhalingWijzigen = "TKP";
        public const string Wijzigen = "EDT";
        public const string Inzien = "SHW";
        public const string Autoriseren = "AUT";
        public const string Verwijderen = "DEL";
        public const string Publiceren = "PUB";
        public const string Redigeren = "RED";
        public const string Accorderen = "ACO";
        public const string Routeren = "ROU";
        public const string Afdrukken = "PRN";
        public const string Afkeuren = "AFK";
        public const string Deaccorderen = "DEA";
        public const string TerControle = "TCA";
        public const string Herstellen = "RST";
        public const string Reviseren = "REV";
        public const string Rectificeren = "REC";
        public const string Terugzetten = "CHI";
        public const string Uitnemen = "CHO";
        public const string AddendumInzien = "ADI";
        public const string AddendumWijzigen = "ADW";
      }

      public static class DataTemplates {
        public const string Default = "GlobalActions";
      }

      public static class Fields {
        public const string Description = "Omschrijving";
      }
    }

    /// <summary>
    /// Like Order, this group has a plain ClassId and a DraftClassId ending in "_DFT", and its
    /// DataTemplates holds only a draft template name.
    /// </summary>
    public static class OrderNote {
      public const string ClassId = "ORDERCOM_NOTITIE";
      public const string DraftClassId = "ORDERCOM_NOTITIE_DFT";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplates {
        public const string DraftDefault = "DraftOrderNote";
      }

      public static class Fields {
        public const string Text = "Tekst";
        public const string NoteType = "NotitieType";
      }
    }

    public static class OrderNoteType {
      public const string ClassId = "ORDERCOM_NOTITYPE";

      public static class Fields {
        public const string Description = "Omschrijving";
      }
    }

    public static class OrderStatus {
      public const string ClassId = "ORDERCOM_ORDSTAT";
    }

    public static class Plugin {
      public const string ClassId = "ORDERCOM_ORDPLUG";

      public static class Fields {
        public const string DescriptionSingular = "OmschrijvingEnkelvoud";
        public const string DescriptionPlural = "OmschrijvingMeervoud";
        public const string DateTimeCreated = "CreatieDatumTijd";
        public const string ContentAsText = "InhoudAlsTekst";
        public const string VariableDefinition = "VarDef";
      }
    }

    /// <summary>
    /// These field values are the same as their C# names, unlike most other groups where the stored
    /// name differs from the constant name.
    /// </summary>
    public static class PreparedRecipient {
      public const string ClassId = "ORDERCOM_PREP_ONTV";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplates {
        public const string Lookup = "PreparedRecipientsLookup";
      }

      public static class Fields {
        public const string UserId = "UserId";
        public const string RoleId = "RoleId";
        public const string Description = "Description";
      }
    }

    public static class Priority {
      public const string ClassId = "ORDERCOM_PRIORITEIT";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplate {
        public const string Lookup = "WorkflowPrioritiesLookup";
      }

      public static class Fields {
        public const string Description = "Omschrijving";
      }
    }

    /// <summary>
    /// Recipient.DataTemplate.Lookup and Role.DataTemplates.Lookup differ in the spelling of the
    /// nested class name (DataTemplate versus DataTemplates), so callers must use the exact one
    /// each group declares.
    /// </summary>
    public static class Recipient {
      public const string ClassId = "ORDERCOM_ONTV";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplate {
        public const string Lookup = "WorkflowRecipientsLookup";
      }

      public static class Fields {
        public const string Name = "Naam";
      }
    }

    public static class RecurrencePatternDefinition {
      public const string ClassId = "ORDERCOM_TKPATRNI";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplate {
        public const string Lookup = "WorkflowRecurrencePatternLookup";
      }

      public static class Fields {
        public const string Description = "Description";
      }

      /// <summary>
      /// Holds the same string as DataTemplate.Lookup above, but as a separate constant, so the
      /// template and the view can be renamed independently.
      /// </summary>
      public static class Views {
        public const string Lookup = "WorkflowRecurrencePatternLookup";
      }
    }

    public static class Repetition {
      public const string ClassId = "ORDERCOM_HERHALING";
    }

    public static class Role {
      public const string ClassId = "ORDERCOM_ROLLEN";
      
      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplates {
        public const string Lookup = "WorkflowRolesLookup";
      }

      public static class Fields {
        public const string Description = "Omschrijving";
        public const string RoleCode = "RolCode";
      }
    }

    public static class Task {
      public const string ClassId = "ORDERCOM_ACTIE";

      [SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
      public static class DataTemplates {
        public const string Default = "Tasks";
      }

      public static class Fields {
        public const string OrderId = "Ordernummer";
        public const string PatientId = "Patientnummer";
      }

      public static class Views {
        public const string MyTasks = "MyTasksView";
      }
    }

    public static class VariableDefinition {
      public const string ClassId = "ORDERCOM_VARDEF";

      public static class Fields {
        public const string IsViewable = "Inzichtelijk";
      }
    }

    public static class ViewDefinition {
      public const string ClassId = "ORDERCOM_ZOEKVRG";
    }

    public static class WorkflowActivityParameter {
      public const string ClassId = "ORDERCOM_ACTPARAM";

      /// <summary>
      /// The ValueAs field names pair one-to-one by name with the primary members of the ValueType
      /// enum below: Integer, String, Boolean, DateTime, Float, CsObject and CsCollection.
      /// ValueType here is a string constant and is distinct from the enum of the same name.
      /// </summary>
      public static class Fields {
        public const string Name = "Name";
        public const string Value = "Value";
        public const string ValueType = "ValueType";
        public const string ValueAsCsCollection = "ValueAsCsCollection";
        public const string ValueAsCsObject = "ValueAsCsObject";
        public const string ValueAsBoolean = "ValueAsBoolean";
        public const string ValueAsFloat = "ValueAsFloat";
        public const string ValueAsString = "ValueAsString";
        public const string ValueAsDateTime = "ValueAsDateTime";
        public const string ValueAsInteger = "ValueAsInteger";
      }

      /// <summary>
      /// Inside WorkflowActivityParameter this nested enum hides System.ValueType, so code in this
      /// scope that means the runtime type must qualify it. The values are explicit, and no member
      /// has the value 5: (ValueType)5 compiles, but Enum.IsDefined returns false for it.
      /// </summary>
      public enum ValueType {
        Integer = 0,
        String = 1,
        Boolean = 2,
        DateTime = 3,
        Float = 4,
        /// <summary>
        /// CsObject and CsCollection hold 6 and 7 explicitly, so the gap at 5 stays and inserting a
        /// member above does not shift them.
        /// </summary>
        CsObject = 6,
        CsCollection = 7,
        /// <summary>
        /// Double, Object and Collection are aliases with the same numbers as Float, CsObject and
        /// CsCollection. For example, (ValueType)4 equals both Float and Double, and
        /// Enum.Parse("Double") gives 4, but ToString on 4 may return either name. Compare the
        /// numeric values rather than the names.
        /// </summary>
        Double = Float,
        Object = CsObject,
        Collection = CsCollection
      }
    }

    public static class WorkflowClientStep {
      public const string ClassId = "ORDERCOM_CLIENTSTEP";

      public static class Fields {
        public const string ElementProcessDataCollection = "ElementProcessDataCollection";
      }
    }

    /// <summary>
    /// The draft id here ends in "_DT", not the "_DFT" used by Order and OrderNote.
    /// </summary>
    public static class WorkflowData {
      public const string ClassId = "ORDERCOM_WORKFLOW";
      public const string DraftClassId = "ORDERCOM_WORKFLOW_DT";

      public static class Fields {
        public const string AvailableFlowTransitions = "AvailableFlowTransitions";
        /// <summary>
        /// Sits beside AvailableFlowTransitions, which holds a different string; only this one is
        /// mirrored in Order.Fields.
        /// </summary>
        public const string AvailableUserFlowTransitions = "AvailableUserFlowTransitions";
      }
    }

    public static class WorkflowElementProcessData {
      public const string ClassId = "ORDERCOM_ELEMDATA";

      public static class Fields {
        public const string Element = "Element";
        public const string Activity = "Activity";
        public const string ActivityParameters = "ActivityParameters";
      }
    }

    public static class WorkflowLabRequestDefinition {
      public const string ClassId = "ORDERLAB_AANVRDEF";
    }

    public static class WorkflowProcessData {
      public const string ClassId = "ORDERCOM_PROCDATA";

			/// <summary>
			/// Default and WorkflowProcessData_V2 are separate template names; the versioned one is
			/// not built from Default.
			/// </summary>
			public static class DataTemplates {
				public const string Default = "WorkflowProcessData";
				public const string WorkflowProcessData_V2 = "WorkflowProcessData_V2";
			}

      public static class Fields {
        public const string ClientSteps = "ClientSteps";
        public const string Workflow = "Workflow";
        public const string Transition = "Transition";
        /// <summary>
        /// A constant expression that the compiler folds to "Workflow.Workflow", the Workflow field
        /// name used twice as a dotted path. Renaming Workflow to, say, "Flow" changes both
        /// segments at once, giving "Flow.Flow".
        /// </summary>
        public const string WorkflowData = Workflow + "." + Workflow;
      }
    }
  }
}

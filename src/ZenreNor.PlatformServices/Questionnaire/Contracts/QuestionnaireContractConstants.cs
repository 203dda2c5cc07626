/*
 * Holds the string keys for stored objects, grouped as one nested static class per object kind:
 * ClassId names the class, a template holder names its data templates, and Fields names its field
 * keys. All values are const, so they are compiled into calling code and a change needs callers
 * rebuilt. The template holder is spelled DataTemplate, DataTemplates or Datatemplates depending
 * on the kind, so references must use the exact nested name. Several values repeat across kinds,
 * so a value alone does not show which constant produced it.
 */
namespace ZenreNor.PlatformServices.Questionnaire.Contracts
{
	public static class QuestionnaireContractConstants
	{
		/// <summary>
		/// Fields.Question holds "Vraag", the same value as QuestionnaireItem.Fields.Question; a
		/// search by value finds both.
		/// </summary>
		public static class Answer
		{
			public const string ClassId = "VRLIJST_VROPSLG";

			public static class Fields
			{
				public const string AnswerDescription = "Antwoordomschrijving";
				public const string AnswerData = "AntwoordData";
				public const string Question = "Vraag";
				public const string ExternalAnswerObjectExt = "ExternalAnswerObjectExt";
			}
		}

		/// <summary>
		/// The C# name AnswerObject holds "TypeObject", so code matching on stored keys must use
		/// the value, not the constant's name. The two templates differ only by the "_v2" suffix.
		/// </summary>
		public static class AnswerSetObject
		{
			public const string ClassId = "VRLIJST_ANSWERSETROB";

			public static class DataTemplate
			{
				public const string AnswerSetTemplate = "AnswerSet";
				public const string AnswerSetTemplateV2 = "AnswerSet_v2";
			}

			public static class Fields
			{
				public const string Content = "Content";
				public const string Description = "Description";
				public const string AnswerObject = "TypeObject";
				public const string TypeItem = "TypeItem";
			}
		}

		/// <summary>
		/// Like several kinds below, this one carries only a ClassId, with no Fields or template
		/// constants.
		/// </summary>
		public static class CalculationConfiguration
		{
			public const string ClassId = "VRLIJST_CALCONF";
		}

		/// <summary>
		/// The control config, the interpretation and the interpretation configuration have
		/// ClassIds that share the "VRLIJST_" prefix and differ only in their suffix, so pick the
		/// kind by its C# class, not by how the string looks.
		/// </summary>
		public static class CodedDeterminationControlConfig
		{
			public const string ClassId = "VRLIJST_CODDETCONF";

			public static class Fields
			{
				public const string InterpretationConfigurations = "InterpretationConfigurations";
				public const string ControlTypeId = "ControlTypeId";
			}
		}

		public static class CodedDeterminationInterpretation
		{
			public const string ClassId = "VRLIJST_CODDETINT";
		}

		public static class CodedDeterminationInterpretationConfiguration
		{
			public const string ClassId = "VRLIJST_CODDETCFGINT";

			public static class Fields
			{
				public const string InterpretationId = "InterpretationId";
				public const string Description = "Description";
			}
		}

		/// <summary>
		/// Has no ClassId, only field-name constants; MeasurementsConfiguration is the only other
		/// kind here built the same way.
		/// </summary>
		public static class DynamicColumnConfig
		{
			public static class Fields
			{
				public const string HeaderText = "HeaderText";
				public const string DataField = "DataField";
			}
		}

		public static class EnvironmentVariable
		{
			public const string ClassId = "MAPPING_ENVVAR";
		}

		public static class FamilyTreeAilmentTranslation
		{
			public const string ClassId = "STAMBOOM_AILMTRANS";

			public static class Fields
			{
				public const string Id = "Id";
			}
		}

		/// <summary>
		/// DataTemplate.FieldTranslation and Fields.Translation both hold "Translation", so the
		/// value alone cannot tell a template name from a field key; the context of use decides.
		/// Language and LanguageCode are two separate field keys.
		/// </summary>
		public static class FieldTranslation
		{
			public const string ClassId = "VRLIJST_FIELDTRANS";

			public static class DataTemplate
			{
				public const string FieldTranslation = "Translation";
			}

			public static class Fields
			{
				public const string Language = "Language";
				public const string LanguageCode = "LanguageCode";
				public const string Field = "Field";
				public const string Translation = "Translation";
				public const string Expired = "Expired";
			}
		}

		/// <summary>
		/// Its ClassId equals QuestionnaireResult's ClassId with a "FLEX_" prefix added; they are
		/// separate values, so code keyed on one does not match the other.
		/// </summary>
		public static class FlexQuestionnaireResult
		{
			public const string ClassId = "FLEX_VRLIJST_LSTOPSLG";
		}

		public static class MappingTags
		{
			public const string ClassId = "MAPPING_TAGS";

			public static class DataTemplate
			{
				/// <summary>
				/// The constant's name differs from its value, "MappingTags"; only the value is
				/// what gets compared.
				/// </summary>
				public const string MappingTagstTemplate = "MappingTags";
			}

			public static class Fields
			{
				public const string TagCode = "TagCode";
			}
		}

		/// <summary>
		/// Its template holder is spelled Datatemplates. The fields are generic numbered slots in
		/// upper case: three FLOAT, two DATA and one BOOLEAN.
		/// </summary>
		public static class MeasurementParameterValueExtended
		{
			public const string ClassId = "METINGEN_PARVALEXT";

			public static class Datatemplates
			{
				public const string Default = "MeasurementParameterValueExt";
			}

			public static class Fields
			{
				public const string Float1 = "FLOAT1";
				public const string Float2 = "FLOAT2";
				public const string Float3 = "FLOAT3";
				public const string Data1 = "DATA1";
				public const string Data2 = "DATA2";
				public const string Boolean1 = "BOOLEAN1";
			}
		}

		/// <summary>
		/// ParameterDefinition holds "Parameter", so the constant name and the stored key differ.
		/// </summary>
		public static class MeasurementsConfiguration
		{
			public static class Fields
			{
				public const string ParameterDefinition = "Parameter";
				public const string ParameterOptionsObject = "ParameterOptionsObject";
			}

		}

		public static class Order
		{
			public const string ClassId = "ORDERCOM_ORDER";
		}

		public static class OverviewGenerator
		{
			public const string ClassId = "OVZGEN_OVZGEN";
		}

		public static class ProfileTaskDefinition
		{
			public const string ClassId = "ZP_EZORGPTAAKDEF";
		}

		/// <summary>
		/// Several C# names do not match their values, for example QuestionText holds "Stelling"
		/// and ControlId holds "ControlID" with a capital D; stored keys compare on the value.
		/// OptionList and AllValidOptions are distinct keys.
		/// </summary>
		public static class Question
		{
			public const string ClassId = "VRLIJST_VRAGEN";

			public static class Fields
			{
				public const string Protocol = "Protocol";
				public const string ConfigurationObject = "ConfiguratieObject";
				public const string QuestionText = "Stelling";
				public const string EmptyAllowed = "MagLeeg";
				public const string Items = "Items";
				public const string ControlId = "ControlID";
				public const string OptionList = "KeuzeLijst";
				public const string AllValidOptions = "KeuzeItemsZonderVervallen";
				public const string IsSorted = "Sorteren";
				public const string QuestionnaireTriggers = "VragenLijstTriggers";
				public const string StatusDescription = "StatusOmschrijving";
			}
		}

		public static class QuestionOptionItem
		{
			public const string ClassId = "VRLIJST_KEUZELST";

			public static class DataTemplate
			{
				public const string QuestionOptionItemTemplate = "QuestionOptionItem";
			}

			public static class Fields
			{
				public const string Score = "Score";
				public const string Code = "Code";
				public const string Description = "Omschrijving";
			}
		}

		public static class QuestionOptionListDefinition
		{
			public const string ClassId = "VRLIJST_KEUZEDEF";
		}

		/// <summary>
		/// Its template holder is spelled DataTemplates. Name, Category and CategoryId hold the
		/// same values as the like-named fields of QuestionnaireResultOverviewTemplate.
		/// </summary>
		public static class Questionnaire
		{
			public const string ClassId = "VRLIJST_LIJSTDEF";

			public static class DataTemplates
			{
				public const string Default = "Questionnaire";
			}

			public static class Fields
			{
				public const string Name = "Naam";
				public const string Category = "Categorie";
				public const string CategoryId = "CategorieID";
				public const string Obsolete = "Vervallen";
				public const string Startable = "Startbaar";
				public const string Explanation = "Explanation";
				public const string Association = "Koppeling";
			}
		}

		/// <summary>
		/// Description holds "Omschrijving", the same value as
		/// QuestionOptionItem.Fields.Description. ParentCategory and ParentCategoryCode are two
		/// separate keys.
		/// </summary>
		public static class QuestionnaireCategory
		{
			public const string ClassId = "VRLIJST_VRLCAT";

			public static class DataTemplate
			{
				public const string QuestionnaireCategory = "QuestionnaireCategory";
			}

			public static class Fields
			{
				public const string Description = "Omschrijving";
				public const string ParentCategory = "OuderCategorie";
				public const string ParentCategoryCode = "OuderCategorieCode";
			}
		}

		public static class QuestionnaireItem
		{
			public const string ClassId = "VRLIJST_TREELAY";

			public static class Fields
			{
				public const string IsList = "IsLijst";
				public const string List = "Lijst";
				public const string Question = "Vraag";
			}
		}

		public static class QuestionnaireResult
		{
			public const string ClassId = "VRLIJST_LSTOPSLG";

			public static class DataTemplate
			{
				public const string QuestionnaireResultPost = "QuestionnaireResultPost";
				public const string QuestionnaireResult = "QuestionnaireResult";
			}

			public static class Fields
			{
				public const string DateTime = "Datumtijd";
				public const string User = "Gebruiker";
				public const string Answers = "Antwoorden";
			}
		}

		/// <summary>
		/// The two template names differ only by the "_v2" suffix. Id holds "BeantwSjabID", a value
		/// unlike its C# name.
		/// </summary>
		public static class QuestionnaireResultOverviewTemplate
		{
			public const string ClassId = "VRLIJST_BEASJAB";

			public static class DataTemplate
			{
				public const string QuestionnaireResultTemplate = "QuestionnaireResultTemplate";
				public const string QuestionnaireResultTemplate2 = "QuestionnaireResultTemplate_v2";
			}

			public static class Fields
			{
				public const string NameInStatus = "NaamInStatus";
				public const string Name = "Naam";
				public const string CategoryId = "CategorieID";
				public const string Category = "Categorie";
				public const string Id = "BeantwSjabID";
			}
		}

		public static class QuestionnaireTrigger
		{
			public const string ClassId = "VRLIJST_VTRIGGER";
		}
		
		/// <summary>
		/// Unlike most kinds, these field values are all upper case. The constant named Espression
		/// holds "EXPRESSIE"; references must use the name as declared.
		/// </summary>
		public static class QuestionnaireValidation
		{
			public const string ClassId = "VRLIJST_VALIDATIE";
			
			public static class Fields
			{
				public const string ReportType = "MELDTYPE";
				public const string Espression = "EXPRESSIE";
				public const string Report = "MELDING";
			}
		}

		/// <summary>
		/// RecurrencePattern, SimpleDefinition and Order share the "ORDERCOM_" ClassId prefix but
		/// are separate kinds.
		/// </summary>
		public static class RecurrencePattern
		{
			public const string ClassId = "ORDERCOM_HERHALING";
		}

		public static class RiskResult
		{
			public const string ClassId = "VRLIJST_RISKRESULT";
		}

		public static class RiskResultDefinition
		{
			public const string ClassId = "VRLIJST_RISKDEF";
		}

		public static class RulesDecisionTree
		{
			public const string ClassId = "RULES_BESLBOOM";
		}

		public static class SimpleDefinition
		{
			public const string ClassId = "ORDERCOM_SMPDEF";
		}

		/// <summary>
		/// Template values do not follow one pattern: MinimizedStartable_v2 holds
		/// "MinimizedStartable2" with no underscore, while the tree variants use "_v2" through
		/// "_v5" and the _V2 to _V5 constant names use an upper-case V. Template names therefore
		/// cannot be built by appending a suffix to a base name.
		/// </summary>
		public static class StartableQuestionnaire
		{
			public const string ClassId = "VRLIJST_OBJ_ASSO";

			public static class DataTemplate
			{
				public const string MinimizedStartable = "MinimizedStartable";
				public const string MinimizedStartable_v2 = "MinimizedStartable2";
				public const string StartableQuestionnaireTree = "StartableQuestionnaireTree";
				public const string StartableQuestionnaireTree_V2 = "StartableQuestionnaireTree_v2";
				public const string StartableQuestionnaireTree_V3 = "StartableQuestionnaireTree_v3";
				public const string StartableQuestionnaireTree_V4 = "StartableQuestionnaireTree_v4";
				public const string StartableQuestionnaireTree_V5 = "StartableQuestionnaireTree_v5";
			}

			public static class Fields
			{
				/// <summary>
				/// Questionnaire and QuestionnaireId are distinct keys, so code must pick the one
				/// it needs.
				/// </summary>
				public const string Questionnaire = "Vragenlijst";
				public const string QuestionnaireId = "VragenlijstID";
				public const string Alias = "Alias";
			}
		}

		public static class WizardProperties
		{
			public const string ClassId = "VRLIJST_WIZPROP";

			public static class DataTemplate
			{
				public const string WizardProperties = "WizardProperties";
			}
		}

		public static class ZisconUser
		{
			public const string ClassId = "ZISCON_USER";
		}
	}
}

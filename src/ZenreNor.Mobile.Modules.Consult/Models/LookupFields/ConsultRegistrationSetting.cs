using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Consult.Models.LookupFields
{
	/// <summary>
	/// Verslaginstelling gegevensmodel voor hulpvinden.
	/// </summary>
	public class ConsultRegistrationSetting : Notifier
	{
		private IObjectModelField _objectField;
		private string _errorMessage;

		/// <summary>
		/// Resourceservice
		/// </summary>
		protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

		/// <summary>
		/// Naam voor dit hulpveld.
		/// </summary>
		public string Title { get; }

		/// <summary>
		/// Naam van het veld van oorsprong.
		/// </summary>
		public string FieldName => ObjectField.FieldName;

		/// <summary>
		/// Tijdelijke waarde voor indien de gebruiker deze aanpassing wenst terug te draaien.
		/// </summary>
		private object DiscardFallbackValue { get; set; }

		/// <summary>
		/// De objectveldwaarde die gelezen of gewijzigd kan worden.
		/// </summary>
		public IObjectModelField ObjectField
		{
			get => _objectField;
			set
			{
				_objectField = value;
				RaisePropertyChanged("ObjectField");
			}
		}

		/// <summary>
		/// Foutmelding, indien er een foutmelding is.
		/// </summary>
		public string ErrorMessage
		{
			get => _errorMessage;
			set
			{
				_errorMessage = value;
				RaisePropertyChanged("ErrorMessage");
			}
		}

		/// <summary>
		/// Of het huidige hulpveld een waarde bevat.
		/// </summary>
		public bool HasValue => DetermineHasValue();

		/// <summary>
		/// Of het huidige hulpveld verplicht is.
		/// </summary>
		public bool IsRequired => DetermineIsRequired();

		/// <summary>
		/// Interne constructor om een model voor een hulpveld aan te maken.
		/// </summary>
		public ConsultRegistrationSetting(IObjectModelField objectField, object discardFallbackValue, string resourceTitle)
		{
			// Order matters here. ObjectField must be set before the lookup path is computed,
			// because GetLookupFieldPath reads FieldName and IsReadOnly from it. The fallback is
			// stored in streamable form so HasValueChanged can compare it directly.
			Title = ResourceService.GetResource("Consult", resourceTitle);
			ObjectField = objectField;
			DiscardFallbackValue = GetStreamableValue(discardFallbackValue);

			ObjectField.LookupFieldPath = GetLookupFieldPath();
		}
		
		/// <summary>
		/// Eventhandler voor het afhandelen van het resultaat uit de lookupservicecaller.
		/// </summary>
		public void LookupServiceCaller_ServiceCallFinished(object sender, ServiceCallFinishedEventArgs e)
		{
			// Clears the selection when the freshly loaded lookup list no longer contains the
			// current value. Nothing happens unless the caller is a ServiceCaller of object
			// models.
			if (ObjectField.LookupServiceCaller is ServiceCaller<IEnumerable<IObjectModel>> serviceCaller)
			{
				if (!serviceCaller.DataSource.Contains((ObjectModel) ObjectField.Value))
				{
					ObjectField.Value = null;
				}
			}
		}
		
		/// <summary>
		/// Bepaalt of dit hulpveld waarden bevat.
		/// </summary>
		/// <returns>Of dit hulpveld waarden bevat.</returns>
		private bool DetermineHasValue()
		{
			if (ObjectField.Value == null)
			{
				return false;
			}

			// An object model with a void id counts as no value.
			if (ObjectField.Value is IObjectModel objectValue && objectValue.ObjectId.IsVoid)
			{
				// Geen "echt" object
				return false;
			}

			return true;
		}

		/// <summary>
		/// Bepaalt het weergavepad wat gebruikt moet worden.
		/// </summary>
		/// <returns>Weergavepad wat gebruikt dient te worden.</returns>
		public string GetLookupFieldPath()
		{
			// A read-only Indication shows the diagnosis description instead of the usual
			// description.
			if (FieldName == "Indication" && ObjectField.IsReadOnly)
			{
				// Speciale situatie, we willen bijna altijd omschrijving tonen, maar hier niet...
				return "[DiagnoseOmschrijving].DisplayValue";
			}

			return "[Description].DisplayValue";
		}

		/// <summary>
		/// Bepaalt of dit hulpveld verplicht is.
		/// </summary>
		/// <returns>Indien dit hulpveld verplicht is.</returns>
		private bool DetermineIsRequired()
		{
			// Required status is matched by exact, case-sensitive field name against this fixed
			// list.
			var requiredFields = new List<string>
			{
				"Practitioner",
				"Location",
				"Specialism",
				"ConsultType"
			};

			return requiredFields.Contains(FieldName);
		}

		/// <summary>
		/// Retourneert de waarde die gestreamd kan worden van het huidige object.
		/// </summary>
		/// <param name="value">De originele waarde</param>
		/// <returns>Gestreambare waarde.</returns>
		public object GetStreamableValue(object value)
		{
			// Object models are reduced to their ObjectId, and a void id becomes null, so an empty
			// object and null compare as equal. All other values pass through unchanged.
			if (value is IObjectModel objectModelValue)
			{
				if (objectModelValue == null || objectModelValue.ObjectId.IsVoid)
				{
					return null;
				}

				value = objectModelValue.ObjectId;
			}

			return value;
		}

		/// <summary>
		/// Bepaalt of de waarde veranderd is.
		/// </summary>
		/// <param name="isDiscarding">
		/// Of het ontvangstsjabloon aangepast wordt. Als we het
		/// wegdoen, verwijderen we het geheugen dat we hadden
		/// gecacht op een eerdere opbouw van deze component.
		/// </param>
		/// <returns>Of de huidige waarde veranderd is.</returns>
		public bool HasValueChanged(bool isDiscarding)
		{
			// Compares streamable forms with object.Equals, so two models with the same ObjectId
			// count as unchanged, based on ObjectId's own Equals.
			var originalValue = isDiscarding ? DiscardFallbackValue : GetStreamableValue(ObjectField.OriginalValue);
			var value = GetStreamableValue(ObjectField.Value);

			return !Equals(originalValue, value);
		}

		/// <summary>
		/// Genereert een posteerbare veldmodel of <c>null</c>.
		/// </summary>
		/// <param name="isDiscarding">Of het ontvangstsjabloon aangepast wordt. Als we het
		/// wegdoen, verwijderen we het geheugen dat we had gecacht op een eerdere opbouw
		/// van deze component.</param>
		/// <returns>Posteerbare veldmodel of <c>null</c>.</returns>
		public PostValueField DeterminePostValue(bool isDiscarding)
		{
			if (ObjectField.FieldType == ExchangeFieldValueType.Object)
			{
				var fieldValue = isDiscarding ? DiscardFallbackValue : GetStreamableValue(ObjectField.Value);
				// The value is the referenced object's id, which a post carries as ObjectId (Object is a nested PostValues).
				return new PostValueField(FieldName, PostValueFieldType.ObjectId, fieldValue);
			}
			else if (ObjectField.FieldType == ExchangeFieldValueType.Text)
			{
				var fieldValue = isDiscarding ? DiscardFallbackValue : GetStreamableValue(ObjectField.Value);
				return new PostValueField(FieldName, PostValueFieldType.Text, fieldValue);
			}
			else if (ObjectField.FieldType == ExchangeFieldValueType.Time)
			{
				// Keeps only the time of day, rebased onto CSEMPTYDATE. For example, 14:30 on any
				// date is posted as CSEMPTYDATE plus 14:30. A null value is posted as an empty time.
				// The cast throws when the value is not a DateTime.
				var rawValue = isDiscarding ? DiscardFallbackValue : ObjectField.Value;
				if (rawValue == null)
				{
					return new PostValueField(FieldName, PostValueFieldType.Time, null);
				}
				var originalDate = (DateTime) rawValue;
				var fieldValue = SharedConstants.CSDateTime.CSEMPTYDATE + originalDate.TimeOfDay;
				return new PostValueField(FieldName, PostValueFieldType.Time, fieldValue);
			}

			// Field types other than Object, Text and Time produce no post value.
			return null;
		}
	}
}

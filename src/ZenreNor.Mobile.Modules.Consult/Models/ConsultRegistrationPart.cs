using System;
using System.Linq;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Tools;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
	/// <summary>
	/// Gegevensmodel voor een consultartsberichtregelsjabloondeel
	/// </summary>
	[Model("CONSULT_REGPART")]
	[Model("CONSULT_REGPART_DFT")]
	public class ConsultRegistrationPart : ObjectModel, IConsultRegistrationPart
	{
		private string _text;

		/// <summary>
		/// Identificatie voor de consultartsberichtregelsjabloon.
		/// </summary>
		public string ClassId => (string) this["ClassID"].Value;

		/// <summary>
		/// Gegevensmodel voor de bemiddelaars
		/// </summary>
		public IConsultCategory Category => (ConsultCategory) this["Category"].Value;

		/// <summary>
		/// Consultcontactgegevensmodel
		/// </summary>
		public IConsultRegistration Registration
		{
			// Uses "EffectiveRegistration" only when this model actually has that field, and
			// otherwise falls back to "Registration". Checking the available fields first means
			// the indexer is never asked for a field this model lacks.
			get
			{
				// Bij de concept consult behandelaar 'fallen' we.
				if (this.GetAvailableFields().FirstOrDefault(x => x.FieldName == "EffectiveRegistration") != null)
				{
					return (ConsultRegistration) this["EffectiveRegistration"].Value;
				}
				else
				{
					return (ConsultRegistration) this["Registration"].Value;
				}
			}
		}

		/// <summary>
		/// Gegevensmodel van de indicatie
		/// </summary>
		public IObjectModel Indication
		{
			get
			{
				// An indication with a void ObjectId counts as absent, and the registration's
				// indication is used instead. This expects the field itself to hold an object and
				// not null.
				var indication = (IObjectModel) this["Indication"].Value;

				if (indication.ObjectId.IsVoid)
				{
					indication = Registration.Indication;
				}

				return indication;
			}
		}

		/// <summary>
		/// Gegevensmodel voor de sector
		/// </summary>
		public IObjectModel Specialism => (ObjectModel) this["Specialisme"].Value;

		/// <summary>
		/// Eigenschap die bepaalt of het regelsjabloondeel een tekst is of niet.
		/// </summary>
		public bool TextOnly => (bool) this["TextOnly"].Value;

		/// <summary>
		/// Eigenschap die aangeeft of het tekstdeel het eerste tekstdeel is binnen de categorie.
		/// </summary>
		public bool IsFirstInCategory { get; set; }

		/// <summary>
		/// Inhoudsdeel mutatie-informatie
		///
		/// Mutatie-informatie wordt eerst geprobeerd te laden vanuit de consultartsbericht-
		/// regelsjabloondeelmodel. Als dit niet lukt, wordt de mutatie-informatie vanuit de
		/// consultcontactmodel geladen.
		/// </summary>
		public string MutationInformation
		{
			get
			{
				// Null or empty mutation information on the part falls back to the registration's
				// value.
				var mutationInformation = ((string) this["MutationInformation"].Value);

				if (!string.IsNullOrEmpty(mutationInformation))
				{
					return mutationInformation;
				}
				else
				{
					return Registration.MutationInformation;
				}
			}
		}

		/// <summary>
		/// De index van dit deel.
		/// Gebruikt om de originele posities te behouden bij het ordenen.
		/// </summary>
		public int Index { set; get; }

		/// <summary>
		/// Text is kept locally rather than in the received fields, so edits raise change
		/// notifications without touching the data source.
		/// </summary>
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
				RaisePropertyChanged("Text");
			}
		}

		public string PartText => this["PartText"].Value as string;

		/// <summary>
		/// Constructor die een gegevensmodel voor de verstuurde gegevens van een consultartsberichtregelsjabloondeel construeert op basis van de ontvangen gegevens.
		/// </summary>
		/// <param name="dataSource">Gegevensbron van het gegevensmodel.</param>
		public ConsultRegistrationPart(ExchangeObject dataSource)
			: base(dataSource)
		{
			// Copies PartText into Text once at construction, and only when PartText has content.
			// Later changes to PartText are not copied over.
			if (string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(PartText))
			{
				Text = XMLUtil.Convert(PartText, typeof(string), 0, null);
			}
		}
	}
}

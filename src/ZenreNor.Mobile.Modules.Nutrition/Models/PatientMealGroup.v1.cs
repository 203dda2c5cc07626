/*
 * Groups a patient with that patient's menu holders. CreateField builds the "Patient" field as a
 * Patient model and the "PatientMenuHolders" field as a collection of PatientMenuHolder models,
 * and the two properties cast those values back out.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class PatientMealGroup : ObjectModel, IPatientMealGroup, ISupportPatient
	{
		public PatientMealGroup(ExchangeObject dataSource)
			: base(dataSource)
		{
		}

		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			switch (name)
			{
				case "Patient":
					// The field is typed as the interface, so Patient's explicit interface members
					// such as PatientNumber are reachable through it.
					return new ObjectObjectModelField<IPatientSelectionNutritionData>(name, field, obj => new Patient(obj), this);
				case "PatientMenuHolders":
					return new CollectionObjectModelField<PatientMenuHolder>(name, field, obj => new PatientMenuHolder(obj), this);
			}
			return base.CreateField(name, field);
		}

		public IPatientSelectionNutritionData Patient => (IPatientSelectionNutritionData)this["Patient"].Value;

		public IEnumerable<PatientMenuHolder> PatientMenuHolders => (IEnumerable<PatientMenuHolder>)this["PatientMenuHolders"].Value;
	}
}

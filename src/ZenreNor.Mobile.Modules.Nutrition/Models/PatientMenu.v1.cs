/*
 * Wraps one patient menu and its selectable dishes, building input dishes, assortment groups and
 * group maximums as V1 models in CreateField. During initialization FillAssortmentGroups links
 * each dish to its group's Dishes list and to that group's maximum. Edit and no-meal permissions
 * are looked up by class id in command tables and need at least one available dish.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class PatientMenuV1 : ObjectModel, IPatientMenu
	{
		public PatientMenuV1(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// HasDishes is checked first, so the command is only queried when dishes exist. Only an
		/// explicit true result enables editing, and the class id must be present in the table.
		/// </summary>
		public bool CanEditOrderedDishes => HasDishes && this.CanExecuteCommand(NutritionContractConstants.ClassIdEditOrderedDishesCommandPairs[ObjectId.ClassId]) == true;

		public bool IsNoMealOrderedOptionAvailable => HasDishes && this.CanExecuteCommand(NutritionContractConstants.ClassIdNoMealOrderedOptionCommandPairs[ObjectId.ClassId]) == true;

		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			switch (name)
			{
				case "AvailableInputDishesForMenuSelection":
					return new CollectionObjectModelField<IInputDish>(name, field, obj => new InputDishV1(obj), this);
				case "AvailableAssortmentGroups":
					return new CollectionObjectModelField<IAssortmentGroup>(name, field, obj => new AssortmentGroupV1(obj), this);
				case "AssortmentGroupsMaximums":
					return new CollectionObjectModelField<IAssortmentGroupMaximum>(name, field, obj => new AssortmentGroupMaximumV1(obj), this);
			}
			return base.CreateField(name, field);
		}

		/// <summary>
		/// Calls base initialization first, then links dishes to their groups.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			FillAssortmentGroups();
		}

		public string MealMoment
		{
			get
			{
				// Type code "2" prefixes the index, so Index 3 with meal moment "Lunch" gives "3.
				// Lunch"; any other code, including null, returns the name alone.
				if (TypeCode != null && TypeCode == "2")
				{
					// add the index
					return this["Index"].Value + ". " + (string)this["MealMoment"].Value;
				}
				else
				{
					return (string)this["MealMoment"].Value;
				}
			}
		}

		public IEnumerable<IObjectModel> Prescriptions => (IEnumerable<IObjectModel>)this["Prescriptions"].Value;

		public IEnumerable<IObjectModel> Allergies => (IEnumerable<IObjectModel>)this["Allergies"].Value;

		/// <summary>
		/// Joins each prescription's Description with ", ", so two prescriptions give "A, B"; a
		/// null collection gives an empty string.
		/// </summary>
		public string PrescriptionsText => Prescriptions == null ? string.Empty : string.Join(", ", Prescriptions?.Select(prescription => ((ObjectModel)prescription)["Description"].Value));

		public string AllergiesText => Allergies == null ? string.Empty : string.Join(", ", Allergies?.Select(allergy => ((ObjectModel)allergy)["Name"].Value));

		public int Index => (int)this["Index"].Value;

		public IEnumerable<IInputDish> AvailableInputDishes => (IEnumerable<IInputDish>)this["AvailableInputDishesForMenuSelection"].Value;

		public IEnumerable<IAssortmentGroup> AvailableAssortmentGroups => (IEnumerable<IAssortmentGroup>)this["AvailableAssortmentGroups"].Value;

		public IEnumerable<IAssortmentGroupMaximum> AssortmentGroupsMaximums => (IEnumerable<IAssortmentGroupMaximum>)this["AssortmentGroupsMaximums"].Value;

		public IObjectModel Meal => (IObjectModel)this["Meal"].Value;

		public IObjectModel MenuTemplate => (IObjectModel)this["MenuTemplate"].Value;

		public IObjectModel RecurrencePattern => (IObjectModel)this["RecurrencePattern"].Value;

		public bool IsRecurrencePatternMenu => (bool)this["IsRecurrencePatternMenu"].Value;

		public bool NoMeal
		{
			get => (bool)this["NoMeal"].Value;
			set
			{
				// A write to a read-only field is ignored and raises no change notification.
				if (!(this["NoMeal"].IsReadOnly))
				{
					this["NoMeal"].Value = value;
					RaisePropertyChanged("NoMeal");
				}
			}
		}

		public string TypeCode => (string)this["MenuSelectionTypeCode"].Value;

		public string TypeDescription => (string)this["MenuSelectionTypeDescription"].Value;

		public System.DateTime DeliveryTime => (System.DateTime)this["DeliveryTime"].Value;

		public bool HasDishes => AvailableInputDishes.ToList().Count > 0;

		public void FillAssortmentGroups()
		{
			// Does nothing unless both groups and dishes are present; when maximums are missing,
			// only the maximum lookup is skipped.
			if (AvailableAssortmentGroups != null && AvailableInputDishes != null)
			{
				foreach (var assortmentGroup in AvailableAssortmentGroups)
				{
					// Matches on AssortmentGroup.ObjectId; a dish whose group matches none of the
					// groups is not added anywhere.
					foreach (var dishV1 in AvailableInputDishes.Where(dish => dish.AssortmentGroup.ObjectId == assortmentGroup.ObjectId))
					{
						if (AssortmentGroupsMaximums != null)
						{
							// Takes the first maximum for the group, or null when none matches.
							dishV1.AssortmentGroupMaximum = AssortmentGroupsMaximums.FirstOrDefault(obj => obj.AssortmentGroup.ObjectId == assortmentGroup.ObjectId);
						}
						assortmentGroup.Dishes.Add(dishV1);
					}
				}
			}
		}
	}
}

/*
 * Wraps a selectable dish entry from exchange data. Each property reads its named field through
 * the base indexer, and CreateField builds the "Dish" field as a Dish model. Portion choices are
 * derived once from three flags and then cached. HasValue decides from either InputQuantity or
 * PortionCode, depending on FreeInput, whether the entry has been filled in.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class InputDishV1 : ObjectModel, IInputDish
	{
		/// <summary>
		/// Cache for PossiblePortions; it is built on first read, so later flag changes are not
		/// reflected.
		/// </summary>
		private SortedDictionary<int, string> _possiblePortions;
		public InputDishV1(ExchangeObject dataSource) 
			: base(dataSource)
		{
			// InputQuantity starts equal to Quantity; after that the two change independently.
			InputQuantity = Quantity;
		}

		protected override IObjectModelField CreateField(string name, ExchangeField field)
		{
			if (name == "Dish")
			{
				return new ObjectObjectModelField<IDish>(name, field, obj => new Dish(obj), this);
			}
			return base.CreateField(name, field);
		}

		public string Description => (string)this["Description"].Value;

		public double MaximumInput => (double)this["MaximumInput"].Value;

		public bool FreeInput => (bool)this["FreeInput"].Value;

		public IObjectModel AssortmentGroup => (IObjectModel)this["AssortmentGroup"].Value;

		/// <summary>
		/// Not backed by a field; PatientMenuV1.FillAssortmentGroups assigns it.
		/// </summary>
		public IAssortmentGroupMaximum AssortmentGroupMaximum { get; set; }

		public IDish Dish => (IDish)this["Dish"].Value;

		public SortedDictionary<int, string> PossiblePortions
		{
			get
			{
				if (_possiblePortions == null)
				{
					// Codes 0, 1 and 2 stand for small, normal and large; for example, only the
					// normal and large flags give keys {1, 2}.
					var portions = new SortedDictionary<int, string>();
					if ((bool)this["HasSmallPortion"].Value)
					{
						portions.Add(0, Strings.Portion_Small);
					}

					if ((bool)this["HasNormalPortion"].Value)
					{
						portions.Add(1, Strings.Portion_Normal);
					}

					if ((bool)this["HasLargePortion"].Value)
					{
						portions.Add(2, Strings.Portion_Large);
					}
					_possiblePortions = portions;
				}
				return _possiblePortions;
			}
		}

		public double Quantity
		{
			get => (double)this["Quantity"].Value;
			set
			{
				this["Quantity"].Value = value;
				RaisePropertyChanged("Quantity");
			}
		}

		public double InputQuantity { get; set; }

		public bool CanEditOrderedQuantity => this.CanExecuteCommand("commands.inputdish.editorderedquantity") == true;

		public bool HasValue
		{
			get
			{
				// Free-input dishes count as filled when InputQuantity is above zero, e.g. 0.5;
				// others count as filled when any portion code is set.
				if (FreeInput)
				{
					return InputQuantity > 0;
				}
				return PortionCode > -1;
			}
		}

		public int PortionCode
		{
			get
			{
				// An empty or null code means no portion and reads as -1; "2" reads as 2, and
				// non-numeric text makes int.Parse throw.
				if (string.IsNullOrEmpty((string)this["PortionCode"].Value))
				{
					return -1;
				}
				return int.Parse((string)this["PortionCode"].Value);
			}
			set
			{
				this["PortionCode"].Value = value.ToString();
				RaisePropertyChanged("PortionCode");
			}
		}
	}
}

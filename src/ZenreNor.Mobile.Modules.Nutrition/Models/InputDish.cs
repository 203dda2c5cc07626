/*
 * Holds the editable order state for one dish on a patient menu. OnInitialized copies the server
 * values for quantity, issued, consumed and portion code into local input fields, and the Add and
 * Subtract methods change only those inputs. The dish's FreeInput flag decides whether it is
 * ordered by free quantity or by portion. Steps in ordered quantity and portion are checked
 * against the owning PatientMenu: the per-group maximum, and the mutually excluding assortment
 * groups of other dishes that already have an order. Each input setter raises change
 * notifications, including OrderedDisplayValue where the display depends on that input.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class InputDish : ObjectModel
    {
        #region Backers

        /// <summary>
        /// Cache for PossiblePortions. It is built on first read and kept for the life of the
        /// instance.
        /// </summary>
        private List<(int portionIndex, string portionName)> _possiblePortions;

        /// <summary>
        /// Local input values. They are seeded from the data object in OnInitialized and afterwards
        /// change only through the setters and the Add and Subtract methods.
        /// </summary>
        private double _orderedQuantityInput;
        private double? _issuedQuantityInput;
        private double? _consumedQuantityInput;
        private int? _portionCodeInput;

        #endregion

        #region Properties
        /// <summary>
        /// Owning menu whose dish list and group maximums the conflict checks read. It must be set
        /// before OrderedQuantityInput is assigned or before any ordered quantity or portion Add
        /// method runs, because those dereference it.
        /// </summary>
        public PatientMenu PatientMenu { get; set; }

        /// <summary>
        /// A null HasConflict value reads as false.
        /// </summary>
        public bool HasConflict => (bool?)this["HasConflict"].Value ?? false;

        /// <summary>
        /// A portion dish counts as ordered once a portion code is chosen; a null code compares
        /// false. A free-input dish counts as ordered only with a positive quantity.
        /// </summary>
        public bool HasOrderedValue
        {
            get
            {
                if (!FreeInput)
                    return PortionCodeInput > -1;
                return OrderedQuantityInput > 0;
            }
        }

        public IEnumerable<AssortmentGroup> NonSelectableAssortmentGroups
            => (IEnumerable<AssortmentGroup>)this["NonSelectableAssortmentGroups"].Value;

        public string HandOutInstructions => (string)this["HandOutInstructions"].Value;

        public ObjectModel Dish => (ObjectModel)this["Dish"].Value;

        /// <summary>
        /// The flag and the limit come from the nested Dish object, not from this input dish's own
        /// fields.
        /// </summary>
        public bool FreeInput => (bool)Dish["FreeInput"].Value;

        /// <summary>
        /// A MaximumInput of 0 means no upper limit. The setter caps only when the value is
        /// positive, and CanAddOrderedQuantity returns true at 0.
        /// </summary>
        public double MaximumInput => (double)Dish["MaximumInput"].Value;

        public AssortmentGroup AssortmentGroup => (AssortmentGroup)this["AssortmentGroup"].Value;

        public double OrderedQuantity => (double)this["Quantity"].Value;

        #region Normal inputs
        public double OrderedQuantityInput
        {
            get => _orderedQuantityInput;
            set
            {
                // The order of checks matters. A reached group maximum or an exclusion conflict
                // forces 0 whatever the value, before the cap and the negative floor are applied.
                // With MaximumInput 3, a value of 5 stores 3 and a value of -1 stores 0. A dish
                // with no order yet in a full group stores 0.
                if (IsAssortmentGroupMaximumReached())
                {
                    _orderedQuantityInput = 0;
                }
                else if (HasNonSelectableAssortmentGroupConflict())
                {
                    _orderedQuantityInput = 0;
                }
                else if (MaximumInput > 0 && value > MaximumInput)
                {
                    _orderedQuantityInput = MaximumInput;
                }
                else if (value < 0)
                {
                    _orderedQuantityInput = 0;
                }
                else
                {
                    _orderedQuantityInput = value;
                }

                // Both notifications go out even when the stored value is unchanged.
                // OrderedDisplayValue is raised because it is computed from this input.
                RaisePropertyChanged(nameof(OrderedQuantityInput));
                RaisePropertyChanged(nameof(OrderedDisplayValue));
            }
        }

        public double? IssuedQuantity => (double?)this["IssuedQuantity"].Value;

        /// <summary>
        /// No range check is done here. AddIssuedQuantity and SubtractIssuedQuantity handle the
        /// null and zero cases.
        /// </summary>
        public double? IssuedQuantityInput
        {
            get => _issuedQuantityInput;
            set
            {
                _issuedQuantityInput = value;
                RaisePropertyChanged(nameof(IssuedQuantityInput));
            }
        }

        public double? ConsumedQuantity => (double?)this["ConsumedQuantity"].Value;

        /// <summary>
        /// No range check is done here. The consumed Add and Subtract methods handle the null and
        /// zero cases.
        /// </summary>
        public double? ConsumedQuantityInput
        {
            get => _consumedQuantityInput;
            set
            {
                _consumedQuantityInput = value;
                RaisePropertyChanged(nameof(ConsumedQuantityInput));
            }
        }
        #endregion

        #region Portion inputs

        public bool HasSmallPortion => (bool)this["HasSmallPortion"].Value;
        public bool HasNormalPortion => (bool)this["HasNormalPortion"].Value;
        public bool HasLargePortion => (bool)this["HasLargePortion"].Value;

        /// <summary>
        /// Lists only the portions the dish offers, in ascending code order: 0 small, 1 normal, 2
        /// large. List position and portion code therefore differ when small is missing. With only
        /// normal and large offered, code 1 sits at index 0.
        /// </summary>
        public List<(int portionIndex, string portionName)> PossiblePortions
        {
            get
            {
                if (_possiblePortions == null)
                {
                    var possiblePortions = new List<(int, string)>();

                    if (HasSmallPortion)
                        possiblePortions.Add((0, Strings.Portion_Small));

                    if (HasNormalPortion)
                        possiblePortions.Add((1, Strings.Portion_Normal));

                    if (HasLargePortion)
                        possiblePortions.Add((2, Strings.Portion_Large));

                    _possiblePortions = possiblePortions;
                }

                return _possiblePortions;
            }
        }

        public string OrderedDisplayValue
        {
            get
            {
                // Free input shows the number, or a blank at zero. Portion mode shows the chosen
                // portion's name.
                if (FreeInput)
                {
                    if (OrderedQuantityInput > 0)
                        return OrderedQuantityInput.ToString();

                    return string.Empty;
                }
                else
                {
                    // The name is looked up by list position through CurrentPortionIndex, because
                    // the code itself is not a list index.
                    if (PortionCodeInput.HasValue)
                        return PossiblePortions[CurrentPortionIndex].portionName;

                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Maps the current portion code to its position in PossiblePortions. With only normal and
        /// large offered and code 2 chosen, the result is 1.
        /// </summary>
        private int CurrentPortionIndex
        {
            get { return PossiblePortions.IndexOf(PossiblePortions.FirstOrDefault(portion => portion.portionIndex == PortionCodeInput)); }
        }

        public ObjectModel IssuedQuantityUnit => (ObjectModel)this["IssuedQuantityUnit"].Value;
        public ObjectModel ConsumedQuantityUnit => (ObjectModel)this["ConsumedQuantityUnit"].Value;

        public string PortionCode => (string)this["PortionCode"].Value;

        /// <summary>
        /// No check is done here. AddOrderedPortion and SubtractOrderedPortion only ever assign
        /// offered codes or null, and they run the group and conflict checks themselves.
        /// </summary>
        public int? PortionCodeInput
        {
            get => _portionCodeInput;
            set
            {
                _portionCodeInput = value;
                RaisePropertyChanged(nameof(PortionCodeInput));
                RaisePropertyChanged(nameof(OrderedDisplayValue));
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Makes AssortmentGroup and NonSelectableAssortmentGroups produce AssortmentGroup models,
        /// so the casting properties above work. Other names use the base field creation.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "AssortmentGroup":
                    return new ObjectObjectModelField<AssortmentGroup>(name, field, obj => new AssortmentGroup(obj), this);
                case "NonSelectableAssortmentGroups":
                    return new CollectionObjectModelField<AssortmentGroup>(name, field, obj => new AssortmentGroup(obj), this);
            }
            return base.CreateField(name, field);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Assigned to the backing field, not the property. The server quantity is therefore
            // taken as it is, without the group and conflict checks, which would need PatientMenu
            // and the other dishes.
            _orderedQuantityInput = OrderedQuantity;
            IssuedQuantityInput = IssuedQuantity;
            ConsumedQuantityInput = ConsumedQuantity;

            // Skipping null and empty leaves PortionCodeInput null, meaning no portion.
            // Convert.ToInt32 would turn null into 0 and throw on an empty string.
            if (!string.IsNullOrEmpty(PortionCode))
                PortionCodeInput = Convert.ToInt32(PortionCode);
        }

        public InputDish(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        /// <summary>
        /// Links the owning menu that the ordered quantity and portion checks read.
        /// </summary>
        public InputDish(ExchangeObject dataSource, PatientMenu patientMenu)
            : this(dataSource)
        {
            PatientMenu = patientMenu;
        }

        /// <summary>
        /// True only when this dish has no order yet and its group already has at least Maximum
        /// ordered dishes. With a maximum of 2 and two other ordered dishes in the group, a third
        /// is blocked, while either of those two may still change. A menu with no maximums at all,
        /// or with none for this group, has no limit.
        /// </summary>
        private bool IsAssortmentGroupMaximumReached()
        {
            if (PatientMenu.AssortmentGroupMaximums.Count() == 0)
                return false;

            // Groups are matched by ObjectId. This dish is included in the list when it has an
            // ordered value, which the next check relies on.
            var amountOfOrderedDishes = PatientMenu.AvailableInputDishesForMenuSelection.Where(dish => dish.AssortmentGroup.ObjectId.Equals((object)AssortmentGroup.ObjectId) && dish.HasOrderedValue).ToList();

            if (amountOfOrderedDishes.Contains(this))
                return false;

            var assortmentGroupMaximum = PatientMenu.AssortmentGroupMaximums.FirstOrDefault(
                assortGroupMax => assortGroupMax.AssortmentGroup.ObjectId.Equals((object)AssortmentGroup.ObjectId));

            if (assortmentGroupMaximum == null)
                return false;

            return amountOfOrderedDishes.Count >= assortmentGroupMaximum.Maximum;
        }

        /// <summary>
        /// Checks the exclusion both ways against the other ordered dishes. A conflict exists when
        /// another dish excludes this dish's group, or when this dish excludes another dish's
        /// group. If an ordered dish lists group B as non-selectable, a dish in group B is blocked,
        /// and the reverse holds as well.
        /// </summary>
        private bool HasNonSelectableAssortmentGroupConflict()
        {
            // Deferred query that each Any below evaluates again. This dish is left out, so its
            // own exclusions never block it.
            var dishesWithOrderedValue = PatientMenu.AvailableInputDishesForMenuSelection.Where(dish => dish.HasOrderedValue && dish != this);

            // Groups are compared with Equals on the models here, while the maximum check compares
            // ObjectIds.
            if (dishesWithOrderedValue.Any(dish => dish.NonSelectableAssortmentGroups != null && dish.NonSelectableAssortmentGroups.Any(group => group.Equals(AssortmentGroup))))
                return true;

            // Without an exclusion list of its own, this dish excludes no other dish's group.
            if (NonSelectableAssortmentGroups == null)
                return false;

            if (dishesWithOrderedValue.Any(dish => NonSelectableAssortmentGroups.Any(group => group.Equals(dish.AssortmentGroup))))
                return true;

            return false;
        }

        /// <summary>
        /// Follows the same rules as the setter, so a step is refused instead of being stored as 0
        /// or clamped. With MaximumInput 3, an input of 2 may add but an input of 3 may not.
        /// </summary>
        public bool CanAddOrderedQuantity()
        {
            if (IsAssortmentGroupMaximumReached())
                return false;

            if (HasNonSelectableAssortmentGroupConflict())
                return false;

            if (MaximumInput == 0)
                return true;

            return OrderedQuantityInput < MaximumInput;
        }

        public void AddOrderedQuantity()
        {
            if (!CanAddOrderedQuantity())
                return;

            // Steps by 1 through the setter, which applies its checks again.
            OrderedQuantityInput++;
        }

        public bool CanAddOrderedPortion()
        {
            // Refuses when the current portion is already the last one offered, such as large.
            // With no portion chosen yet, only the group and conflict checks apply.
            if (PortionCodeInput != null && CurrentPortionIndex >= PossiblePortions.Count - 1)
                return false;

            if (IsAssortmentGroupMaximumReached())
                return false;

            if (HasNonSelectableAssortmentGroupConflict())
                return false;

            return true;
        }

        public void AddOrderedPortion()
        {
            if (!CanAddOrderedPortion())
                return;

            if (PortionCodeInput == null)
            {
                // The first step picks normal when it is offered, and otherwise the smallest
                // offered portion. Each later step moves one position up the list.
                PortionCodeInput = HasNormalPortion ? 1 : PossiblePortions.First().portionIndex;
                return;
            }

            PortionCodeInput = PossiblePortions[CurrentPortionIndex + 1].portionIndex;
        }

        public bool CanSubtractOrderedQuantity()
        {
            // Needs no menu checks, because lowering an order only frees capacity.
            return OrderedQuantityInput > 0;
        }

        public void SubtractOrderedQuantity()
        {
            if (OrderedQuantityInput <= 0)
                return;

            // Steps down by 1 through the setter. A fractional value such as 0.5 becomes -0.5,
            // which the setter floors to 0. The setter's group and conflict checks run here too.
            OrderedQuantityInput--;
        }

        public bool CanSubtractOrderedPortion()
        {
            return PortionCodeInput != null;
        }

        public void SubtractOrderedPortion()
        {
            if (PortionCodeInput == null)
                return;

            // From the first offered portion, the choice clears to null. Otherwise it moves one
            // position down the list: with small, normal and large offered, large becomes normal.
            if (PossiblePortions.First().portionIndex == PortionCodeInput)
            {
                PortionCodeInput = null;
                return;
            }

            PortionCodeInput = PossiblePortions[CurrentPortionIndex - 1].portionIndex;
        }

        public void AddIssuedQuantity()
        {
            // A null value starts at 1, because a lifted null plus 1 would stay null.
            if (IssuedQuantityInput == null)
            {
                IssuedQuantityInput = 1;
                return;
            }

            IssuedQuantityInput += 1;
        }

        public void SubtractIssuedQuantity()
        {
            if (IssuedQuantityInput == null)
                return;

            // Steps down to 0 first and then to null. For example, 2.5 becomes 1.5, 0.5 becomes 0,
            // and 0 becomes null. The empty state is reachable this way, and a non-negative start
            // never goes negative.
            if (IssuedQuantityInput <= 1 && IssuedQuantityInput > 0)
            {
                IssuedQuantityInput = 0;
                return;
            }

            if (IssuedQuantityInput == 0)
            {
                IssuedQuantityInput = null;
                return;
            }

            IssuedQuantityInput -= 1;
        }

        public void AddConsumedQuantity()
        {
            // Uses the same null-start rule as AddIssuedQuantity.
            if (ConsumedQuantityInput == null)
            {
                ConsumedQuantityInput = 1;
                return;
            }

            ConsumedQuantityInput += 1;
        }

        public void SubtractConsumedQuantity()
        {
            if (ConsumedQuantityInput == null)
                return;

            // Uses the same stepping as SubtractIssuedQuantity: a value in the range above 0 up to
            // 1 goes to 0, then 0 goes to null.
            if (ConsumedQuantityInput <= 1 && ConsumedQuantityInput > 0)
            {
                ConsumedQuantityInput = 0;
                return;
            }

            if (ConsumedQuantityInput == 0)
            {
                ConsumedQuantityInput = null;
                return;
            }

            ConsumedQuantityInput -= 1;
        }
        #endregion
    }
}

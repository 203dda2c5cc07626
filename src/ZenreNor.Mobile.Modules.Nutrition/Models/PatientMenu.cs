using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
  /// <summary>
  ///   Het patiëntenmenu dat informatie bevat van het voedingsmoment: tijdstip, maaltijd, producten, etc.
  /// </summary>
  public class PatientMenu : ObjectModel
  {
    /// <summary>
    /// Cache of the dish grouping, built on first read of DishGroups and kept in step afterwards
    /// only by AddInputDish.
    /// </summary>
    private ObservableCollection<ObservableGrouping<string, InputDish>> _dishGroups;

    /// <inheritdoc />
    public PatientMenu(ExchangeObject dataSource) : base(dataSource) { }

    /// <inheritdoc />
    protected override IObjectModelField CreateField(string name, ExchangeField field)
    {
      // Each named field is wrapped in its typed model so the getters below can cast its value
      // directly; every other name falls back to the base field.
      switch (name)
      {
        case "AvailableInputDishesForMenuSelection":
          // Each InputDish is created with this menu as its owner.
          return new CollectionObjectModelField<InputDish>(name, field, obj => new InputDish(obj, this), this);

        case "AvailableAssortmentGroups":
          return new CollectionObjectModelField<AssortmentGroup>(name, field, obj => new AssortmentGroup(obj), this);

        case "CalendarMenu":
          return new ObjectObjectModelField<CalendarMenu>(name, field, obj => new CalendarMenu(obj), this);

        case "MenuTemplate":
          return new ObjectObjectModelField<MenuTemplate>(name, field, obj => new MenuTemplate(obj), this);

        case "AvailableFixedMenus":
          return new CollectionObjectModelField<NutritionFixedPatientMenu>(name, field, obj => new NutritionFixedPatientMenu(obj), this);

        case "PreparationRound":
          return new ObjectObjectModelField<PreparationRound>(name, field, obj => new PreparationRound(obj), this);

        default:
          return base.CreateField(name, field);
      }
    }

    #region Properties

    /// <summary>
    ///   De assortimentsgroepen die het maximum aantal keuzes kunnen beperken.
    /// </summary>
    public IEnumerable<AssortmentGroupMaximum> AssortmentGroupMaximums => CalendarMenu.AssortmentGroupMaximums ?? MenuTemplate.AssortmentGroupMaximums;

    /// <summary>
    ///   Geeft aan of menuconflicten opgelost moeten worden.
    /// </summary>
    public bool ResolveMenuConflicts
    {
      get
      {
        return (bool)this["ResolveMenuConflicts"].Value;
      }
      set
      {
        IObjectModelField field = this["ResolveMenuConflicts"];

        // A read-only field is left unchanged and no change notification is raised.
        if (field.IsReadOnly)
          return;

        field.Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   Geeft aan of de maaltijdkosten aan de patiënt worden doorberekend.
    /// </summary>
    public bool ChargePatient
    {
      get
      {
        return (bool)this["ChargePatient"].Value;
      }
      set
      {
        IObjectModelField field = this["ChargePatient"];

        if (field.IsReadOnly)
          return;

        field.Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De selectiecode van het default hoofdmenu.
    /// </summary>
    public string DefaultMenuCode
    {
      get
      {
        return (string)this["DefaultMenuCode"].Value;
      }
      set
      {
        this["DefaultMenuCode"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De beschikbare vaste patiëntenmenu's.
    /// </summary>
    public IEnumerable<NutritionFixedPatientMenu> AvailableFixedMenus
    {
      get
      {
        return (IEnumerable<NutritionFixedPatientMenu>)this["AvailableFixedMenus"].Value;
      }
      set
      {
        this["AvailableFixedMenus"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De datum en tijd voor het huidige selectie object.
    /// </summary>
    public DateTime DateTime
    {
      get
      {
        return (DateTime)this["DateTime"].Value;
      }
    }

    /// <summary>
    ///   De weergave van de datum, aangevuld met het aflevertijdstip van de bereidingsronde indien aanwezig.
    /// </summary>
    public string DateTimeDisplayValue
    {
      get
      {
        // Without a preparation round, or with one whose id is null or void, only the short date
        // is shown; otherwise the delivery time follows it after a space.
        return (PreparationRound == null || PreparationRound.ObjectId.IsNullOrVoid())
          ? DateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)
          : $"{DateTime.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)} {DateTimeUtil.TimeOnly(PreparationRound.DeliveryTime, false)}";
      }
    }

    /// <summary>
    ///   De doelgroep voor het de menu.
    /// </summary>
    public ObjectModel MenuTargetGroup
    {
      get
      {
        return (ObjectModel)this["MenuTargetGroup"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of deze menu aangeklikt is.
    /// </summary>
    public bool IsChecked
    {
      get
      {
        return (bool)this["IsChecked"].Value;
      }
      set
      {
        this["IsChecked"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De indicatie of de bestelde producten geaccordeerd zijn.
    /// </summary>
    public bool IsOrderedDishesApproved
    {
      get
      {
        return (bool)this["IsOrderedDishesApproved"].Value;
      }
      set
      {
        this["IsOrderedDishesApproved"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De indicatie of de uitgegeven producten geaccordeerd zijn.
    /// </summary>
    public bool IsIssuedDishesApproved
    {
      get
      {
        return (bool)this["IsIssuedDishesApproved"].Value;
      }
      set
      {
        this["IsIssuedDishesApproved"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De indicatie of de geconsumeerde producten geaccordeerd zijn.
    /// </summary>
    public bool IsConsumedDishesApproved
    {
      get
      {
        return (bool)this["IsConsumedDishesApproved"].Value;
      }
      set
      {
        this["IsConsumedDishesApproved"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   Geeft aan of het toggelen van IsIssuedDishesApproved mogelijk is.
    /// </summary>
    public bool CanToggleIsIssuedDishesApproved
    {
      get
      {
        return (bool)this["CanToggleIsIssuedDishesApproved"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of het toggelen van IsConsumedDishesApproved mogelijk is.
    /// </summary>
    public bool CanToggleIsConsumedDishesApproved
    {
      get
      {
        return (bool)this["CanToggleIsConsumedDishesApproved"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of doorgegaan kan worden naar het registreren van de uitgegeven producten.
    /// </summary>
    public bool CanProceedToIssuedDishesRegistration
    {
      get
      {
        return (bool)this["CanProceedToIssuedDishesRegistration"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of doorgegaan kan worden naar het registreren van de geconsumeerde producten.
    /// </summary>
    public bool CanProceedToConsumedDishesRegistration
    {
      get
      {
        return (bool)this["CanProceedToConsumedDishesRegistration"].Value;
      }
      set
      {
        this["CanProceedToConsumedDishesRegistration"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   Geeft aan of teruggegaan kan worden naar het registreren van de bestelde producten.
    /// </summary>
    public bool CanReturnToOrderedDishesRegistration
    {
      get
      {
        return (bool)this["CanReturnToOrderedDishesRegistration"].Value;
      }
      set
      {
        this["CanReturnToOrderedDishesRegistration"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   Geeft aan of teruggegaan kan worden naar het registreren van de uitgegeven producten.
    /// </summary>
    public bool CanReturnToIssuedDishesRegistration
    {
      get
      {
        return (bool)this["CanReturnToIssuedDishesRegistration"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of de optie "geen maaltijd besteld" beschikbaar is.
    /// </summary>
    public bool IsNoMealOrderedOptionAvailable
    {
      get
      {
        return (bool)this["IsNoMealOrderedOptionAvailable"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of het wijzigen van de bestelde producten mogelijk is.
    /// </summary>
    public bool CanEditOrderedDishes
    {
      get
      {
        return (bool)this["CanEditOrderedDishes"].Value;
      }
      set
      {
        this["CanEditOrderedDishes"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   Geeft aan of het wijzigen van de uitgegeven producten mogelijk is.
    /// </summary>
    public bool CanEditIssuedDishes
    {
      get
      {
        return (bool)this["CanEditIssuedDishes"].Value;
      }
      set
      {
        this["CanEditIssuedDishes"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   Geeft aan of het wijzigen van de geconsumeerde producten mogelijk is.
    /// </summary>
    public bool CanEditConsumedDishes
    {
      get
      {
        return (bool)this["CanEditConsumedDishes"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of het registreren van de bestelde maaltijd mogelijk is.
    /// </summary>
    public bool OrderedDishesRegistrationAvailable
    {
      get
      {
        return (bool)this["OrderedDishesRegistrationAvailable"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of het registreren van de uitgegeven maaltijd mogelijk is.
    /// </summary>
    public bool IssuedDishesRegistrationAvailable
    {
      get
      {
        return (bool)this["IssuedDishesRegistrationAvailable"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of het registreren van de geconsumeerde maaltijd mogelijk is.
    /// </summary>
    public bool ConsumedDishesRegistrationAvailable
    {
      get
      {
        return (bool)this["ConsumedDishesRegistrationAvailable"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of er geen maaltijd is besteld.
    /// </summary>
    public bool NoMealOrdered
    {
      get
      {
        return (bool)this["NoMealOrdered"].Value;
      }
      set
      {
        this["NoMealOrdered"].Value = value;
        RaisePropertyChanged();
      }
    }

    /// <summary>
    ///   De maaltijd voor de currente dieet en het maaltijdmoment.
    /// </summary>
    public ObjectModel Meal
    {
      get
      {
        return (ObjectModel)this["Meal"].Value;
      }
    }

    /// <summary>
    ///   Het menutemplate van het patiëntenmenu.
    /// </summary>
    public MenuTemplate MenuTemplate
    {
      get
      {
        return (MenuTemplate)this["MenuTemplate"].Value;
      }
    }

    /// <summary>
    ///   De selectiecode van het soort patiëntenmenu.
    /// </summary>
    public string MenuSelectionTypeCode
    {
      get
      {
        return (string)this["MenuSelectionTypeCode"].Value;
      }
    }

    /// <summary>
    ///   De beschikbare producten om te selecteren, gegroepeerd per assortimentsgroep.
    /// </summary>
    public ObservableCollection<ObservableGrouping<string, InputDish>> DishGroups
    {
      get
      {
        if (_dishGroups == null)
        {
          // Dishes are grouped by the description of their assortment group, so two groups sharing
          // a description end up in one group.
          IEnumerable<ObservableGrouping<string, InputDish>> grouping = AvailableInputDishesForMenuSelection.GroupBy(
            dish => dish.AssortmentGroup.Description,
            (key, dishes) => ObservableGrouping.For(key, dishes));

          // Built once; later changes to AvailableInputDishesForMenuSelection made without
          // AddInputDish do not show up here.
          _dishGroups = new ObservableCollection<ObservableGrouping<string, InputDish>>(grouping);
        }

        return _dishGroups;
      }
    }

    /// <summary>
    ///   Laat de beschikbare producten zien om te selecteren voor het huidige moment van het hoofdmenu.
    /// </summary>
    public IEnumerable<InputDish> AvailableInputDishesForMenuSelection
    {
      get
      {
        return (IEnumerable<InputDish>)this["AvailableInputDishesForMenuSelection"].Value;
      }
      set
      {
        this["AvailableInputDishesForMenuSelection"].Value = value;
      }
    }

    /// <summary>
    ///   De beschikbare assortimentsgroepen.
    /// </summary>
    public IEnumerable<AssortmentGroup> AvailableAssortmentGroups
    {
      get
      {
        return (IEnumerable<AssortmentGroup>)this["AvailableAssortmentGroups"].Value;
      }
    }

    /// <summary>
    ///   Het herhalingspatroon van het menu.
    /// </summary>
    public ObjectModel RecurrencePattern
    {
      get
      {
        return (ObjectModel)this["RecurrencePattern"].Value;
      }
    }

    /// <summary>
    ///   De rooster menu waaruit een optie kan worden geselecteerd.
    /// </summary>
    public CalendarMenu CalendarMenu
    {
      get
      {
        return (CalendarMenu)this["CalendarMenu"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of er een voorschrift is om volledig nuchter te zijn.
    /// </summary>
    public bool? HasCompletelySoberPrescription
    {
      get
      {
        return (bool?)this["HasCompletelySoberPrescription"].Value;
      }
    }

    /// <summary>
    ///   De bereidingsronde met het tijdstip van afleveren.
    /// </summary>
    public PreparationRound PreparationRound
    {
      get
      {
        return (PreparationRound)this["PreparationRound"].Value;
      }
      set
      {
        this["PreparationRound"].Value = value;
        // The display text depends on the preparation round, so its change is announced for
        // DateTimeDisplayValue rather than for this property.
        RaisePropertyChanged("DateTimeDisplayValue");
      }
    }
    #endregion

    #region methods
    /// <summary>
    ///   Voeg een beschikbare product toe om te selecteren.
    /// </summary>
    /// <param name="inputDish">Het beschikbare product.</param>
    public void AddInputDish(InputDish inputDish)
    {
      // Sets the owner before the dish is grouped and used, in the same way the field factory
      // does.
      inputDish.PatientMenu = this;
      // The group cache is built from the list as it was before this dish is added.
      ObservableCollection<ObservableGrouping<string, InputDish>> dishGroups = DishGroups;
      // Concat builds a new deferred sequence around the old one, and the field is replaced with
      // it; the setter raises no change notification.
      AvailableInputDishesForMenuSelection = AvailableInputDishesForMenuSelection.Concat(new List<InputDish> { inputDish });

      // The cache was built before the dish was added above, so the dish is placed in its group
      // only here; the lookup must not create a group a second time.
      ObservableGrouping<string, InputDish> groupForDish = dishGroups.
        FirstOrDefault(group => group.Key == inputDish.AssortmentGroup.Description);

      // No group exists yet for this description, so one is created holding just this dish.
      if (groupForDish == null)
      {
        groupForDish = ObservableGrouping.For(inputDish.AssortmentGroup.Description, new ObservableCollection<InputDish> { inputDish });
        dishGroups.Add(groupForDish);
      }
      else
      {
        groupForDish.Add(inputDish);
      }
    }

    /// <summary>
    ///   Copiëren de bestelde aantallen en de portiegroottes van de bestelde producten naar de 
    ///   beschikbare producten om te selecteren.
    /// </summary>
    /// <param name="inputDishes">De bestelde producten om te kopiëren de aantallen en informatie.</param>
    public void CopyOrderedQuantatiesAndPortions(IEnumerable<InputDish> inputDishes)
    {
      foreach (InputDish currentInputDish in AvailableInputDishesForMenuSelection)
      {
        // A dish matches only when both its assortment group and its dish are equal; if several
        // match, the first one wins.
        InputDish inputDish = inputDishes.FirstOrDefault(
          dish => dish.AssortmentGroup.Equals(currentInputDish.AssortmentGroup)
            && dish.Dish.Equals(currentInputDish.Dish));

        if (inputDish != null)
        {
          // Clears the portion and quantity first so that the copy below registers as a change
          // even when the values are the same.
          currentInputDish.PortionCodeInput = default(int?);
          currentInputDish.OrderedQuantityInput = 0;

          currentInputDish.PortionCodeInput = inputDish.PortionCodeInput;
          currentInputDish.OrderedQuantityInput = inputDish.OrderedQuantityInput;
        }
      }
    }

    /// <summary>
    ///   Maakt een lijst van bestelde producten aan.
    /// </summary>
    /// <returns>De lijst met bestelde producten.</returns>
    public List<OrderedDish> CreateOrderedDishes()
    {
      List<OrderedDish> requestOrderedDishes = new List<OrderedDish>();

      // Every available dish is included, including those with a quantity of zero.
      foreach (InputDish inputDish in AvailableInputDishesForMenuSelection)
      {
        requestOrderedDishes.Add(
          new OrderedDish(
            inputDish.Dish.ObjectId,
            inputDish.OrderedQuantityInput,
            new HiXObjectReference("NUT_PORTION", inputDish.PortionCodeInput.HasValue ? inputDish.PortionCodeInput.ToString() : string.Empty)));
      }

      return requestOrderedDishes;
    }

    /// <summary>
    ///   Maakt een lijst van aangeboden producten aan.
    /// </summary>
    /// <returns>De lijst met aangeboden producten.</returns>
    public List<IssuedDish> CreateIssuedDishes()
    {
      List<IssuedDish> result = new List<IssuedDish>();

      foreach (InputDish inputDish in AvailableInputDishesForMenuSelection)
      {
        result.Add(new IssuedDish(
          inputDish.Dish.ObjectId,
          inputDish.IssuedQuantityInput,
          inputDish.IssuedQuantityUnit.ObjectId));
      }

      return result;
    }

    /// <summary>
    ///   Maakt een lijst van geconsumeerde producten aan.
    /// </summary>
    /// <returns>De lijst met geconsumeerde producten.</returns>
    public List<ConsumedDish> CreateConsumedDishes()
    {
      List<ConsumedDish> result = new List<ConsumedDish>();

      foreach (InputDish inputDish in AvailableInputDishesForMenuSelection)
      {
        result.Add(new ConsumedDish(
          inputDish.Dish.ObjectId,
          inputDish.ConsumedQuantityInput,
          inputDish.ConsumedQuantityUnit.ObjectId));
      }

      return result;
    }

    /// <summary>
    ///   Reset de uitgegeven aantallen.
    /// </summary>
    public void ClearIssuedQuantities()
    {
      foreach (InputDish inputDish in AvailableInputDishesForMenuSelection)
      {
        // Null marks the issued quantity as not filled in, which is different from zero.
        inputDish.IssuedQuantityInput = default(double?);
      }
    }
    #endregion
  }
}

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
  /// <summary>
  ///   Houder van het patiëntenmenu van een maaltijdmoment.
  /// </summary>
  public class PatientMenuHolder : ObjectModel, IPatientMenuHolder, ISupportPatient
  {
    /// <inheritdoc />
    public PatientMenuHolder(ExchangeObject dataSource) :
      base(dataSource)
    {
    }

    /// <inheritdoc />
    protected override IObjectModelField CreateField(string name, ExchangeField field)
    {
      // Patient is built as the concrete Patient model but exposed through its interface.
      switch (name)
      {
        case "PatientMenuType":
          return new ObjectObjectModelField<MenuSelectionType>(name, field, obj => new MenuSelectionType(obj), this);

        case "Patient":
          return new ObjectObjectModelField<IPatientSelectionNutritionData>(name, field, obj => new Patient(obj), this);

        default:
          return base.CreateField(name, field);
      }
    }

    #region Properties

    /// <summary>
    ///   De patiënt.
    /// </summary>
    public IPatientSelectionNutritionData Patient
    {
      get
      {
        return (IPatientSelectionNutritionData)this["Patient"].Value;
      }
    }

    /// <summary>
    ///   Geeft de combinatie van de ingegeven datum en tijd weer.
    /// </summary>
    /// <value>
    ///   De datum en tijd.
    /// </value>
    public DateTime DateTime
    {
      get
      {
        // Takes the date part of Date and the time of day of Time; the time field's own date and
        // the date field's own time are ignored. For example, Date 2-5 at 13:00 with Time 1-1 at
        // 08:30 gives 2-5 at 08:30.
        return Date.Date.Add(Time.TimeOfDay);
      }
    }

    /// <summary>
    ///   Het te selecteren menu.
    /// </summary>
    public ObjectModel PatientMenu
    {
      get
      {
        return (ObjectModel)this["PatientMenu"].Value;
      }
    }

    /// <summary>
    ///   De ingegeven datum voor het uit te voeren proces.
    /// </summary>
    public DateTime Date
    {
      get
      {
        return (DateTime)this["Date"].Value;
      }
    }

    /// <summary>
    ///   De ingegeven tijd voor het uit te voeren proces.
    /// </summary>
    public DateTime Time
    {
      get
      {
        return (DateTime)this["Time"].Value;
      }
    }

    /// <summary>
    ///   De doelgroep behorende bij het hoofdmenu.
    /// </summary>
    public ObjectModel MenuTargetGroup
    {
      get
      {
        return (ObjectModel)this["MenuTargetGroup"].Value;
      }
    }

    /// <summary>
    ///   Het template van het hoofdmenu.
    /// </summary>
    public ObjectModel MenuTemplate
    {
      get
      {
        return (ObjectModel)this["MenuTemplate"].Value;
      }
    }

    /// <summary>
    ///   Het herhalingspatroon waar het hoofdmenu bij hoort.
    /// </summary>
    public ObjectModel MenuRecurrencePattern
    {
      get
      {
        return (ObjectModel)this["MenuRecurrencePattern"].Value;
      }
    }

    /// <summary>
    ///   De codering van het soort patiëntenmenu.
    /// </summary>
    public string PatientMenuTypeCode
    {
      get
      {
        return (string)this["PatientMenuTypeCode"].Value;
      }
    }

    /// <summary>
    ///   Het soort patiëntenmenu.
    /// </summary>
    public MenuSelectionType PatientMenuType
    {
      get
      {
        return (MenuSelectionType)this["PatientMenuType"].Value;
      }
    }

    /// <summary>
    ///   Het maaltijdmoment.
    /// </summary>
    public ObjectModel MealMoment
    {
      get
      {
        return (ObjectModel)this["MealMoment"].Value;
      }
    }

    /// <summary>
    ///   Geeft aan of het maaltijdmoment open staat voor menuselectie.
    /// </summary>
    public bool IsMealMomentOpenForMenuInput
    {
      get
      {
        return (bool)this["IsMealMomentOpenForMenuInput"].Value;
      }
    }
    #endregion
  }
}

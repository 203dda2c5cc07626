using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// The menu of a patient at a meal moment, with the dishes that can be ordered.
    /// </summary>
    public interface IPatientMenu : IObjectModel
    {
        /// <summary>
        /// The meal.
        /// </summary>
        IObjectModel Meal { get; }

        /// <summary>
        /// The code of the menu selection type.
        /// </summary>
        string TypeCode { get; }

        /// <summary>
        /// The menu template.
        /// </summary>
        IObjectModel MenuTemplate { get; }

        /// <summary>
        /// The recurrence pattern of the menu.
        /// </summary>
        IObjectModel RecurrencePattern { get; }

        /// <summary>
        /// The time the menu is delivered.
        /// </summary>
        DateTime DeliveryTime { get; }

        /// <summary>
        /// Whether the ordered dishes can be changed.
        /// </summary>
        bool CanEditOrderedDishes { get; }

        /// <summary>
        /// Whether no meal is ordered.
        /// </summary>
        bool NoMeal { get; set; }

        /// <summary>
        /// The dishes that can be put on the menu.
        /// </summary>
        IEnumerable<IInputDish> AvailableInputDishes { get; }

        /// <summary>
        /// The description of the menu selection type.
        /// </summary>
        string TypeDescription { get; }
    }
}

/*
 * Describes an action object by its display action, end date and time, and status text.
 */
using System;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IActionObject : IObjectModel
    {
        IDisplayAction CurrentActionObject { get; }

        DateTime EndDateTime { get; }

        string Status { get; }
    }
}

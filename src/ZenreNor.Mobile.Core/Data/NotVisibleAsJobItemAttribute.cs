using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Attribute to indicate that objects in this class shouldn't be handled as job items.
    /// The LastViewed call returns only job items. Note that jobitems are usually supplied through queries and subqueries.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class NotVisibleAsJobItemAttribute : Attribute
    {
    }
}

using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Modules.DDR.Utilities.Extensions
{
    public static class ObjectModelFieldExtensions
    {
        /// <summary>
        /// Converts ObjectModelField.Value to a collection and attempts to automatically 
        /// cast the objects to a generic collection
        /// </summary>
        /// <typeparam name="T">The type of object the collection holds</typeparam>
        public static IEnumerable<T> AsCollectionValue<T>(this IObjectModelField objectField)
        {
            // A null field or a null value returns null rather than an empty sequence.
            var objectsList = objectField?.Value;
            if (objectsList == null)
            {
                return null;
            }
            // ObjectModel lists are cast lazily per element; an element that is not a T fails only
            // while the result is enumerated.
            if (objectsList is IEnumerable<ObjectModel> objectModels)
            {
                return objectModels.Cast<T>();
            }
            // Other values are cast directly and throw InvalidCastException when they are not an
            // IEnumerable<T>.
            return (IEnumerable<T>)objectsList;
        }
    }
}

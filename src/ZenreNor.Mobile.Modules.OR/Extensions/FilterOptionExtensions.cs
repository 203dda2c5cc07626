using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.Extensions
{
    internal static class FilterOptionExtensions
    {
        /// <summary>
        /// Converts the selected value to a HiXObjectReference
        /// </summary>
        /// <param name="filterOption">Filter option to be converted</param>
        /// <typeparam name="T">Type of the filter option</typeparam>
        /// <returns>A HiXObjectReference of the selected value</returns>
        internal static HiXObjectReference ToHiXObjectReference<T>(this IBaseFilterOption<T> filterOption)
            where T : IObjectModel
        {
            // Null means no filtering on this option, both when the option itself is absent and
            // when nothing is selected.
            if (filterOption == null || filterOption.Selected == null)
            {
                return null;
            }

            return filterOption.Selected.ObjectId;
        }

        /// <summary>
        /// Converts the selected values to an HiXCollectionReference
        /// </summary>
        /// <param name="filterOption">Filter option to be converted</param>
        /// <typeparam name="T">Type of the filter option</typeparam>
        /// <returns>An HiXCollectionReference from the values of the filter option</returns>
        internal static HiXCollectionReference ToHiXCollectionReference<T>(this IBaseMultiselectServiceCallerFilterOption<T> filterOption)
            where T : IObjectModel
        {
            // An empty selection gives null, not an empty collection, so callers treat it like no
            // filter.
            if (filterOption == null || filterOption.Selected == null || filterOption.Selected.Count == 0)
            {
                return null;
            }

            // The class Id of the whole collection is taken from the first ObjectModel, so all
            // selected items are expected to share it; this throws if none of them is an
            // ObjectModel.
            var hixCollectionReference = new HiXCollectionReference(filterOption.Selected.OfType<ObjectModel>().First().ObjectId.ClassId);
            // The cast throws for an item that is an IObjectModel but not an ObjectModel.
            filterOption.Selected.ForEach(i => hixCollectionReference.Add(((ObjectModel) i).ObjectId));

            return hixCollectionReference;
        }
    }
}

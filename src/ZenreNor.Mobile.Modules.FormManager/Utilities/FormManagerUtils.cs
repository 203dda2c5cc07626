/*
 * Builds screen executers from composite form data and maps platform field types to .NET types.
 * GetScreenExecuters creates a fresh collection and adds one executer per entry of the data's
 * mobile screen collection, in order, each linked to the given parent form executer.
 * AddScreenExecuters and AddScreenExecuter can also append to an existing collection.
 */
using System;
using System.Collections.ObjectModel;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.FormManager.Publics.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.FormManager.Utilities
{
    /// <summary>
    /// Represents utilities for this module
    /// </summary>
    internal static class FormManagerUtils
    {
        internal static ObservableCollection<CompositeFormScreenExecuter> GetScreenExecuters( ICompositeFormData compositeFormData, CompositeFormExecuter parentExecuter)
        {
            // A new collection is made on each call, so a caller that replaces ScreenExecuters
            // drops the earlier executers along with their state.
            ObservableCollection<CompositeFormScreenExecuter>  compositeFormScreenExecuters = new ObservableCollection<CompositeFormScreenExecuter>();

            AddScreenExecuters(compositeFormScreenExecuters, parentExecuter, compositeFormData.MobileScreenDataCollection);

            return compositeFormScreenExecuters;
        }

        internal static void AddScreenExecuters(ObservableCollection<CompositeFormScreenExecuter> targetCollection, CompositeFormExecuter parentExecuter, IEnumerable<ICompositeFormScreenData> screenDataCollection)
        {
            foreach(ICompositeFormScreenData screenData in screenDataCollection) {
                AddScreenExecuter(targetCollection, parentExecuter, screenData);
            }
        }

        internal static CompositeFormScreenExecuter AddScreenExecuter(ObservableCollection<CompositeFormScreenExecuter> targetCollection, CompositeFormExecuter parentExecuter, ICompositeFormScreenData screenData)
        {
            // Executers are created here but not run; running happens later through Execute or
            // ExecuteAllAsync on each one.
            CompositeFormScreenExecuter compositeFormScreenExecuter = new CompositeFormScreenExecuter(parentExecuter, screenData);
            targetCollection.Add(compositeFormScreenExecuter);

            return compositeFormScreenExecuter;
        }

        /// <summary>
        /// Gets a System.Type for a specified FieldType. The object type is returned when no correct System.Type is found.
        /// </summary>
        /// <param name="fieldType"></param>
        /// <returns></returns>
        public static Type GetSystemType(FieldType fieldType)
        {
            // Text kinds map to string, Float and Currency to double, the three date and time
            // kinds to DateTime, and references to their platform reference types; for example,
            // Memo gives string and Currency gives double. Any value not listed falls through to
            // object.
            switch (fieldType)
            {
                case FieldType.Integer:
                    return typeof(int);
                case FieldType.String:
                    return typeof(string);
                case FieldType.Memo:
                    return typeof(string);
                case FieldType.Boolean:
                    return typeof(bool);
                case FieldType.Float:
                    return typeof(double);
                case FieldType.Currency:
                    return typeof(double);
                case FieldType.Timestamp:
                    return typeof(DateTime);
                case FieldType.Date:
                    return typeof(DateTime);
                case FieldType.Time:
                    return typeof(DateTime);
                case FieldType.ObjectReference:
                    return typeof(HiXObjectReference);
                case FieldType.CollectionReference:
                    return typeof(HiXCollectionReference);
                default:
                    return typeof(object);
            }
        }
    }
}

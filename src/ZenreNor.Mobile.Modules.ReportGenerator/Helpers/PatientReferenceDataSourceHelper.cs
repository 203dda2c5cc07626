/*
 * Turns result models into rows for a grouped list. Only the first of consecutive results that
 * share date, time, user description and questionnaire type shows a header.
 */
using System.Collections;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Helpers
{
    /// <summary>Helper class to prepare a data source from results.</summary>
    public class PatientReferenceDataSourceHelper
    {
        /// <summary>Convert received results to a data source.</summary>
        /// <param name="value">The exchange result.</param>
        /// <returns>List of objects that functions as data source.</returns>
        public List<object>? ConvertDataSource(object value)
        {
            // Input that is not enumerable gives null, and an empty enumerable gives an empty
            // list. The foreach casts each element to ObjectModel.
            if (value is IEnumerable results)
            {
                List<object> dataSource = new List<object>();
                string previousTimeAndDateAndTypeAndDescription = "";

                foreach (ObjectModel result in results)
                {
                    // Only the previous result is compared, so keys A, A, B, A give header flags
                    // true, false, true, true.
                    if (previousTimeAndDateAndTypeAndDescription.Equals(ConcatenateObjectModelPrededefinedValues(result)))
                    {
                        dataSource.Add(CreateList(false, result));
                    }
                    else
                    {
                        previousTimeAndDateAndTypeAndDescription = ConcatenateObjectModelPrededefinedValues(result);
                        dataSource.Add(CreateList(true, result));
                    }
                }

                return dataSource;
            }

            return null;
        }

        private static List<object> CreateList(bool headerVisible, ObjectModel objectModel)
        {
            // Each row is a two-element list with the header flag first and the model second, so
            // consumers read it by position.
            return new List<object> { headerVisible, objectModel };
        }

        private static string ConcatenateObjectModelPrededefinedValues(ObjectModel objectModel)
        {
            // The four values are joined with no separator. ToString is called on each one, so
            // each must be non-null.
            return objectModel["Date"].Value.ToString() + 
                   objectModel["Time"].Value.ToString() +
                   objectModel["UserDescription"].Value.ToString() +
                   objectModel["QuestionaireTypeId"].Value.ToString();
        }
    }
}

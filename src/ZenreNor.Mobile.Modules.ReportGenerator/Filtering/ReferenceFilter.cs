/*
 * Keeps a report filter's sub-dossier and questionnaire-type selections, and prunes them against
 * what is still available. SetFilterValues copies a filter's selected list into one of the two
 * collections, which one depending on the filter id. RemoveUnavailableSelectionsFromFilter then
 * replaces each collection with only the items that also appear in the supplied data.
 * ReferenceFilterData is the plain holder of those available items.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Filtering
{
    public class ReferenceFilter : IReferenceFilter
    {
        public ObservableCollection<object> SubDossiers { get; set; } = new ObservableCollection<object>();
        public ObservableCollection<object> QuestionnaireTypes { get; set; } = new ObservableCollection<object>();

        public void RemoveUnavailableSelectionsFromFilter(IReferenceFilterData filterData)
        {
            RemoveUnavailableQuestionnaireTypesFromSelection(filterData);
            RemoveUnavailableSubdossiersFromSelection(filterData);
        }

        private void RemoveUnavailableSubdossiersFromSelection(IReferenceFilterData filterData)
        {
            // Builds a new collection instead of removing items in place, so anything holding the
            // previous instance keeps its old contents. For example, a selection of A, B, C
            // checked against available A, C becomes A, C, in the original order.
            SubDossiers = new ObservableCollection<object>(SubDossiers.ToList().Where(x => filterData.SubDossiers.Contains(x)));
        }

        private void RemoveUnavailableQuestionnaireTypesFromSelection(IReferenceFilterData filterData)
        {
            QuestionnaireTypes = new ObservableCollection<object>(QuestionnaireTypes.ToList().Where(x => filterData.QuestionnaireTypes.Contains(x)));
        }

        public ObservableCollection<object> CreateCollectionFromSelectedObject(object selectedObject)
        {
            ObservableCollection<object> list = new ObservableCollection<object>();

            // Only a List<object> is copied. Null, an array or a List of any other element type
            // all yield an empty collection.
            if (!(selectedObject is List<object> objectsList))
            {
                return list;
            }

            foreach (object obj in objectsList)
            {
                list.Add(obj);
            }

            return list;
        }

        public void SetFilterValues(IFilter filter)
        {
            switch (filter.Id)
            {
                // The id "Specialisms" fills QuestionnaireTypes. Any id other than these two
                // leaves both collections unchanged.
                case "SubDossiers":
                    SubDossiers = CreateCollectionFromSelectedObject(filter.SelectedObject);
                    break;
                case "Specialisms":
                    QuestionnaireTypes = CreateCollectionFromSelectedObject(filter.SelectedObject);
                    break;
            }
        }
    }

    public class ReferenceFilterData : IReferenceFilterData
    {
        public IEnumerable<IObjectModel> SubDossiers { get; set; }
        public IEnumerable<IObjectModel> QuestionnaireTypes { get; set; }
    }
}

/*
 * Declares a pair of contracts: IReferenceFilterData carries sub-dossier and questionnaire-type
 * lists as IObjectModel sequences, while IReferenceFilter holds matching selections as observable
 * object collections and takes either such data or an IFilter through its two methods.
 */
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.ViewModels;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering
{
    public interface IReferenceFilterData
    {
        System.Collections.Generic.IEnumerable<IObjectModel> SubDossiers { get; set; }
        System.Collections.Generic.IEnumerable<IObjectModel> QuestionnaireTypes { get; set; }
    }

    public interface IReferenceFilter
    {
        ObservableCollection<object> SubDossiers { get; set; }
        ObservableCollection<object> QuestionnaireTypes { get; set; }

        void RemoveUnavailableSelectionsFromFilter(IReferenceFilterData filterData);

        void SetFilterValues(IFilter filter);
    }
}

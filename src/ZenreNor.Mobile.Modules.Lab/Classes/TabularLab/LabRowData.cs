/*
 * Bindable data for one lab test row: its code, description, unit, reference text, material,
 * group, chart provider and results for each date. Each settable property except SortKey and
 * IsChartEnabled stores its value and then raises a change notification under its own name through
 * Notifier. ReferenceValue is not stored; it is rebuilt on every read from EdgeValue and Eenheid.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Modules.Lab.Resources;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Modules.Lab.Classes.TabularLab
{
    public class LabRowData : Notifier
    {
        private string _bepCode;
        private string _description;
        private ObservableCollection<ResultData> _results;
        private string _edgeValue;
        private string _eenHeid;
        private string _material;
        private string _groupDescription;
        private ChartDataProvider _chartDataProvider;

        /// <summary>
        /// Every field starts null, including Results and ChartDataProvider, until a caller sets
        /// it.
        /// </summary>
        public LabRowData()
        {
        }

        public string BepCode
        {
            get { return _bepCode; }
            set
            {
                _bepCode = value;
                RaisePropertyChanged(nameof(BepCode));
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged(nameof(Description));
            }
        }

        public ObservableCollection<ResultData> Results
        {
            get { return _results; }
            set
            {
                _results = value;
                RaisePropertyChanged(nameof(Results));
            }
        }

        public string EdgeValue
        {
            get { return _edgeValue; }
            set
            {
                _edgeValue = value;
                RaisePropertyChanged(nameof(EdgeValue));
            }
        }

        public string Eenheid
        {
            get { return _eenHeid; }
            set
            {
                _eenHeid = value;
                RaisePropertyChanged(nameof(Eenheid));
            }
        }

        /// <summary>
        /// If EdgeValue equals Strings.EdgeValue_None, only the unit is shown. Otherwise the two
        /// are joined with a space, so "40 - 75" and "mmol/l" give "40 - 75 mmol/l". A null
        /// EdgeValue does not match the None text, so the result is the unit with a leading space.
        /// Having no setter, it raises no change notification of its own.
        /// </summary>
        public string ReferenceValue
        {
            get
            {
                return this.EdgeValue == Strings.EdgeValue_None
                    ? Eenheid
                    : EdgeValue + " " + Eenheid;
            }
        }

        public string Material
        {
            get { return _material; }
            set
            {
                _material = value;
                RaisePropertyChanged(nameof(Material));
            }
        }

        public string GroupDescription
        {
            get { return _groupDescription; }
            set
            {
                _groupDescription = value;
                RaisePropertyChanged(nameof(GroupDescription));
            }
        }

        /// <summary>
        /// Unlike the properties above, setting SortKey raises no change notification.
        /// </summary>
        public string SortKey { get; set; }

        /// <summary>
        /// This plain auto-property raises no change notification when it is set.
        /// </summary>
        public bool IsChartEnabled { get; set; }

        public ChartDataProvider ChartDataProvider
        {
            get { return _chartDataProvider; }
            set
            {
                _chartDataProvider = value;
                RaisePropertyChanged(nameof(ChartDataProvider));
            }
        }
    }
}

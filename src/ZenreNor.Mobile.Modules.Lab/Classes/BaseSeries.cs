/*
 * Abstract base for chart series that holds one ChartDataProvider and raises a change notification
 * through Notifier whenever it is replaced.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Lab.Classes
{
    public abstract class BaseSeries : Notifier
    {
        private ChartDataProvider _dataProvider;

        public ChartDataProvider DataProvider
        {
            get { return _dataProvider; }
            set
            {
                _dataProvider = value;
                RaisePropertyChanged(nameof(DataProvider));
            }
        }
    }
}

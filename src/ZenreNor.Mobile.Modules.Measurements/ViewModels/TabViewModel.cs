/*
 * Base class for tabbed view models. Initialization first runs the subclass's InitDataAsync and
 * then executes all tab action links concurrently. The resulting name and view-model pairs are
 * published as Tabs. Subclasses supply the title, the data loading and the links.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.MacAllan;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
	public abstract class TabViewModel : ViewModel
	{
		private IEnumerable<KeyValuePair<string, IViewViewModelPair>> _tabs;
		public IEnumerable<KeyValuePair<string, IViewViewModelPair>> Tabs
		{
			get => _tabs; 
			set 
			{ 
				if(!Equals(_tabs,value))
				{
					_tabs = value;
					RaisePropertyChanged();
				}
			}
		}
		/// <summary>
		/// This method is sealed so the order stays fixed: GetTabActionLinks is only called after
		/// InitDataAsync has completed.
		/// </summary>
		protected sealed override async Task InitializeDataAsync()
		{
			await InitDataAsync();
			Tabs = await InitTabsAsync();
		}

		private Task<KeyValuePair<string,IViewViewModelPair>[] > InitTabsAsync()
		{
			// Task.WhenAll keeps the result array in the order of the links, whatever order they
			// finish in. If any link faults, the await throws and Tabs is not assigned.
			return Task.WhenAll(GetTabActionLinks().Select(async actionLink =>
			{
				var name = actionLink.Text;
				var tab = await actionLink.ExecuteAsync<IViewViewModelPair>();
				return new KeyValuePair<string, IViewViewModelPair>(name, tab);
			}));
		}

		public abstract string ViewTitle { get; }
		protected abstract Task InitDataAsync();
		protected abstract IEnumerable<ActionLink> GetTabActionLinks();
	}
}

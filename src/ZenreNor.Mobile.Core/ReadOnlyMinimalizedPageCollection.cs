/*
 * Exposes an observable list of minimalized pages read-only to a chips bar and derives its
 * visibility from whether that list is empty.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core
{
	internal sealed class ReadOnlyMinimalizedPageCollection : ReadOnlyObservableCollection<IMinimalizedPage>, IChipsBarViewCollection
	{
		internal ReadOnlyMinimalizedPageCollection(ObservableCollection<IMinimalizedPage> minimalizedPages) :
			base(minimalizedPages)
		{
		}

		public bool IsVisible
		{
			get
			{
				return this.Count > 0;
			}
		}

		protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			base.OnCollectionChanged(e);
			// IsVisible has no backing field, so a change notification follows every collection
			// change and bindings re-read Count.
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsVisible)));
		}

		public Task ChipsBarViewCommandExecutedAsync(object obj)
		{
			throw new System.NotSupportedException();
		}
	}
}

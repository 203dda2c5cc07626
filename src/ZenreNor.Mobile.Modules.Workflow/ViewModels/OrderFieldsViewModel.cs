/*
 * Prepares an order-fields object for its view: after the base initialization, every field that is
 * an OrderField is initialized concurrently.
 */
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
	/// <inheritdoc />
	internal class OrderFieldsViewModel : ObjectViewModel<IOrderFields>
	{
		/// <inheritdoc />
		public OrderFieldsViewModel(IOrderFields currentObject) : base(currentObject)
		{
		}

		/// <inheritdoc />
		protected override async Task InitializeDataAsync()
		{
			await base.InitializeDataAsync();
			// Fields of other types are skipped by OfType; an empty list completes at once.
			await Task.WhenAll(CurrentObject.Fields.OfType<OrderField>().Select(field => field.InitializeAsync()));
		}
	}
}

/*
 * Fetches a single order note or draft note through GetOrderNoteAsync. The constructor stores the
 * note reference, an optional template, and a view. When no view is given, it derives one from the
 * note's class id. ExecuteCallAsync then sends those values as view options.
 */
using System;
using System.Dynamic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Publics.Entities;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrderNoteAsync")]
	internal class GetOrderNoteServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetOrderNoteServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="workflowNoteId">The identifier of the workflow note.</param>
		/// <param name="dataTemplate">The data template.</param>
		/// <param name="view">The view.</param>
		public GetOrderNoteServiceCallDefinition(HiXObjectReference workflowNoteId, string dataTemplate = null, string view = null)
		{
			_workflowNoteId = workflowNoteId;
			_dataTemplate = dataTemplate;
			_view = view;
			// The class id is only checked when no view is supplied; with an explicit view, any
			// reference is accepted.
			if(view == null)
			{
				// Example: a reference with ClassId "ORDERCOM_NOTITIE" and no view gets the view
				// ApplicationInfo.ApplicationViewFolder + "OrderNoteView".
				if(_workflowNoteId.ClassId == "ORDERCOM_NOTITIE")
				{
					_view = ApplicationInfo.ApplicationViewFolder + "OrderNoteView";
				}
				else if(_workflowNoteId.ClassId == "ORDERCOM_NOTITIE_DFT")
				{
					// Draft notes get the separate DraftOrderNoteView from the same folder.
					_view = ApplicationInfo.ApplicationViewFolder + "DraftOrderNoteView";
				}
				else
				{
					// Any other class id without a view stops construction, so no instance exists
					// that lacks a view.
					throw new ArgumentException("ClassID not supported", nameof(_workflowNoteId));
				}
			}
		}
		
		private readonly HiXObjectReference _workflowNoteId;
		private readonly string _dataTemplate;
		private readonly string _view;
		/// <inheritdoc />
		protected override string ResultClassId { get; } = "ORDERCOM_NOTITIE";
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Module;
		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// _dataTemplate is null unless the caller supplied one, and is passed along unchanged.
			ServiceViewOptions serviceViewOptions = CreateViewOptions(context, _dataTemplate, _view);
			return await GetService(context).GetOrderNoteAsync(_workflowNoteId, serviceViewOptions);
		}
	}
}

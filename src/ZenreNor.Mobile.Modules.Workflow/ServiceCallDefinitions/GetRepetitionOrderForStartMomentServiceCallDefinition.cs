/*
 * Fetches the single order that a repetition produces at a given start moment. The constructor
 * stores the repetition reference and the moment, and ExecuteCallAsync sends both with view
 * options fixed to the Orders template. The HasObjectServiceCallDefinition base fixes the result
 * type as ExchangeObject.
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
	/// <summary>
	/// The declared Orders template matches the constant that is written into the options before
	/// the call.
	/// </summary>
	[RequiresHasOperation(typeof(IOrderServiceAsync), "GetRepetitionOrderForStartMomentAsync")]
	[RequiresHasDataTemplate("Orders")]
	internal class GetRepetitionOrderForStartMomentServiceCallDefinition : HasObjectServiceCallDefinition<IOrderServiceAsync>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetRepetitionOrderForStartMomentServiceCallDefinition"/> class.
		/// </summary>
		/// <param name="repetitionId">The id of the repetition</param>
		/// <param name="startDateTime">The moment for which to retrieve the scheduled activity</param>
		public GetRepetitionOrderForStartMomentServiceCallDefinition(HiXObjectReference repetitionId, DateTime startDateTime)
		{
			// The DateTime is stored exactly as given; its Kind is not changed here.
			_repetitionId = repetitionId;
			_startDateTime = startDateTime;
		}

		private readonly HiXObjectReference _repetitionId;
		private readonly DateTime _startDateTime;

		private const string DataTemplate = "Orders";
		/// <inheritdoc />
		protected override string ResultClassId { get; } = "ORDERCOM_ORDER";
		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Application;
		/// <inheritdoc />
		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// Built with no template and an empty view; the template is set on the next line
			// instead of through this call.
			ServiceViewOptions serviceViewOptions = CreateViewOptions(context, null, string.Empty);
			// Assigning after creation ensures the options carry Orders, whatever
			// CreateViewOptions put in DataTemplate.
			serviceViewOptions.DataTemplate = DataTemplate;

			return await GetService(context).GetRepetitionOrderForStartMomentAsync(_repetitionId, _startDateTime, serviceViewOptions);
		}
	}
}

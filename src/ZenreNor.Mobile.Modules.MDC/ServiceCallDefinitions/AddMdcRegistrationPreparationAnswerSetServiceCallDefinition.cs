/*
 * Wraps one service operation that links a preparation answer set to an MDC registration. Both
 * references are stored at construction and passed unchanged to the service, and the service's
 * bool result is returned as is.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;
using ClientActionHelperLevel = ZenreNor.Mobile.Core.Data.ClientActionHelperLevel;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
	/// <summary>
	/// The attribute names the same operation that ExecuteCallAsync calls, so the two must be
	/// changed together.
	/// </summary>
	[RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.AddMdcRegistrationPreparationAnswerSetAsync))]
	public class AddMdcRegistrationPreparationAnswerSetServicecallDefinition : HasServiceCallDefinition<IMdcServiceAsync, bool>
	{
		private readonly HiXObjectReference _mdcRegistrationId;
		private readonly HiXObjectReference _answerSetId;

		/// <summary>
		/// Of the definitions shown, only this one overrides the data access mode, setting None;
		/// the CanAdd definition keeps the base value.
		/// </summary>
		protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.None;

		public AddMdcRegistrationPreparationAnswerSetServicecallDefinition(HiXObjectReference mdcRegistrationId, HiXObjectReference answerSetId)
		{
			_mdcRegistrationId = mdcRegistrationId;
			_answerSetId = answerSetId;
		}

		/// <summary>
		/// The result class id is empty and the result is a plain bool rather than data objects.
		/// </summary>
		protected override string ResultClassId => string.Empty;
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Component;

		protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
		{
			return await GetService(context).AddMdcRegistrationPreparationAnswerSetAsync(_mdcRegistrationId, _answerSetId);
		}
	}
}

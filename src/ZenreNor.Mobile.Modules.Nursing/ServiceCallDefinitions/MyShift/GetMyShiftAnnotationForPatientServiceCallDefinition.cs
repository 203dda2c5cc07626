/*
 * Reads the My Shift annotation through IMyShiftServiceAsync.GetMyShiftAnnotationForPatientAsync
 * as a single object tagged VPK_MSANNOTATION. The constructor flag decides whether the request
 * asks for editable objects. ExecuteCallAsync builds view options with
 * MyShiftAnnotationDataTemplate, sets EditableObjects from that flag, and passes the options as
 * the only argument, so no patient reference is supplied here.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.MyShift
{
	[RequiresHasOperation(typeof(IMyShiftServiceAsync), "GetMyShiftAnnotationForPatientAsync")]
	public class GetMyShiftAnnotationForPatientServiceCallDefinition : HasObjectServiceCallDefinition<IMyShiftServiceAsync>
	{
		protected readonly bool _getEditable;

		protected override string ResultClassId { get; } = "VPK_MSANNOTATION";

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;

		public GetMyShiftAnnotationForPatientServiceCallDefinition(bool getEditable)
		{
			_getEditable = getEditable;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var serviceViewOptions = CreateViewOptions(context, "MyShiftAnnotationDataTemplate");
			// The flag is written after CreateViewOptions, so it overrides whatever
			// EditableObjects value those options started with.
			serviceViewOptions.EditableObjects = _getEditable;

			return await GetService(context).GetMyShiftAnnotationForPatientAsync(serviceViewOptions).ConfigureAwait(false);
		}
	}
}

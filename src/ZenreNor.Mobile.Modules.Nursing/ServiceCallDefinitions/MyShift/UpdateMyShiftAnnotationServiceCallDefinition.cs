/*
 * Saves a new value for an existing My Shift annotation through
 * IMyShiftServiceAsync.UpdateMyShiftAnnotationValueAsync and returns the exchange object the
 * service sends back. The annotation reference and text value are fixed at construction.
 * ExecuteCallAsync builds view options with the same MyShiftAnnotationDataTemplate used when
 * reading the annotation.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.MyShift
{
	[RequiresHasOperation(typeof(IMyShiftServiceAsync), "UpdateMyShiftAnnotationValueAsync")]
	public class UpdateMyShiftAnnotationServiceCallDefinition : HasObjectServiceCallDefinition<IMyShiftServiceAsync>
	{
		protected readonly string _annotationValue;
		protected readonly HiXObjectReference _myShiftAnnotation;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;

		public UpdateMyShiftAnnotationServiceCallDefinition(HiXObjectReference myShiftAnnotation, string annotationValue)
		{
			_myShiftAnnotation = myShiftAnnotation;
			_annotationValue = annotationValue;
		}

		protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			var serviceViewOptions = CreateViewOptions(context, "MyShiftAnnotationDataTemplate");
			// Unlike the read call, EditableObjects is not set on these options.
			return await GetService(context).UpdateMyShiftAnnotationValueAsync(_myShiftAnnotation, _annotationValue, serviceViewOptions).ConfigureAwait(false);
		}
	}
}

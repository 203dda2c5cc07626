/*
 * Shared base for medication definitions whose result type is chosen by the derived class.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base
{
	/// <summary>
	/// Algemene basisclass voor enkele medicatie service call definities.
	/// </summary>
	public abstract class MedicationBaseServiceCallDefinition<TService, TResult> : HasServiceCallDefinition<TService, TResult>
		where TService : class
	{
		protected string View;
		protected bool Editable;

		protected MedicationBaseServiceCallDefinition(string view, bool editable)
		{
			// This joins the application view folder and the given view name; derived classes copy
			// Editable into EditableObjects before calling the service.
			View = ApplicationInfo.ApplicationViewFolder + view;
			Editable = editable;
		}
	}
}

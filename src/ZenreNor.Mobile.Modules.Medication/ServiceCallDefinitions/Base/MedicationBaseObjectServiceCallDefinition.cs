/*
 * Shared base for medication definitions that return a single object.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Base
{
	/// <summary>
	/// Algemene basisclass voor enkele medicatie service call definities.
	/// </summary>
	public abstract class MedicationBaseObjectServiceCallDefinition<TService> : HasObjectServiceCallDefinition<TService>
		where TService : class
	{
		protected string View;
		protected bool Editable;

		protected MedicationBaseObjectServiceCallDefinition(string view, bool editable)
		{
			// This prefixes the application view folder, so a view of "Draft" becomes that folder
			// followed by "Draft"; a null view yields just the folder.
			View = ApplicationInfo.ApplicationViewFolder + view;
			Editable = editable;
		}
	}
}

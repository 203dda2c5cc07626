/*
 * Defines a user-report service call for the patient level: both constructors pass their arguments
 * unchanged to the base, and only Level is overridden, returning ClientActionHelperLevel.Patient.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions
{
	/// <summary>
	/// Everything else is inherited unchanged, so patient-specific behaviour comes only from how
	/// the base class uses Level.
	/// </summary>
	internal class GeneratePatientReportServiceCallDefinition : GenerateUserReportServiceCallDefinition
	{
		/// <inheritdoc />
		public GeneratePatientReportServiceCallDefinition(string environmentVariableId, Dictionary<string, PostValue> filter, string dataTemplate, string viewName, FilterSet filterSet)
			: base(environmentVariableId, filter, dataTemplate, viewName, filterSet)
		{
			// no impl
		}

		/// <inheritdoc />
		public GeneratePatientReportServiceCallDefinition(string environmentVariableId, string dataTemplate, string viewName) : base(environmentVariableId, dataTemplate, viewName)
		{
			// no impl
		}

		/// <inheritdoc />
		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;
	}
}

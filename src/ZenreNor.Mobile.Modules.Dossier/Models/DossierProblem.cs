using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Model to describe a dossier only problem
	/// </summary>
	[Model("DOSSIER_DOSSPRBLM")]
	public class DossierProblem : ObjectModel
	{
		/// <summary>
		/// Gets the group code of the problem
		/// </summary>
		/// <value>The group code</value>
		public string GroupCode => this["GroepCode"].Value?.ToString() ?? string.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="DossierProblem"/> class
		/// </summary>
		/// <param name="dataSource">The data source which holds the information about the object.</param>
		public DossierProblem(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}

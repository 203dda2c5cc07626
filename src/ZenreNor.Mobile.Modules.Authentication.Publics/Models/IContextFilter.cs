/*
 * Validatable context filter model that pairs each option list (physicians, departments,
 * locations, specialisms, subdossiers) with the one object selected from it.
 */
namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	using System.Collections.Generic;
	using ZenreNor.Mobile.Core;
	using ZenreNor.Mobile.Core.Data;

	public interface IContextFilter : IObjectModel, ISupportsValidation
	{
		System.Collections.Generic.IEnumerable<IObjectModel> Physicians { get; }

		IObjectModel Physician { get; }

		System.Collections.Generic.IEnumerable<IObjectModel> Departments { get; }

		IObjectModel Department { get; }

		System.Collections.Generic.IEnumerable<IObjectModel> Locations { get; }

		IObjectModel Location { get; }

		IEnumerable<IObjectModel> Specialisms { get; }

		IObjectModel Specialism { get; }

		System.Collections.Generic.IEnumerable<IObjectModel> Subdossiers { get; }

		IObjectModel Subdossier { get; }

		/// <summary>
		/// Fetches a collection or a single object by class ID instead of through one of the named
		/// properties.
		/// </summary>
		IEnumerable<IObjectModel> GetCollection(string classID);

		IObjectModel GetObject(string classID);
	}
}

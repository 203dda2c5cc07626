using System;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

namespace ZenreNor.Mobile.Modules.Dossier.Models
{
	/// <summary>
	/// Implementation of the IPatientNavigationObject. Is an object which contains all required information to navigate to a another page.
	/// </summary>
	public class PatientNavigationObject : IPatientNavigationObject
	{
		/// <summary>
		/// Gets the name of the object. This will be the name of the tab.
		/// </summary>
		/// <value>Name of the object.</value>
		public string Name { get; }

		/// <summary>
		/// Gets the function to get the DetailsViewViewModelPair
		/// </summary>
		/// <value>The details view view model pair.</value>
		public Func<IPatientInfo, IViewViewModelPair> DetailsViewViewModelPair { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PatientNavigationObject"/> class.
		/// </summary>
		/// <param name="name">Name of the object.</param>
		/// <param name="detailsViewViewModelPair">The detail view view model pair.</param>
		public PatientNavigationObject(string name, Func<IPatientInfo, IViewViewModelPair> detailsViewViewModelPair)
		{
			// A null or empty name is rejected, because the name is shown as the tab title.
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException("Need name to reach page", nameof(name));
			}

			Name = name;
			// The factory is required and is not called here; the caller invokes it later with the
			// patient info.
			DetailsViewViewModelPair = detailsViewViewModelPair ?? throw new ArgumentNullException(nameof(detailsViewViewModelPair));
		}
	}
}

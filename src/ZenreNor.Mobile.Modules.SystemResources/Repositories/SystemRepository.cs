using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.SystemResources.Repositories
{
	/// <summary>
	/// The SystemRepository
	/// </summary>
	internal class SystemRepository : Repository, ISystemRepository
	{
		/// <summary>
		/// A factory method that builds a specific model for an as generic exchange object
		/// </summary>
		/// <param name="dataSource">The data from which a specific model should be build upon</param>
		/// <returns>An <see cref="IObjectModel" /> implementation for the right class of an exchange object</returns>
		public IObjectModel GetSpecificModelForExchangeObject(ExchangeObject dataSource)
		{
			switch (dataSource.ClassId)
			{
				case Physician.HixClassId:
					return new Physician(dataSource);
				case RequestingDepartment.HixClassId:
					return new RequestingDepartment(dataSource);
				case Agency.HixClassId:
					return new Agency(dataSource);
				case HospitalLocation.HixClassId:
					return new HospitalLocation(dataSource);
				case ConsultSetting.HixClassId:
					return new ConsultSetting(dataSource);
				case Unit.HixClassId:
					return new Unit(dataSource);
				case Location.HixClassId:
					return new Location(dataSource);
				default:
					return new ObjectModel(dataSource);
			}
		}

		/// <summary>
		/// Gets an object reference that uniquely identifies the owner of the external locations/appointments retrieved by this repository
		/// </summary>
		/// <returns>A unique object reference of the owner of the external locations, or <c>null</c> if no unique identifier of the owner of external locations could be determined</returns>
		public HiXObjectReference GetObjectsProviderId()
		{
			IPatientInfo patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
			if (patient == null || string.IsNullOrEmpty(patient.PatientNumber))
			{
				return null;
			}

			IObjectsProviderSource objectsProviderSource = patient as IObjectsProviderSource;
			if (objectsProviderSource != null)
			{
				return objectsProviderSource.GetObjectsProviderId();
			}
			return new HiXObjectReference(SystemResourcesContants.ObjectsProviderClassId, new[] { "PATIENT_PATIENT", patient.PatientNumber });
		}

		/// <summary>
		/// Create a physician based on the supplied <see cref="ExchangeObject"/>
		/// </summary>
		/// <returns>An <see cref="IPhysician"/> entity</returns>
		public IPhysician CreatePhysician(ExchangeObject obj)
		{
			return new Physician(obj);
		}

		/// <summary>
		/// A service caller that retrieves the collection of physicians based on the optional input context and provided view name.
		/// </summary>
		/// <param name="viewName">An optional view name, which is an implementation specific name that determines the meaning of a stored value</param>
		/// <returns>A service caller that retrieves the available physicians, based on the provided view explorer definition, which is the meaning of a stored value</returns>
		public IServiceCaller<IEnumerable<IPhysician>> GetInputContextPhysiciansServiceCaller(string viewName = null)
		{
			ServiceCallDefinitions.GetInputContextPhysiciansServiceCallDefinition serviceCallDefinition = new ServiceCallDefinitions.GetInputContextPhysiciansServiceCallDefinition(viewName);
			return Factory.CreateCollectionServiceCaller<IPhysician, Physician>(serviceCallDefinition);
		}
	}
}

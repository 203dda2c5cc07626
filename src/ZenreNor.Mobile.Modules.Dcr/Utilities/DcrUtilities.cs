using System;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Admittance.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.Utilities
{
	/// <summary>
	/// Provides a list of utilities that can be used elsewhere in the application for this functional area.
	/// </summary>
	public static class DcrUtilities
	{
		/// <summary>
		///		Retrieves the name of the lookup view that corresponds with the given field name and hix object reference.
		/// </summary>
		/// <param name="fieldName">
		///		The field name for which you want to retrieve the lookup view.
		/// </param>
		/// <param name="classId">
		///		classId of the entry linked to the fieldName that we want to retrieve the lookup view of.
		/// </param>
		/// <returns>
		///		A <see cref="string"/> containing the name of the lookup view that corresponds with the given field name and
		///		hix object reference.
		/// </returns>
		public static string GetLookupViewNameForField(string fieldName, string classId)
		{
			// The view name is the view folder, the fixed lookup prefix and the field name joined
			// by "@", for example folder + "DcrRegistrationFieldLookup@Diagnose".
			string lookupViewName = ApplicationInfo.ApplicationViewFolder + "DcrRegistrationFieldLookup@" + fieldName;

			// Only RelatieObject gets the class id appended, giving one lookup view per related
			// class. A null fieldName throws here, so callers must pass a field name.
			if (fieldName.Equals("RelatieObject"))
			{
				lookupViewName += "@" + classId;
			}

			return lookupViewName;
		}

		/// <summary>
		/// Retrieves a <see cref="HiXObjectReference"/> to the correct admittance linked to the given <paramref name="patientContainer"/> based on the
		/// <paramref name="registrationType"/>. <br/>
		/// If the <paramref name="registrationType"/> is an admittance or a bed occupation, a valid admittance is returned. Otherwise <see langword="null"/> is returned.
		/// </summary>
		public static HiXObjectReference? GetLinkedObjectReferenceForRegistrationType(IRegistrationType? registrationType, IObjectModel? patientContainer)
		{
			// Either input missing means no link can be derived, so the draft is created without a
			// linked object.
			if (patientContainer == null || registrationType == null)
			{
				return null;
			}

			// NOTE: Admittance registrations (VA) can also be registered on bed occupations (VO).
			switch (registrationType.Code)
			{
				case "VA":
				// VO falls through to the VA branch, so both resolve to the same admittance.
				case "VO":
					// Returns null when the container holds no admittance, for example a bed
					// occupation without a filled OpnamePeriode.
					return AdmittanceObjectFromPatientContainer(patientContainer)?.ObjectId;
			}

			// Every other registration type code is never linked to an admittance.
			return null;

			IObjectModel? AdmittanceObjectFromPatientContainer(IObjectModel patientContainer)
			{
				if (patientContainer is IBedOccupation bedOccupation)
				{
					// A bed occupation reaches its admittance through OpnamePeriode and then
					// Opname; each step is null-conditional, so a missing link yields null instead
					// of throwing.
					return (((ObjectModel)bedOccupation)?["OpnamePeriode"]?.Value as ObjectModel)?["Opname"]?.Value as ObjectModel;
				}

				// Any container that is neither a bed occupation nor an admittance yields null.
				return patientContainer as IAdmittance;
			}
		}

		/// <summary>
		/// Method used to check if a reference is a valid HiX object reference with an object id.
		/// </summary>
		/// <param name="reference">
		/// The object reference you want to check.
		/// </param>
		/// <returns>
		/// <see langword="true"/> when the given reference is a valid hixobject reference with an object id, <see langword="false"/> otherwise.
		/// </returns>
		public static bool IsValidHiXObjectReferenceWithObjectId(HiXObjectReference? reference)
		{
			// The short-circuit matters: the reference is known non-null before IsVoid is read,
			// and a void reference is rejected before its first object id is read.
			return IsValidHiXObjectReference(reference) && !reference.IsVoid && !String.IsNullOrEmpty(reference.ObjectIds[0]);
		}

		/// <summary>
		/// Method used to check if a reference is a valid HiX object reference.
		/// </summary>
		/// <param name="reference">
		/// The object reference you want to check.
		/// </param>
		/// <returns>
		/// <see langword="true"/> when the given reference is a valid hixobject reference, <see langword="false"/> otherwise.
		/// </returns>
		// ReSharper disable once MemberCanBePrivate.Global -> Other application using this module need this method
		public static bool IsValidHiXObjectReference(HiXObjectReference? reference)
		{
			// A reference with an empty class id is treated as invalid even when it is not null.
			return reference != null && !String.IsNullOrEmpty(reference.ClassId);
		}

		/// <summary>
		/// Determines if the field with the given field name has a dependency on the field that was updated (<paramref name="updatedFieldName"/>).
		/// </summary>
		/// <param name="updatedFieldName">The field that was updated.</param>
		/// <param name="fieldName">The field that we want to check if it depends on the <paramref name="updatedFieldName"/>.</param>
		public static bool HasDependencyOnUpdatedField(string updatedFieldName, string fieldName)
		{
			var hasDependency = false;

			// Currently the only known dependency is Diagnose on LijstObject; every other pair
			// returns false.
			if (updatedFieldName == "LijstObject")
			{
				if (Equals("Diagnose", fieldName))
				{
					hasDependency = true;
				}
			}

			return hasDependency;
		}
	}
}

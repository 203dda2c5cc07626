using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.Consult.Contracts
{/// <summary>
/// Provides constants when working with Consult contracts.
/// </summary>
	public static class ConsultContractConstants
	{
				/// <summary>
		/// Constants for a CONSULT_CATEGORY
		/// </summary>
		public static class Category
		{
						/// <summary>
			/// Name of a CONSULT_CATEGORY CPT class in the CarePortal.
			/// </summary>
			public const string ClassId = "CONSULT_CATEGORY";
			
						
			/// <summary>
			/// Carewindow constants for external calls to the CpServer for CONSULT_CATEGORY.
			/// </summary>
			public static class CarePortalViews
			{
								/// <summary>
				/// Name of a CONSULT_CATEGORY CPT view in the CarePortal.
				/// \deprecated Use the ViewFactory from the CL, see the guides for more info 
				/// </summary>
				public const string AllConsultCategoriesView = "/Consult/All CONSULT_CATEGORY"; 
							}
				
			/// <summary>
			/// Constants for the CONSULT datatampltes
			/// </summary>
			public static class DataTemplates
			{
								/// <summary>
				/// Name of the Consult category datatemplate
				/// </summary>
				public const string ConsultCategoryDataTemplate = "ConsultCategoryDataTemplate"; 
							}
				
			/// <summary>
			/// Constants for the CONSULT_CATEGORY fields 
			/// </summary>
			public static class Fields
			{
								/// <summary>
				/// description is the field to load the Description of the consult
				/// </summary>
				public const string Description = "Omschrijving"; 
												/// <summary>
				/// Name is the name of the consult
				/// </summary>
				public const string Name = "Naam"; 
												/// <summary>
				/// Maincategory is the parent category of the consult category
				/// </summary>
				public const string MainCategoryId = "MainCategoryId"; 
							}
					}
				/// <summary>
		/// Constants for a CONSULT_REGPART
		/// </summary>
		public static class Consult
		{
						/// <summary>
			/// Name of a CONSULT_REGPART CPT class in the CarePortal.
			/// </summary>
			public const string ClassId = "CONSULT_REGPART";
			
						
			/// <summary>
			/// Constants for the datatemplates of CONSULT_REGPART
			/// </summary>
			public static class DateTemplates
			{
								/// <summary>
				/// DataTemplate with delayed filter fetch
				/// </summary>
				public const string ConsultRegistrationPartWithDelayFilters = "ConsultRegistrationPartWithWithDelayFilters"; 
												/// <summary>
				/// DataTemplate with delayed filter fetch V2
				/// </summary>
				public const string ConsultRegistrationPartWithDelayFiltersV2 = "ConsultRegistrationPartWithWithDelayFiltersV2"; 
							}
				
			/// <summary>
			/// Contains the fields of the CONSULT_REGPART class.
			/// </summary>
			public static class Fields
			{
								/// <summary>
				/// Used to get/set the <see cref="CONSULT_REGPART.CONSULT_CATEGORY_LN2"/>.
				/// </summary>
				public const string CategoryId = "CategoryId"; 
								
																/// <summary>
				/// Category
				/// </summary>
				public const string Category = "Category"; 

								
									/// <summary>
				/// Date
				/// </summary>
				public const string Date = "Date"; 
												/// <summary>
				/// RegistrationMutation 
				/// </summary>
				public const string RegistrationMutation = "RegistrationMutation"; 
												/// <summary>
				/// Registration 
				/// </summary>
				public const string Registration = "Registration"; 
								
															/// <summary>
				/// The consult object ID
				/// </summary>
				public const string RegistrationId = "RegistrationId"; 
								/// <summary>
				/// Used to get/set the <see cref="CONSULT_REGPART.CONSULT_SPEC_AGBC"/>.
				/// </summary>
				public const string Specialism = "Specialisme"; 
								
				/// <summary>
				/// Field name of the specialism code on a CONSULT_REGPART. The constant name says
				/// Id but the stored field name is "SpecialismeCode", so lookups must use this
				/// exact string, not one derived from the property name.
				/// </summary>
				public const string SpecialismId = "SpecialismeCode"; 

								
									/// <summary>
				/// The author of the consult item
				/// </summary>
				public const string Author = "Author"; 
												/// <summary>
				/// DateTime of the consult item
				/// </summary>
				public const string DateTime = "DateTime"; 
				/// <summary>
				/// Field name of the text of the consult item. Registration.Fields uses the same
				/// strings for Author and DateTime, so the class id, not the field name, tells
				/// which object a value belongs to.
				/// </summary>
				public const string Text = "Text"; 
								
				/// <summary>
				/// Field name of the part identifier on a CONSULT_REGPART. The casing "PartID" is
				/// part of the name, and a lookup spelled with a different case is a different
				/// field name.
				/// </summary>
				public const string PartID = "PartID"; 

							}
					}
				/// <summary>
		/// Constants for a CONSULT_FILTERDAT
		/// </summary>
		public static class ConsultFilterData
		{
						/// <summary>
			/// Name of a CONSULT_FILTERDAT CPT class in the CarePortal.
			/// </summary>
			public const string ClassId = "CONSULT_FILTERDAT";
			
						
			/// <summary>
			/// Carewindow constants for external calls to the CpServer for Consult Filters.
			/// </summary>
			public static class CarePortalViews
			{
								/// <summary>
				/// CPView for the bfc consult search filter data control.
				/// </summary>
				public const string FilterDataSearchView = "/Consult/FilterDataSearchView"; 
							}
				
			/// <summary>
			/// Contains the DataTemplates of the CONSULT_FILTERDAT class.
			/// </summary>
			public static class DataTemplates
			{
								/// <summary>
				/// Datatemplate for CarePlan FilterData
				/// </summary>
				public const string ConsultRegistrationPartFilterDataTemplate = "ConsultRegistrationPartFilterDataTemplate"; 
												/// <summary>
				/// Datatemplate for CarePlan FilterData
				/// </summary>
				public const string ConsultRegistrationPartFilterDataTemplateV2 = "ConsultRegistrationPartFilterDataTemplateV2"; 
							}
				
			/// <summary>
			/// Contains the fields of the CONSULT_FILTERDAT class.
			/// </summary>
			public static class Fields
			{
								/// <summary>
				/// Specialisms
				/// </summary>
				public const string Specialisms = "Specialismen"; 
							}
					}
				/// <summary>
		/// Constants for a CONSULT_TYPE
		/// </summary>
		public static class ConsultType
		{
						/// <summary>
			/// Name of a CONSULT_TYPE CPT class in the CarePortal.
			/// </summary>
			public const string ClassId = "CONSULT_TYPE";
			
						
			/// <summary>
			/// Carewindow constants for external calls to the CpServer for CONSULT_TYPE.
			/// </summary>
			public static class CarePortalViews
			{
								/// <summary>
				/// Name of the define consult type overview CPT view in the CarePortal.
				/// \deprecated Use the ViewFactory from the CL, see the guides for more info 
				/// </summary>
				public const string AllConsultTypesView = "/Consult/All CONSULT_TYPE"; 
							}
				
			/// <summary>
			/// Constants for the CONSULT_TYPE DataTemplates.
			/// </summary>
			public static class DataTemplates
			{
								/// <summary>
				/// Name of the default consult consult object datatemplate.
				/// </summary>
				public const string ConsultTypeDataTemplate = "ConsultTypeDataTemplate"; 
							}
				
			/// <summary>
			/// Constants for the CONSULT_TYPE fields
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// Field name of the consult type description. It is the English "Description",
				/// while CONSULT_CATEGORY uses "Omschrijving" for the same idea, so the two
				/// constants cannot be swapped.
				/// </summary>
				public const string Description = "Description"; 
								
							/// <summary>
			/// Used to get/set the expired state of the consult type.
			/// \details This value is read only.
			/// </summary>
			public const string Expired = "Vervallen"; 
								
			/// <summary>
			/// Field name of the care instance code of a consult type.
			/// </summary>
			public const string CareInstanceCode = "CareInstanceCode"; 
								
							}
					}
				/// <summary>
		/// Constants for a CONSULT_REGISTRATION
		/// </summary>
		public static class Registration
		{
						/// <summary>
			/// Name of a CONSULT_REGISTRATION CPT class in the CarePortal.
			/// </summary>
			public const string ClassId = "CONSULT_REGISTRATION";
			
						
			/// <summary>
			/// Constants for CompositeCommand of CONSULT_REGISTRATION
			/// </summary>
			public static class Commands
			{
								/// <summary>
				/// Standard request consult composite command.
				/// </summary>
				public const string Request = "commands.consult.request"; 
							}
				
			/// <summary>
			/// Constants for the fields of the CONSULT_REGISTRATION
			/// </summary>
			public static class Fields
			{
								/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_STATUS_CODE_S10_S15"/>.
				/// </summary>
				public const string ProcessStateCode = "StatusCode"; 
								
															/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_SUPERVISIONNEEDED_POFF"/>.
				/// </summary>
				public const string NeedsSupervision = "SupervisieNodig"; 
								
															/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_SUPERVISION_DATE_WIVS"/>.
				/// </summary>
				public const string SupervisionDate = "SupervisieDatum"; 
								
															/// <summary>
				/// Used to get/set the <see cref="CONSULT_REGISTRATION.CONSULT_INHERITSTATUS_POFF"/>.
				/// </summary>
				public const string HasSuccessor = "HasSuccessor"; 
								
															/// <summary>
				/// Used to get/set the <see cref="CONSULT_REGISTRATION.CONSULT_STATUSFINAL_POFF"/>.
				/// </summary>
				public const string IsFinal = "IsFinal"; 
								
							/// <summary>
				/// Author of the last write action on this registration. Can be empty.
				/// </summary>
				public const string Author = "Author"; 
												/// <summary>
				/// DateTime of the last write action on this registration. Can be empty.
				/// </summary>
				public const string DateTime = "DateTime"; 
								/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_SPEC_AGBC_Z1"/>.
				/// </summary>
				public const string SpecialismCode = "SpecialismCode"; 
								
																/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_SPEC_Z2"/>.
				/// </summary>
				public const string Specialism = "Specialism"; 
								
															/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_TYPE_ID_POFF"/>.
				/// </summary>
				public const string ConsultTypeId = "ConsultTypeID"; 
								
																/// <summary>
				/// Used to get/set the <see cref="CONSULT_REG_DFT.CONSULT_TYPE_ID_POFF"/>.
				/// </summary>
				public const string ConsultType = "ConsultType"; 
							}
					}
				/// <summary>
		/// Constants for a CONSULT_REGMUTATIO
		/// </summary>
		public static class RegistrationMutation
		{
						
						
			/// <summary>
			/// Constants for the fields of the CONSULT_REGMUTATIO
			/// </summary>
			public static class Fields
			{
				/// <summary>
				/// Field name of the mutation date. It has the same value as Consult.Fields.Date,
				/// so code that switches on field names alone cannot tell the two classes apart.
				/// </summary>
				public const string Date = "Date"; 
			/// <summary>
			/// Field name of the mutation itself. It has the same value as
			/// Consult.Fields.RegistrationMutation. This class declares no ClassId, so callers must
			/// take the class id from elsewhere.
			/// </summary>
			public const string RegistrationMutation = "RegistrationMutation"; 
								
													}
					}
			}
}

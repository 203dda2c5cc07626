using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
	/// <summary>
	/// The service that handles user interface related actions pertaining (predominantly) to the editing of measurement dialogues and tables.
	///
	/// This service exposes a set of web methods that help the user to create new measurements or edit existing measurements and store these modifications in a draft
	/// until the user is finished (except for the 'ByExistingMeasurement' method). It also takes care of different, special cases and employs the corresponding approach for those cases.
	/// Finally, the draft measurements can be converted to 'official' measurements. 
	/// </summary>
	[ServiceContract(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IEditableMeasurementService
	{
		/// <summary>
		/// Adds a new draft measurement to the time series table based on the supplied template.
		/// 
		/// The new measurement will not be added to the history; it will be added in the draft parameter columns (also known
		/// as last measure columns) by the EPD. 
		/// 
		/// The new measurement may not be altogether new; if Sync is active, the draft measurement 'of interest' will be added to the draft parameter columns in the 
		/// timeseries table, so one can see that a measurement for a certain parameter already exists. This is not asynchronous, so a call to this method will block until sync is done!
		/// </summary>
		/// <param name="template">The id of the template that starts the actual measurement, for example "Pols" or "Bloeddruk"</param>
		/// <param name="context">The id of the context that this measurement will be measured on, for example "Patient X" or "EID Z"</param>
		/// <param name="options">The view options, defining specifics (such as whether or not to validate this measurement or if you do not care about existing measurements served by sync) about the
		/// way this action must be executed</param>
		/// <returns>A <see cref="ExchangeObject"/> (possibly containing a whole bunch of <see cref="ParameterValueExtendedExchangeObject"/>s), which represents the new
		/// measurement. It contains all parameters and measurements that were specified in the 'measurement of interest'</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		[return: HiXClassId(ClassId="METINGEN_EDITMEAS")]
		ExchangeObject AddDraftMeasurementByMeasurementTemplate([HiXClassId(ClassId="METINGEN_PARSJABL")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference context, ServiceViewOptions options);

		/// <summary>
		/// Adds a new draft measurement to the time series table based on the supplied CombinedMeasurementTemplate.
		/// 
		/// The new measurement will not be added to the history; it will be added in the draft parameter columns (also known
		/// as last measure columns) by the EPD. 
		/// 
		/// The new measurement may not be altogether new; if Sync is active, the draft measurement 'of interest' will be added to the draft parameter columns in the 
		/// timeseries table, so one can see that a measurement for a certain parameter already exists. This is not asynchronous, so a call to this method will block until sync is done!
		/// </summary>
		/// <param name="template">The id of the CombinedMeasurementTemplate that determines the way of displaying a number of MeasurementTemplates</param>
		/// <param name="context">The id of the context that this measurement will be measured on, for example "Patient X" or "EID Z"</param>
		/// <param name="options">The view options, defining specifics (such as whether or not to validate this measurement or if you do not care about existing measurements served by sync) about the
		/// way this action must be executed</param>
		/// <returns>A <see cref="ExchangeObject"/> (possibly containing a whole bunch of <see cref="ParameterValueExtendedExchangeObject"/>s), which represents the new
		/// measurement. It contains all parameters and measurements that were specified in the 'measurement of interest'</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		[return: HiXClassId(ClassId="METINGEN_EDITMEAS")]
		ExchangeObject AddDraftMeasurementByCombinedTemplate([HiXClassId(ClassId="METINGEN_SJABVERZ")] HiXObjectReference template, [DisableHiXClassIdValidation] HiXObjectReference context, ServiceViewOptions options);

		/// <summary>
		/// Adds a new draft measurement to the time series table based on the supplied parameter id.
		/// 
		/// This call will return a complete measurement using the supplied parameter as startpoint; thus, if the parameter
		/// under investigation is actually part of a complex, that complex will be returned as newly added measurement.
		/// In short, supplied parameters are scanned for complexes and the complexes that are found are returned within the measurement.
		/// 
		/// The new measurement will not be added to the history; it will be added in the draft parameter columns (also known
		/// as last measure columns, in the timeseries table) by the EPD. 
		/// 
		/// The new measurement may not be altogether new; if Sync is active, the draft measurement 'of interest' will be added to the draft parameter columns in the 
		/// timeseries table, so one can see that a measurement for a certain parameter already exists. This is not asynchronous, so a call to this method will block until sync is done!
		/// </summary>
		/// <param name="parameterObject">The id of the parameter the call must use as its starting point</param>
		/// <param name="context">The id of the context that this measurement will be measured on, for example "Patient X" or "EID Z"</param>
		/// <param name="options">The view options, defining specifics (such as whether or not to validate this measurement or if you do not care about existing measurements served by sync) about the
		/// way this action must be executed</param>
		/// <returns>A <see cref="ExchangeObject"/> (possibly containing a whole bunch of <see cref="ParameterValueExtendedExchangeObject"/>s), which represents the new
		/// measurement. It contains all parameters and measurements that were specified in the 'measurement of interest'</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		[return: HiXClassId(ClassId="METINGEN_EDITMEAS")]
		ExchangeObject AddDraftMeasurementByParameterObject([HiXClassId(ClassId="METINGEN_PARAMS")] HiXObjectReference parameterObject, [DisableHiXClassIdValidation] HiXObjectReference context, ServiceViewOptions options);

		/// <summary>
		/// Adds a new draft measurement to the time series table based on the supplied measurement id.
		/// 
		/// This call will return a complete measurement using the supplied measurement as startpoint; this is the way to create a new
		/// measurement (a draft of that measurement) based on an existing measurement, so that one may edit that draft measurement and
		/// add it to the history of the parameters without losing the original measurement
		/// 
		/// The new measurement will not be added to the history; it will be added in the draft parameter columns (also known
		/// as last measure columns, in the timeseries table) by the EPD. 
		/// 
		/// The new measurement may not be altogether new; if Sync is active, the draft measurement 'of interest' will be added to the draft parameter columns in the 
		/// timeseries table, so one can see that a measurement for a certain parameter already exists. This is not asynchronous, so a call to this method will block until sync is done!
		/// </summary>
		/// <param name="measurement">The id of the measurement the call must use as its starting point</param>
		/// <param name="options">The view options, defining specifics (such as whether or not to validate this measurement or if you do not care about existing measurements served by sync) about the
		/// way this action must be executed</param>
		/// <returns>A <see cref="ExchangeObject"/> (possibly containing a whole bunch of <see cref="ParameterValueExtendedExchangeObject"/>s), which represents the new
		/// measurement. It contains all parameters and measurements that were specified in the 'measurement of interest'</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		[return: HiXClassId(ClassId="METINGEN_EDITMEAS")]
		ExchangeObject AddDraftMeasurementByExistingMeasurement([HiXClassId(ClassId="METINGEN_METINGEN")] HiXObjectReference measurement, ServiceViewOptions options);

		/// <summary>
		/// Updates float values for a measurement.
		/// 
		/// This is to be used for interactive measurement validation when editing draft measurements.
		/// The parameter id and field to update are sufficient to identify the parameter value to update.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value, used as identifier for the update operation.
		/// It defines the context for the request.</param>
		/// <param name="parameterId">The id of the parameter for which to update the value, in conjunction with the field, it is used as identifier for the update operation</param>
		/// <param name="field">The field that identifies the exact parameter value for which to update a float value. It is used as identifier for the update operation.</param>
		/// <param name="value">The new value for the parameter-field</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateFloatValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, string field, double value, ServiceViewOptions viewOptions);

		/// <summary>
		/// Updates extra info value for a measurement.
		/// 
		/// This is to be used for interactive measurement validation (extra info) when editing draft measurements.
		/// 
		/// The parameter id is sufficient to identify the parameter value to update.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value, used as identifier for the update operation.
		/// It defines the context for the request.</param>
		/// <param name="parameterId">The id of the parameter for which to update the value, used as identifier for the update operation</param>
		/// <param name="value">The new extra info value for the parameter</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateExtraInfoValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, string value, ServiceViewOptions viewOptions);

		/// <summary>
		/// Updates extra info object value for a measurement.
		/// 
		/// This is to be used for interactive measurement validation (extra info) when editing draft measurements.
		/// 
		/// The parameter id is sufficient to identify the parameter value to update.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value, used as identifier for the update operation.
		/// It defines the context for the request.</param>
		/// <param name="parameterId">The id of the parameter for which to update the value, used as identifier for the update operation</param>
		/// <param name="value">The new extra info value for the parameter, in this case it is a listing choice</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateExtraInfoObjectValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, [HiXClassId(ClassId="VRLIJST_KEUZELST")] HiXObjectReference value, ServiceViewOptions viewOptions);

		/// <summary>
		/// Updates text values for a measurement.
		/// 
		/// This is to be used for interactive measurement validation when editing draft measurements.
		/// The parameter id is sufficient to identify the parameter value to update.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value, used as identifier for the update operation.
		/// It defines the context for the request.</param>
		/// <param name="parameterId">The id of the parameter for which to update the value, used as identifier for the update operation</param>
		/// <param name="value">The new value for the parameter</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateTextValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, string value, ServiceViewOptions viewOptions);

		/// <summary>
		/// Updates boolean values for a measurement.
		/// 
		/// This is to be used for interactive measurement validation when editing draft measurements.
		/// The parameter id is sufficient to identify the parameter value to update.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value, used as identifier for the update operation.
		/// It defines the context for the request.</param>
		/// <param name="parameterId">The id of the parameter for which to update the value, used as identifier for the update operation</param>
		/// <param name="value">The new value for the parameter</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateBooleanValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, [HiXClassId("METINGEN_PARAMS")] HiXObjectReference parameterId, bool value, ServiceViewOptions viewOptions);

		/// <summary>
		/// Updates date values for a measurement minus the time.
		/// 
		/// This is to be used for interactive measurement validation when editing draft measurements.
		/// This method will use the date component of the given date for the measurement.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value</param>
		/// <param name="date">A date value including a non-null value for the date component.</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateDateValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, System.DateTime date, ServiceViewOptions viewOptions);

		/// <summary>
		/// Updates time values for a measurement time.
		/// 
		/// This is to be used for interactive measurement validation when editing draft measurements.
		/// This method will use the time and seconds component of the given time for the measurement. The date will not be used.
		/// </summary>
		/// <param name="measurement">The id of the measurement for which to update the value</param>
		/// <param name="time">A date value, containing a non-null value for the time and seconds component.</param>
		/// <param name="viewOptions">The view options, defining specifics about the way this method must be executed</param>
		/// <returns>A listing of all parameter values that, as a result of validating the new value, have been affected.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		List<ParameterValueExtendedExchangeObjectWithValidationInfo> UpdateTimeValueForMeasurementAndReturnNewValues([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, System.DateTime time, ServiceViewOptions viewOptions);

		/// <summary>
		/// Converts a draft measurement into its 'official' form, the measurement.
		/// 
		/// The EPD invokes this method to add a draft measurement to the official measurement history when the user wants to save his 
		/// new measurement, or draft measurement.
		/// 
		/// This method first runs some validations to ensure all available parameters part of the draft measurement,
		/// the ones having a value, are valid and not conflicting with the time of the measurement (no other, official measurements must exist at that time).
		/// 
		/// If those validations are ok, it will add the measurement to the history, by converting it to an official measurement (class 'METINGEN_METINGEN')
		/// 
		/// If the 'SaveMeasStat' is true in the target, the result exchange object will be the actual measurement, otherwise it will only contain the status.<br />
		/// 
		/// The resulting ExchangeObject can be one of the following:
		/// <list type="bullet">
		/// <item>
		///		<description>ExchangeObject with status PostObjectStatus.DispatcherValidationException</description>
		///		<description>ExchangeObject with status PostObjectStatus.ValidationException</description>
		///		<description>ExchangeObject with status PostObjectStatus.GeneralException</description>
		///		<description>ExchangeObject with classid=METINGEN_METINGEN: the actual measurement, when the target has set SaveMeasStat = true.</description>
		/// </item>
		/// </list>
		/// </summary>
		/// <param name="measurement">The id of the draft measurement that must be converted to a measurement (use the other Add methods to create a draft measurement)</param>
		/// <param name="viewOptions">The serviceviewoptions, as defined by the user of this method</param>
		/// <returns>
		/// The resulting ExchangeObject can be one of the following:
		/// <list type="bullet">
		/// <item>
		///		<description>ExchangeObject with status PostObjectStatus.ValidationException</description>
		///		<description>ExchangeObject with status PostObjectStatus.GeneralException</description>
		///		<description>ExchangeObject with classid=METINGEN_METINGEN: the actual measurement, when the target has set SaveMeasStat = true.</description>
		/// </item>
		/// </list>
		/// In the last case, the response will contain the new measurement (class METINGEN_METINGEN)
		/// </returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		[return: HiXClassId("METINGEN_METINGEN")]
		ExchangeObjectWithStatus<PostObjectStatus> ConvertDraftToMeasurement([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement, ServiceViewOptions viewOptions);

		/// <summary>
		/// Deletes the draft measurement from the draft measurement file.
		/// 
		/// This will only delete the complete draft measurement (EPDD0005).
		/// </summary>
		/// <param name="measurement">The id of the draft measurement to delete</param>
		/// <returns>True if the draft measurement existed.</returns>
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.None)]
		[OperationContract]
		bool DeleteMeasurementDraft([HiXClassId(ClassId="METINGEN_METINGEND")] HiXObjectReference measurement);
	}
}

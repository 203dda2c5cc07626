using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    /// Service with methods to handle to an exchange with HiX about important events that
    /// can occur in the context of a Nursing Report.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.example/platformservices/servicecontract")]
    public interface INursingReportService
    {
        /// <summary>
        /// Returns a collection of grouped (by date) nursing reports for the current <see cref="Patient"/>.
        /// </summary>
        /// <param name="startDate">The start date of the grouped nursing reports.</param>
        /// <param name="endDate">The end date of the grouped nursing reports.</param>
        /// <param name="careInstanceType">The <see cref="CareInstanceType"/> for which the grouped nursing reports need to be returned.</param>
        /// <param name="searchTerm">A search text where case-insensitive terms should be searched for.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing the <see cref="Grnursrepo"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_GRNURSREPO")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.False)]
        ExchangeCollection GetGroupedNursingReportsForPatient(System.DateTime startDate, System.DateTime endDate, [HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] [HiXParameter(AllowNull = true)] HiXObjectReference careInstanceType, string searchTerm, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of grouped (by date) nursing reports for the current <see cref="Patient"/>,
        /// for the <see cref="ProblemRegistration"/>.
        /// </summary>
        /// <param name="startDate">The start date of the grouped nursing reports.</param>
        /// <param name="endDate">The end date of the grouped nursing reports.</param>
        /// <param name="problemRegistration">The <see cref="ProblemRegistration"/> for which the grouped nursing reports need to be returned.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing the <see cref="Grnursrepo"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_GRNURSREPO")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.False)]
        ExchangeCollection GetGroupedNursingReportsForPatientForProblemRegistration(System.DateTime startDate, System.DateTime endDate, [HiXClassId(ClassId = "VPK_PROBREG")] HiXObjectReference problemRegistration, ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of grouped (by date) nursing reports for the current <see cref="Patient"/>,
        /// for the shift where the passed date falls in.
        /// </summary>
        /// <param name="dateTime">A date that falls in the shift of the grouped nursing reports.</param>
        /// <param name="careInstanceType">The <see cref="CareInstanceType"/> for which the grouped nursing reports need to be returned.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> that specifies which additional data needs to be retrieved.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing the <see cref="Grnursrepo"/>(s).</returns>
        [OperationContract]
        [return: HiXClassId("VPK_GRNURSREPO")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.False)]
        ExchangeCollection GetGroupedNursingReportsForPatientForShift(System.DateTime dateTime, [HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] [HiXParameter(AllowNull = true)] HiXObjectReference careInstanceType, ServiceQueryOptions options);

        /// <summary>
        /// Adds an indicator score in HiX.
        /// </summary>
        /// <param name="indicatorRegistration">The <see cref="IndicatorRegistration"/>.</param>
        /// <param name="dateTime">The datetime the <see cref="IndicatorRegistration"/> was registered.</param>
        /// <param name="measurement">The standard <see cref="Measurement"/>.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/> to apply.</param>
        /// <returns>An <see cref="ExchangeObject"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ClassId = "VPK_INDICATORSCORE")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.False)]
        ExchangeObject AddIndicatorScore([HiXClassId(ClassId = "VPK_INDICATREG")] HiXObjectReference indicatorRegistration, System.DateTime dateTime, [HiXClassId(ClassId = "METINGEN_METINGEND")] HiXObjectReference measurement, ServiceViewOptions options);

        /// <summary>
        /// Returns the <see cref="ProblemRegistration"/> instances for the specified <see cref="CpView"/>.
        /// </summary>
        /// <param name="view">An <see cref="HiXObjectReference"/> to the <see cref="CpView"/>.</param>
        /// <param name="careInstanceType">An <see cref="HiXObjectReference"/> to the <see cref="CareInstanceType"/>.</param>
        /// <param name="options">The <see cref="ServiceQueryOptions"/> to apply.</param>
        /// <returns>An <see cref="ExchangeCollection"/> containing <see cref="ProblemRegistration"/> instances.</returns>
        [OperationContract]
        [return: HiXClassId("VPK_PROBREG")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.False)]
        ExchangeCollection GetProblemRegistrationsForPatient([HiXClassId(ClassId = "VPK_CPVIEW")] [HiXParameter(AllowNull = true)] HiXObjectReference view, [HiXClassId(ClassId = "CONSULT_CAREINSTANCE")] [HiXParameter(AllowNull = true)] HiXObjectReference careInstanceType, ServiceQueryOptions options);
    }
}

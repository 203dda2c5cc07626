using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.Nursing.Contracts
{
    /// <summary>
    ///  Service voor Verpleegkundig Plan.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IActivityPlanService
    {
        /// <summary>
        /// Haalt alle verpleegkundige acties op voor een patiënt binnen de gevraagde dienst.
        /// </summary>
        /// <param name="selectedView">Het actieblok waarvan de acties getoond moeten worden.</param>
        /// <param name="shift">De dienst waarvoor de acties getoond moeten worden.</param>
        /// <param name="hideCompletedActivities"> Geef aan of afgeronde activiteiten verborgen moeten worden.</param>
        /// <param name="startDateTime">De begin tijd van de tijdslijn.</param>
        /// <param name="endDateTime">De eind tijd van de tijdslijn.</param>
        /// <param name="groupByCategory">Zijn acties gegroepeerd op categorie</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        ExchangeCollection GetNursingActivitiesForPatient([HiXClassId(ClassId = "VPK_CAVIEW")] HiXObjectReference selectedView,
            [HiXClassId(ClassId = "VPK_DIENST")] HiXObjectReference shift,
            bool groupByCategory, bool hideCompletedActivities, DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Haalt op of de gebruiker van het concurrent systeem bevoegd is om acties te verplaatsen.
        /// </summary>
        [OperationContract]
        bool IsUserAllowedToMoveActivities();

        /// <summary>
        /// Verplaatsen van NursingActivities naar een nieuwe begin of einddatum. Deze laatste mag niet later vallen dan 23:59 ná de begindatum.
        /// </summary>
        /// <param name="toDate">Datum naar welke VPK_ACTIV.Begin verplaats moet worden</param>
        /// <param name="activitiesToMove">De av's die verplaats moeten worden</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        ExchangeCollection MoveActivities([HiXClassId("VPK_ACTIV")] HiXCollectionReference activitiesToMove, DateTime toDate, ServiceQueryOptions options);

        /// <summary>
        /// Wijzig een activiteit (zoals de tijd verplaatsen).
        /// </summary>
        /// <param name="activity">De activiteit</param>
        /// <param name="shift">De dienst</param>
        /// <param name="description">De omschrijving</param>
        /// <param name="toDateTime">De nieuwe tijd waarop de actie moet vallen.</param>
        /// <param name="options">Standaard parameter waarmee het resultaat van deze Query kan worden beinvloed.</param>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.NotRequired)]
        [OperationContract]
        [return: HiXClassId("VPK_ACTIV")]
        ExchangeObject UpdateActivity([HiXClassId("VPK_ACTIV")] HiXObjectReference activity, [HiXClassId("VPK_DIENST")][HiXParameter(AllowNull = true)][HiXClassId(ClassId = "VPK_DIENST")] HiXObjectReference shift,
            [HiXParameter(AllowNull = true)] string description, [HiXParameter(AllowNull = true)] DateTime? toDateTime, ServiceViewOptions options);
    }
}

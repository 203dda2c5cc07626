using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// Task-based twin of IPreparationRoundService. The contract Name and each OperationContract
    /// Name are set to the synchronous names, so both interfaces describe the same wire contract.
    /// Without them the operations would be exposed under their own method names, ending in Async,
    /// and would no longer match. Renaming a method here is safe only while its OperationContract
    /// Name stays equal to the synchronous method name. Every signature and attribute must stay in
    /// step with the synchronous interface, including the five menu classes allowed for patientMenu
    /// and the HiXParameter marks on the new-menu parameters.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IPreparationRoundService")]
    public interface IPreparationRoundServiceAsync
    {
        /// <summary>
        /// Haalt patientspecifieke (Dieet)tabel kantine op
        /// </summary>
        /// <param name="options">Overige opties</param>
        /// <returns>object van klasse NUT_KITCHENCAP</returns>
        /// <release>6.1.0.0</release>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Id)]
        [OperationContract(Name = "GetPreparationRoundLookUp")]
        [return: HiXClassId("NUT_KITCHENCAP")]
        Task<ExchangeCollection> GetPreparationRoundLookUpAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceQueryOptions options);

        /// <summary>
        /// Haalt dieetTabel op voor een persoonsmenu (wordt gebruikt door wijzigingstool vanuit grid wijzig patientDieet)
        /// </summary>
        /// <param name="date">De datum in het menu</param>
        /// <param name="menuSelectionType">Of de dag extra mee is of uit</param>
        /// <param name="menuTargetGroup">menu of dieet</param>
        /// <param name="mealMoment">Moment van de maaltijd in het menu</param>
        /// <param name="menuTemplate">ALEEN BIJ MENUS! Controle of het menu van het opgegeven standaardmenu is. Leeg betekent geen controle</param>
        /// <param name="recurrencePattern">Ingangsdatum patroon</param>
        /// <param name="options">Overige opties</param>
        /// <returns>object van klasse  NUT_KITCHENCAP</returns>
        /// <release>6.1.0.0</release>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Id)]
        [OperationContract(Name = "GetPreparationRoundLookUpForNewPatientMenu")]
        [return: HiXClassId("NUT_KITCHENCAP")]
        Task<ExchangeCollection> GetPreparationRoundLookUpForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(true), HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXParameter(true), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceQueryOptions options);
    }
}

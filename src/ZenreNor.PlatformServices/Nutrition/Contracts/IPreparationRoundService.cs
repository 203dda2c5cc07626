using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// Contract for reading the kitchen preparation rounds (NUT_KITCHENCAP) for a patient's menu.
    /// The attributes on each operation mark the patient as required by id and tag the reference
    /// parameters and results with their class ids. IPreparationRoundServiceAsync shares this
    /// namespace and name, so any change to an operation here must be made there too.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
    public interface IPreparationRoundService
    {
        /// <summary>
        /// Haalt patientspecifieke (Dieet)tabel kantine op
        /// </summary>
        /// <param name="options">Overige opties</param>
        /// <returns>object van klasse NUT_KITCHENCAP</returns>
        /// <release>6.1.0.0</release>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Id)]
        [OperationContract]
        [return: HiXClassId("NUT_KITCHENCAP")]
        ExchangeCollection GetPreparationRoundLookUp([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceQueryOptions options);

        /// <summary>
        /// get dieetTabel van het nieuwe patientMenu - wordt gebruikt door wijzigingstool vanuit grid wijzig patientDieet
        /// </summary>
        /// <param name="date">De datum in het menu</param>
        /// <param name="menuSelectionType">Of de dag extra mee is of uit</param>
        /// <param name="menuTargetGroup">menu of dieet</param>
        /// <param name="mealMoment">Moment van de maaltijd in het menu</param>
        /// <param name="menuTemplate">ALEEN BIJ MENUS! Controle of het menu van het opgegeven standaardmenu is. Leeg betekent geen controle</param>
        /// <param name="recurrencePattern">Ingangsdatum patroon</param>
        /// <param name="options">Overige opties</param>
        /// <returns>selectie uit NUT_KITCHENCAP</returns>
        /// <release>6.1.0.0</release>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Id)]
        [OperationContract]
        [return: HiXClassId("NUT_KITCHENCAP")]
        ExchangeCollection GetPreparationRoundLookUpForNewPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, [HiXClassId("NUT_MENUTARGETGROUP"), HiXParameter(true), HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXParameter(true), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceQueryOptions options);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Resources;
using ZenreNor.Mobile.Modules.Admittance;
using ZenreNor.Mobile.Modules.Dcr.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Views;
using ZenreNor.Mobile.Modules.Dcr.ViewModels;
using ZenreNor.Mobile.Modules.Dcr.Utilities;
using ZenreNor.Mobile.Modules.Dcr.Enums;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.DCR.Contracts;
using DcrEnums = ZenreNor.PlatformServices.DCR.Contracts.DcrEnums;
using ZenreNor.PlatformServices.Shared.Protocol;
using HiXObjectReference = ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference;
using HiXCollectionReference = ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference;

namespace ZenreNor.Mobile.Modules.Dcr.Controllers
{
    /// <summary>
    /// Een RegistrationController wordt gebruikt voor het tonen van overzichten en schermen van DCR registraties.
    /// </summary>
    [LogicClassId("DOSSIER_EPDDIAG")]
    internal sealed class DcrRegistrationController : ActionController
    {
        /// <summary>
        /// Toont een overzicht van de isoleren indicaties op dit moment
        /// </summary>
        public ViewResult IsolationIndicationOverview(ServiceCallContext serviceCallContext = null)
        {
            // The view model is only created when the view result runs its factory.
            return new ViewResult<IIsolationIndicationOverviewView>(() => new IsolationIndicationOverviewViewModel(serviceCallContext));
        }

        /// <summary>
        /// Toont een overzicht met DCR Registraties die op dit moment bekend zijn voor het opgegeven type.
        /// </summary>
        /// <param name="serviceCallContext">De Service Call Context</param>
        /// <param name="functionalTypeCodes">De codes van de type DCR's die in het overzicht moeten worden weergegeven.</param>
        /// <param name="activeOnly">Geeft aan of er alleen actieve attenties getoond moeten worden (true) of alle attenties (false)</param>
        /// <param name="patientContainer"> De patient voor wie de overzicht getoond wordt, optioneel</param>
        public ViewResult DcrRegistrationsRegionOverviewForFunctionalTypes( IEnumerable<string> functionalTypeCodes,
                                                                            [AllowNull] IObjectModel patientContainer,
                                                                            ServiceCallContext serviceCallContext = null,
                                                                            bool activeOnly = true)
        {
            // The type codes are copied into an array when the view model is built, not when this
            // action is called, so a lazy sequence is read at that later moment.
            return new ViewResult<IDcrRegistrationOverviewView>(() => new DcrRegistrationOverviewViewModel( activeOnly,
                                                                                                            patientContainer,
                                                                                                            serviceCallContext,
                                                                                                            functionalTypeCodes.ToArray()));
        }

        /// <summary>
        /// Toont de aandachtspunten op de huidige locatie
        /// </summary>
        [ActionText("Application/Attentions_Title")]
        [ActionImage("{5162AB57-441D-46CF-8ACD-0C28E088272F}")]
        public ViewResult AttentionsView( IServiceCaller<IEnumerable<IAttention>> serviceCaller)
        {
            return new ViewResult<IAttentionsView>(() => new AttentionsViewModel(serviceCaller));
        }

        /// <summary>
        /// Toont de aandachtspunten op de huidige locatie
        /// </summary>
        public ShowViewResult ShowAttentions(IServiceCaller<IEnumerable<IAttention>> serviceCaller)
        {
            // Routes to the AttentionsView action of this controller and hands the same service
            // caller through to it.
            return new ShowViewResult($"{Name}/AttentionsView", serviceCaller);
        }

        /// <summary>
        /// Toont de medische voorgeschiedenis
        /// </summary>
        [ActionText("DCR/MedicalHistoryActionDescription")]
        [ActionImage("{9714B553-0509-42CF-A8CF-35AF30414C76}")]
        public ViewResult MedicalHistoryView()
        {
            return new ViewResult<IMedicalHistoryView>(() => new MedicalHistoryViewModel()) as ViewResult;
        }

        /// <summary>
        /// Toont het medische voorgeschiedenis scherm
        /// </summary>
        public ShowViewResult ShowMedicalHistory()
        {
            // Routes to the MedicalHistoryView action of this controller, which takes no
            // arguments.
            return new ShowViewResult($"{Name}/MedicalHistoryView");
        }
        /// <summary>
        /// Toont een view om de details van een DcrRegistration aantepassen.
        /// </summary>
        /// <param name="dcrRegistrationId">De DcrRegistration in de view.</param>
        public ViewResult EditDcrRegistrationView(DcrRegistration dcrRegistrationId)
        {
            // Editing an existing registration uses the same view interface and view model as
            // adding one, through a different constructor.
            return new ViewResult<IEditDcrRegistrationView>(() => new EditDcrRegistrationViewModel(dcrRegistrationId));
        }

        /// <summary>
        /// Toont een view om de details van een DcrRegistration aantepassen.
        /// </summary>
        /// <param name="dcrRegistration">De DcrRegistration in de view.</param>
        public ShowViewResult ShowEditDcrRegistration(DcrRegistration dcrRegistration)
        {
            // The registration is opened in a popup. It is passed as the single argument of
            // EditDcrRegistrationView.
            return new ShowViewResult($"{Name}/EditDcrRegistrationView", dcrRegistration)
            {
                Mode = ShowViewMode.ModalWithNavigation
            };
        }

        /// <summary>
        /// Toont een view om een nieuw DcrRegistration toe te voegen.
        /// </summary>
        /// <param name="registrationType">Type registratie.</param>
        /// <param name="patientContainer"> De patient voor wie de DCR aangemaakt wordt, optioneel </param>
        /// <returns>AddDcrRegistrationView</returns>
        public ViewResult AddDcrRegistrationView( RegistrationType registrationType,
                                                [AllowNull] IObjectModel patientContainer)
        {
            // A new registration is built from its type, with an optional patient container.
            return new ViewResult<IEditDcrRegistrationView>(() => new EditDcrRegistrationViewModel(registrationType, patientContainer));
        }

        /// <summary>
        /// Toont een view om een nieuw DcrRegistration toe te voegen.
        /// </summary>
        /// <param name="registrationType">Type registratie.</param>
        /// <param name="patientContainer"> De patient voor wie de DCR aangemaakt wordt, optioneel </param>
        /// <returns>AddDcrRegistrationView</returns>
        public ShowViewResult ShowAddDcrRegistration( IRegistrationType registrationType,
                                                      [AllowNull] IObjectModel patientContainer)
        {
            // Registration type and patient container are passed as one object array, in the same
            // order as the parameters of AddDcrRegistrationView. The patient container may be
            // null.
            return new ShowViewResult($"{Name}/AddDcrRegistrationView", new object[] { registrationType, patientContainer })
            {
                Mode = ShowViewMode.ModalWithNavigation
            };
        }

        /// <summary>
        /// Toont het DCR widget voor de opgegeven patiënt.
        /// </summary>
        /// <param name="patient">De patient waar het widget voor getoond moet worden.</param>
        /// <param name="registrationTypes">Lijst met DCR types. Als dit leeg is worden alle DCR's behalve attenties en triages getoond</param>
        /// <param name="masterRegistrationType">Master type om consequenties uit te voeren bij nieuwe registraties binnen dit master type. BV: een register apart window voor isoleren, of infecties </param>
        /// <param name="activeInactive">Geeft aan of er alleen actieve of inactieve attenties getoond moeten worden</param>
        /// <param name="actionTemplate">Filter om de triages/attenties op ActionTemplate te tonen</param>
        /// <param name="dateRange">Stelt de periode in de toekomst in waarin attenties getoond worden</param>
        /// <param name="useEndTime"> Bepaald of dateRange wordt gebruikt of de eindtijd </param>
        /// <param name="filterNoComplication">Na true wordt deze op nee filtert er dus op registraties zonder consequenties</param>
        /// <param name="functionalTypes">De functionele typen van te tonen DCR's</param>
        /// <param name="viewContextDimension">viewcontext om het tijdsvenster van attenties te bepalen. mag ook undefined zijn</param>
        /// <returns>DcrRegistrationsOverviewView</returns>
        public ShowViewResult ShowDcrWidgetForPatient([BelongsToLogic("PATIENT_PATIENT")]           HiXObjectReference patient,
                                                      [BelongsToLogic("DOSSIER_DIAGRELS")]         HiXCollectionReference registrationTypes = null,
                                                      [BelongsToLogic("DOSSIER_DRMASTER")]         HiXObjectReference masterRegistrationType = null,
                                                      [BelongsToLogic("DCR_ACTTEMPL")]             HiXObjectReference actionTemplate = null,
                                                      DcrEnums.ActiveInactive activeInactive      = DcrEnums.ActiveInactive.ALL,
                                                      DcrEnums.DcrDateRange dateRange             = DcrEnums.DcrDateRange.DDDDD0,
                                                      bool useEndTime                             = false,
                                                      bool filterNoComplication                   = false,
                                                      [BelongsToLogic("DCR_FUNCTYPE")]             HiXCollectionReference functionalTypes = null,
                                                      [BelongsToLogic("PT_TEMPLATE")]              HiXObjectReference viewContextDimension = null)
        {
            // The widget switches to the isolation indication overview only when the master
            // registration type is set, not void, and its first object id is "DT000004". In that
            // case every other filter argument is ignored. Checking IsVoid before indexing
            // ObjectIds[0] keeps a void reference from being read.
            if (masterRegistrationType != null && !masterRegistrationType.IsVoid && masterRegistrationType.ObjectIds[0] == "DT000004" ) // isolatie
            {
                // No arguments are passed, so IsolationIndicationOverview receives its default
                // null service call context.
                return new ShowViewResult($"{Name}/IsolationIndicationOverview");
            }

            IEnumerable<string> type_codes;

            // The cast to object forces a plain reference null check before Any() is called on the
            // collection. If no functional types are given, or the collection is empty, the
            // overview falls back to the fixed list of attention type codes below.
            if ((object)functionalTypes == null || !functionalTypes.Any())
            {
                type_codes = new List<string>()
                {
                    "NURATT",
                    "NUTATT",
                    "ATT",
                    "VVATT",
                    "ORATT",
                    "DIAATT"
                };
            }
            else
            {
                // Only the first object id of each reference is taken as the type code. The
                // sequence is lazy, and the overview action later materialises it with ToArray().
                type_codes = functionalTypes.Select(hor => hor.ObjectIds[0]);
            }

            // Arguments are passed by position to
            // DcrRegistrationsRegionOverviewForFunctionalTypes: type codes, a null patient
            // container, a null service call context, then activeOnly. Only ActiveInactive.Actief
            // gives true. ALL, the default, and any other value give false, for which that action
            // shows active and inactive attentions alike. Parameters such as registrationTypes, actionTemplate,
            // dateRange, useEndTime, filterNoComplication and viewContextDimension are not
            // forwarded.
            return new ShowViewResult($"{Name}/DcrRegistrationsRegionOverviewForFunctionalTypes",
                type_codes,
                null,
                null,
                activeInactive == DcrEnums.ActiveInactive.Actief);

        }
    }
}

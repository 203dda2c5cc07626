using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.ViewModels.Legacy;
using ZenreNor.Mobile.Modules.Workflow.ViewModels.Widgets;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Tests.Workflow
{
    /// <summary>The workflow (orders) jobs on the Workflow records of data.json, for Jansen (1000001).</summary>
    [Collection(AppFixture.Collection)]
    public sealed class WorkflowTests : IDisposable
    {
        private readonly AppFixture _app;
        private readonly IPatientInfo _patient;

        public WorkflowTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
            _patient = Patient("1000001");
        }

        private IPatientInfo Patient(string id) => _app.OnLoop(async () => (IPatientInfo)(await ServiceLocator.Default.GetService<IRepositoryService>()
            .GetRepository<IPatientRepository>().PatientsByNumberServiceCaller(id).ExecuteAsync()).Result.Single());

        public void Dispose() => _app.Home();

        private static IEnumerable<object> Items(object viewModel) =>
            ((IEnumerable)((ViewModel)viewModel).DataProvider.DataSource).Cast<object>().SelectMany(item => item is IEnumerable group && !(item is IOrder) ? group.Cast<object>() : new[] { item });

        /// <summary>The order definition OD1 that the user may add.</summary>
        private IOrderDefinition Definition() => (IOrderDefinition)ObjectModel.For(_app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>()
            .GetRepository<IOrderDefinitionRepository>().GetOrderDefinitionsForAddingServiceCaller().ExecuteAsync()).Result).Single());

        private string Tap(string text) => Regex.Match(_app.Screen, @"\[(\d+)\] " + text).Groups[1].Value;

        private string[] Names(object viewModel, string waitFor)
        {
            _app.Do("wait 15 " + waitFor);
            return Items(viewModel).Select(item => ((ObjectModel)item)["Omschrijving"].DisplayValue).ToArray();
        }

        [Fact]
        public void PatientMoreListOpensTheOrderReportNewestFirst()
        {
            // (orders placed for Jansen by other tests join the count and the lists: the test reads the data's two among them)
            _app.Do("5", "wait 10 ] Orders | ");
            Assert.Matches(@"-- " + AppFixture.Day(2026, 12, 3).ToString("d-M-yyyy") + @" --\s+\[\d+\] Consult dietist[\s\S]*Consult fysiotherapie", _app.Do(Tap("Orders"), "wait 15 Consult fysiotherapie"));
            Assert.Matches(@"\n\s+Dietist, voedingsadvies\r?\n", _app.Do(Tap("Consult dietist")));
            var orders = _app.Open<LegacyOrdersViewModel>("Order/GetOrdersView", _patient, new HiXCollectionReference("ORDERCOM_ORDDEF"), new FilterSet(FilterType.Inherited));
            Assert.Equal(new[] { "Consult dietist", "Consult fysiotherapie" }, Names(orders, "Consult fysiotherapie").Where(name => name.StartsWith("Consult ")));
        }

        [Fact]
        public void PatientMoreListOpensTheWoundOrdersAndATapShowsTheWoundDetail()
        {
            Assert.Contains("-- " + AppFixture.Day(2026, 12, 2).ToString("d-M-yyyy") + " --", _app.Do("5", "wait 10 ORDERSORTYPE_WOUNDCARE", "ORDERSORTYPE_WOUNDCARE", "wait 15 Wondcontrole"));
            Assert.Contains("WOUNDCARE_ALLPHOTOS", _app.Do(Tap(@"Wondcontrole \| Wond onderbeen links"), "wait 15 WOUNDCARE_ALLPHOTOS"));
            // The answer pane (template CS00359623) shows the order's wound assessment; finishing the check adds today's.
            Assert.Contains("Wondbeoordeling | " + AppFixture.Day(2026, 12, 2, 8, 15).ToString("dd-MM-yyyy HH:mm"), _app.Do("wait 15 Wondbeoordeling"));
            Assert.Contains("Wondbeoordeling | " + AppFixture.Day(2026, 12, 13, 10).ToString("dd-MM-yyyy HH:mm"), _app.Do("WOUND_FINISH", "wait 15 " + AppFixture.Day(2026, 12, 13).ToString("dd-MM-yyyy")));
            Assert.Contains("Wond onderbeen links", _app.Do("Order", "wait 15 Wond onderbeen links"));
            var orders = _app.Open<WoundOrdersViewModel>("Order/GetWoundOrdersView", _patient, new FilterSet(FilterType.Inherited));
            // (a wound order placed for Jansen by the wound orders' "+" joins the list)
            Assert.Contains("Wondcontrole", Names(orders, "Wondcontrole"));
            Assert.IsType<WoundOrderDetailViewModel>(_app.Run("Order/GetWoundOrderDetailView", Items(orders).First()));
        }

        [Fact]
        public void PatientMoreListOpensTheStomaOrdersAndATapShowsTheStomaDetail()
        {
            string image = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(image, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            _app.Do("camera " + image);
            Assert.Contains("-- " + AppFixture.Day(2026, 12, 4).ToString("d-M-yyyy") + " --", _app.Do("5", "wait 10 ORDERSORTYPE_STOMACARE", "ORDERSORTYPE_STOMACARE", "wait 15 Stomazorg"));
            Assert.Contains("Stomabeoordeling | " + AppFixture.Day(2026, 12, 4, 14, 30).ToString("dd-MM-yyyy HH:mm"), _app.Do(Tap("Stomazorg"), "wait 15 STOMACARE_ALLPHOTOS", "wait 15 Stomabeoordeling"));
            // Its Order shows the order (no GetOrder record answered ORD4: an empty page).
            Assert.Contains("Colostoma, plaat wisselen", _app.Do("Order", "wait 15 Colostoma"));
            // Its STOMACARE_TAKEPHOTO saves a photo for it, which its STOMACARE_ALLPHOTOS lists (the step's traversal was answered as the
            // legacy order ORD7 of 1000002: 'Unknown error').
            _app.Do("back", "wait 15 STOMACARE_TAKEPHOTO", "STOMACARE_TAKEPHOTO", "wait 15 Huidfoto", "Huidfoto", "wait 10 Take photo", "Take photo",
                "wait 10 Photos: 1", "Done", "wait 10 Save", "type 1 Stoma rand", "Save", "wait 15 STOMACARE_ALLPHOTOS", "camera off");
            System.IO.File.Delete(image);
            Assert.Contains("Stoma rand (button)", _app.Do("STOMACARE_ALLPHOTOS", "wait 15 Stoma rand"));
        }

        [Theory]
        [InlineData("Order/GetOrdersPerPatientView")]
        [InlineData("Order/ShowOrdersPerPatientView")]
        public void OrdersPerPatientViewListsTheReportsOrders(string actionLink)
        {
            var orders = _app.Run(actionLink, new HiXObjectReference("OVZGEN_OVZGEN", "OVZ3"), new HiXObjectReference("PATIENT_PATIENT", "1000001"));
            // (a wound order placed for Jansen by the wound orders' "+" joins the list)
            Assert.Contains("Consult dietist", Names(orders, "Consult dietist"));
        }

        [Fact]
        public void OrdersPerPatientWidgetListsTheOrders()
        {
            var widget = _app.Open<OrdersPerPatientWidgetViewModel>("Order/OrdersPerPatientWidgetView", new HiXObjectReference("PATIENT_PATIENT", "1000001"));
            // (a wound order placed for Jansen by the wound orders' "+" joins the list)
            Assert.Contains("Consult fysiotherapie", Names(widget, "Consult fysiotherapie"));
        }

        [Theory]
        [InlineData("Mijn intercollegiale consulten", "Intercollegiaal consult neurologie", "Intercollegiaal consult neurologie")]
        [InlineData("Mijn taken", "Bloeddruk meten", "Consult fysiotherapie")]
        public void StartPageMoreTabOpensTheUsersOrderReportsAndARowItsOrder(string report, string row, string order)
        {
            _app.Home();
            Assert.Contains(row, _app.Do("5", "wait 10 " + report, report, "wait 15 " + row));
            Assert.Matches(@"\n\s+" + order + @"\r?\n", _app.Do(Tap(row)));
        }

        [Theory]
        [InlineData("Order/GetReadOnlyOrderView")]
        [InlineData("Order/ShowReadOnlyOrderView")]
        public void ReadOnlyOrderViewShowsTheOrder(string actionLink)
        {
            var order = (ReadOnlyOrderViewModel)_app.Run(actionLink, new HiXObjectReference("ORDERCOM_ORDER", "ORD1"), _patient, true, false);
            Assert.Contains("Fysiotherapie, mobiliseren", _app.Do("wait 15 Fysiotherapie"));
            Assert.Equal("Consult fysiotherapie", order.CurrentObject.Name);
        }

        [Fact]
        public void NoteViewShowsTheNote()
        {
            Assert.IsType<WorkflowNoteViewModel>(_app.Run("Note/GetNoteView", new HiXObjectReference("ORDERCOM_NOTITIE", "NOT1")));
            Assert.Contains("Patient graag in de ochtend", _app.Do("wait 15 ochtend"));
        }

        [Fact]
        public void PlacingAnOrderShowsItsRecipientAndAsksForTheRequiredRemarkThenPostsIt()
        {
            _app.Run("Order/TryPlaceOrderAsync", Definition(), _patient);
            Assert.Contains("Afdeling fysiotherapie", _app.Do("wait 15 Afdeling fysiotherapie"));
            Assert.Contains("WORKFLOWORDER_VALIDATION_CANNOT_BE_EMPTY", _app.Do("Save", "wait 5 CANNOT_BE_EMPTY"));
            Assert.Contains("ORDER_ADDSUCCESFULLMESSAGE", _app.Do("type 2 Graag voor 10 uur", "wait 10 [3] Jansen, P. | 1000001", "Save", "wait 15 ORDER_ADDSUCCESFULLMESSAGE"));

            var draft = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderRepository>()
                .GetDraftOrderServiceCaller(new HiXObjectReference("ORDERCOM_ORDER_DFT", "DFT1")).ExecuteAsync()).Result);
            Assert.Equal("Graag voor 10 uur", draft.Comment);
            _app.Run("Order/GetOrderFieldsView", draft, new HiXObjectReference("ORDERCOM_FIELDS", "FLD1"), false);
            Assert.Contains("entry: \"Graag voor 10 uur\"", _app.Do("wait 15 Graag"));
        }

        [Fact]
        public void PlacingAnOrderAsksForItsNoteAndSavesItShownOnTheNextRead()
        {
            _app.SelectPatient("1000002");
            _app.Run("Order/TryPlaceOrderAsync", Definition(), Patient("1000002"));
            _app.Do("wait 15 Notitie bij de order", "Save");
            Assert.Contains("Empty text not allowed", _app.Do("wait 5 Empty text"));
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor").Groups[1].Value + " Graag nuchter", "wait 10 [3] Bakker-de Wit, M. | 1000002", "Save", "wait 15 ORDER_ADDSUCCESFULLMESSAGE");

            _app.Run("Note/GetNoteView", new HiXObjectReference("ORDERCOM_NOTITIE", "NOT8"));
            Assert.Contains("Graag nuchter", _app.Do("wait 15 Graag nuchter"));
        }

        [Fact]
        public void AQuestionnairesOrderControlOffersItsSimpleOrdersAndTheirSettings()
        {
            _app.Do("5", "wait 10 Opnameorders");
            _app.Do(Tap("Opnameorders"), "wait 15 Edit", "Edit", "wait 15 Bloedafname");
            // A tap on a simple order chooses it (its row's command); Save posts the answer set with it, whose next Edit reads it back placed (checked).
            Assert.Contains("[x] (checkbox) (disabled)", _app.Do("Bloedafname", "wait 15 [x] (checkbox)"));
            Assert.Contains("Orders bij opname", _app.Do("Save", "wait 15 Answer overview"));
            Assert.Contains("[x] (checkbox)", _app.Do("Edit", "wait 15 Bloedafname"));
            var answerSet = (AnswerSetViewModel)_app.OnLoop(() => System.Threading.Tasks.Task.FromResult(((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext));
            var control = (OrderBaseControlViewModel)answerSet.AnswerSet.Steps.SelectMany(step => step.Items).Single().ControlViewModel;
            var orders = (PlaceSimpleOrdersViewModel)control.OrderViewViewModelPair.ViewModel;
            Assert.Equal(new[] { "Bloedafname" }, orders.SimpleOrderItemWrappers.Select(item => item.Description));

            _app.OnLoop(() => { orders.SimpleOrderItemWrappers.Single().ShowAdvancedSettingsCommand.Execute(null); return System.Threading.Tasks.Task.FromResult(0); });
            Assert.DoesNotContain("Aanvullende orders", _app.Do("wait 10 [6] Jansen, P. | 1000001"));
            Assert.IsType<EditSimpleOrderItemViewModel>(_app.OnLoop(() => System.Threading.Tasks.Task.FromResult(((Xamarin.Forms.BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView).BindingContext)));
            // Another patient has no answer sets of its own (it had 1000001's).
            _app.SelectPatient("1000002");
            Assert.Contains("Opnameorders | -\n", _app.Do("5", "wait 10 Opnameorders"));
        }

        /// <summary>
        /// The wound orders' "+" (patients 1000001 and 1000002) runs the wound order's client step (note, order fields, recipient and the function
        /// request with its request tree) to a placed order of its own, which the list shows when it is read again; each "+" a draft of its own.
        /// </summary>
        [Fact]
        public void WoundOrdersPlusPlacesAWoundOrderThroughItsClientStep()
        {
            // Jansen's (1000001) "+" places one too (the draft's record was for 1000002 only: "+" did nothing), listed in Jansen's wound orders only.
            _app.Do("5", "wait 10 ORDERSORTYPE_WOUNDCARE", "ORDERSORTYPE_WOUNDCARE", "wait 15 Wondcontrole", "+", "wait 15 Wondverpleegkundige",
                "type 2 Dagelijks spoelen", "type 3 Elleboog links", "type 4 Pus?", "Save", "wait 15 Holter", "ECG", "OK");
            Assert.Contains("Wondcontrole | Elleboog links", _app.Do("wait 15 Elleboog links"));
            // The checks of ORD3 (WOUND_FINISH) and ORD4 (STOMA_FINISH) are assessments of those orders: the placed order's answer pane lists
            // its own check's only (it listed theirs too).
            string today = AppFixture.Day(2026, 12, 13).ToString("dd-MM-yyyy");
            _app.Do("Wondcontrole | Wond onderbeen links", "wait 15 WOUND_FINISH", "WOUND_FINISH", "wait 15 " + today, "back", "wait 15 Elleboog links", "back",
                "wait 10 ORDERSORTYPE_STOMACARE", "ORDERSORTYPE_STOMACARE", "wait 15 Stomazorg", "Stomazorg | Colostoma, plaat wisselen", "wait 15 STOMA_FINISH", "STOMA_FINISH",
                "wait 15 " + today);
            // A second check is one of its own (the record kept the one AS13: the pane listed one check).
            Assert.Equal(4, Regex.Matches(_app.Do("STOMA_FINISH", "wait 15 [14] Stomabeoordeling"), @"Stomabeoordeling \| " + today).Count);
            _app.Do("back", "wait 15 Stomazorg", "back", "wait 10 ORDERSORTYPE_WOUNDCARE", "ORDERSORTYPE_WOUNDCARE", "wait 15 Elleboog links");
            string pane = _app.Do("Wondcontrole | Elleboog links", "wait 15 WOUND_FINISH", "WOUND_FINISH", "wait 15 Wondbeoordeling");
            Assert.DoesNotContain("Stomabeoordeling", pane);
            Assert.Equal(2, Regex.Matches(pane, @"Wondbeoordeling \| ").Count);
            _app.Do("back", "wait 15 Elleboog links");
            _app.SelectPatient("1000002");
            _app.Do("5", "wait 10 ORDERSORTYPE_WOUNDCARE", "ORDERSORTYPE_WOUNDCARE", "wait 15 No data found");
            // Nor Jansen's stock wound order ORD3.
            Assert.DoesNotContain("Elleboog links", _app.Screen);
            Assert.DoesNotContain("Wond onderbeen links", _app.Screen);
            _app.Do("+", "wait 15 Wondverpleegkundige");
            Assert.Contains("Holter", _app.Do("type 2 Wond dagelijks verbinden", "type 3 Hiel rechts", "type 4 Infectie?", "Save", "wait 15 Holter", "ECG"));
            // The request tree's OK (its commit) confirms the chosen examinations.
            Assert.Contains("ORDER_ADDSUCCESFULLMESSAGE", _app.Do("OK", "wait 15 ORDER_ADDSUCCESFULLMESSAGE"));
            // The list, read again after placing (the finalize drops the orders from the read cache), shows the placed order with its typed place.
            Assert.Contains("Wondcontrole | Hiel rechts", _app.Do("wait 15 Hiel rechts"));
            // Its detail's WOUNDCARE_TAKEPHOTO saves a photo for it, which its WOUNDCARE_ALLPHOTOS lists (the stand-in answered only ORD3's:
            // 'Object reference not set').
            string image = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(image, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            _app.Do("camera " + image, "Wondcontrole | Hiel rechts", "wait 15 WOUNDCARE_TAKEPHOTO", "WOUNDCARE_TAKEPHOTO", "wait 15 Huidfoto", "Huidfoto", "wait 10 Take photo",
                "Take photo", "wait 10 Photos: 1", "Done", "wait 10 Save", "type 1 Blaar wreef", "Save", "wait 15 WOUNDCARE_ALLPHOTOS", "camera off");
            System.IO.File.Delete(image);
            Assert.Contains("Blaar wreef (button)", _app.Do("WOUNDCARE_ALLPHOTOS", "wait 15 Blaar wreef"));
            // Its WOUND_FINISH completes it (the stand-in answered only ORD3's) and its answer pane lists the check's assessment.
            Assert.Contains("Wondbeoordeling | " + AppFixture.Day(2026, 12, 13, 10).ToString("dd-MM-yyyy HH:mm"),
                _app.Do("back", "wait 15 WOUND_FINISH", "WOUND_FINISH", "wait 15 Wondbeoordeling"));
            _app.Do("back", "wait 15 Hiel rechts");
            // A second one placed after it has a draft of its own (without the first's note, place and question, and a function request of its
            // own, without the first's ECG) and is an order of its own, listed beside the first.
            var second = _app.Do("+", "wait 15 Wondverpleegkundige");
            Assert.Contains("Plaatsen order Wondcontrole", second);
            Assert.Contains("[2] editor: (empty)", second);
            Assert.Contains("[4] editor: (empty)", second);
            Assert.DoesNotContain("[x]", _app.Do("type 2 Zwelling dagelijks meten", "type 3 Knie rechts", "type 4 Zwelling?", "Save", "wait 15 Holter"));
            _app.Do("OK");
            Assert.Matches(@"Wondcontrole \| (Hiel|Knie) rechts\s+\[\d+\] Wondcontrole \| (Hiel|Knie) rechts", _app.Do("wait 15 Knie rechts"));
            // Bakker-de Wit's stoma orders and Zorgoverzicht's orders are none of Jansen's (ORD4, ORD1), only what was placed for her.
            Assert.DoesNotContain("Stomazorg", _app.Do("back", "wait 10 ORDERSORTYPE_STOMACARE", "ORDERSORTYPE_STOMACARE", "wait 15 No data found"));
            Assert.DoesNotContain("Consult fysiotherapie", _app.Do("back", "wait 10 Zorgoverzicht", "Zorgoverzicht", "wait 15 Knie rechts"));
        }

        [Fact]
        public void LegacyPlacingWithoutANewOrderFromTheServerSaysTheDefinitionIsNotAvailable()
        {
            _app.Run("Order/TryPlaceLegacyOrderAsync", Definition(), _patient);
            Assert.Contains("WORKFLOWORDER_ERROR_DEFINITION_NOT_AVAILABLE", _app.Do("wait 15 DEFINITION_NOT_AVAILABLE"));
        }

        [Fact]
        public void LegacyPlacingShowsTheStepsNoteAndFieldsAsksForTheNoteThenPostsIt()
        {
            _app.SelectPatient("1000002");
            _app.Run("Order/TryPlaceLegacyOrderAsync", Definition(), Patient("1000002"));
            Assert.Contains("Wondcontrole na operatie", _app.Do("wait 15 Wondcontrole na operatie"));
            Assert.Contains("Empty text not allowed", _app.Do("Save", "wait 5 Empty text"));
            // Its optional field Contactnummer, left empty, does not stop the save.
            Assert.Contains("Contactnummer", _app.Screen);
            _app.Do("type " + Regex.Match(_app.Screen, @"\[(\d+)\] editor").Groups[1].Value + " Nuchter komen", "wait 10 [3] Bakker-de Wit, M. | 1000002", "Save", "wait 15 Specialismen");

            _app.Run("Note/GetNoteView", new HiXObjectReference("ORDERCOM_NOTITIE", "NOT7"));
            Assert.Contains("Nuchter komen", _app.Do("wait 15 Nuchter komen"));

            // An order without steps (the wound form's ORD14 of Jansen) is traversed and posted without an error.
            _app.SelectPatient("1000001");
            var wound = _app.OnLoop(() => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IOrderDefinitionRepository>().GetOrderDefinitionForWoundFormAsync());
            _app.Run("Order/TryPlaceLegacyOrderAsync", wound, _patient);
            Assert.DoesNotContain("ORDER_DIALOG", _app.Do("wait 3"));
        }

        [Fact]
        public void SimpleOrderItemsThatAreEqualAreFoundInASet()
        {
            var placed = new SimpleOrderItem { SimpleOrderDefinitionId = new HiXObjectReference("ORDERCOM_SMPDEF", "SD1"), OrderId = new HiXObjectReference("ORDERCOM_ORDER", "ORD1"), Description = "Bloedafname" };
            var chosen = new SimpleOrderItem { SimpleOrderDefinitionId = new HiXObjectReference("ORDERCOM_SMPDEF", "SD1"), Description = "Bloedafname" };

            Assert.Equal(placed, chosen);
            Assert.Contains(chosen, new HashSet<SimpleOrderItem> { placed });
        }
    }
}

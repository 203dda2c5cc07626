using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.Mobile.Modules.Document.Utilities;
using ZenreNor.Mobile.Modules.Document.ViewModels;

namespace ZenreNor.Tests.Document
{
    /// <summary>The patient's documents, a document's content and its details on the stand-in's records (data.json, block "// Document").</summary>
    [Collection(AppFixture.Collection)]
    public class DocumentTests : IDisposable
    {
        private readonly AppFixture _app;

        public DocumentTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        /// <summary>Opens the action, waits for the text on screen and returns the view model.</summary>
        private T Open<T>(string text, string action, params object[] parameters)
        {
            var viewModel = _app.Open<T>(action, parameters);
            _app.Do("wait 15 " + text);
            return viewModel;
        }

        private static IDocumentObject[] Items(ViewModel overview) => ((IEnumerable)overview.DataProvider.DataSource).Cast<IDocumentObject>().ToArray();

        private IDocumentObject[] Documents(string patientId) => Items(Overview(patientId));

        private ViewModel Overview(string patientId)
        {
            _app.SelectPatient(patientId);
            return Open<ViewModel>("Ontslagbrief", "Document/DocumentsOverviewView");
        }

        /// <summary>The overview lists the patient's documents; the specialism filter (kept for the page) narrows them.</summary>
        [Fact]
        public void OverviewListsThePatientsDocumentsAndFiltersBySpecialism()
        {
            var overview = Overview("1000002");
            Assert.Equal(new[] { "Ontslagbrief", "Poliklinische brief" }, Items(overview).Select(d => ((ObjectModel)d)["__DocumentCategorie"].DisplayValue));

            _app.Do("6", "wait 5 Specialisme", "1", "wait 5 INT", "CARD", "Apply", "wait 5 Ontslagbrief", "wait 15 [ic_filter_active.png]");
            Assert.Equal(new[] { "DOC1" }, Items(overview).Select(d => d.ObjectId.ObjectIds[0]));
            Assert.DoesNotContain("Poliklinische brief", _app.Screen);
            _app.Do("back", "wait 15 Specialismen");
            Assert.Equal("DocumentsOverviewViewModel", _app.Run("Document/DocumentsOverview").GetType().Name);
        }

        /// <summary>The content shows the HTML with the viewport and default styles and the addressees per send option (short label for the originals).</summary>
        [Fact]
        public void ContentShowsTheHtmlAndTheAddresseesPerSendOption()
        {
            var document = Documents("1000002")[0];
            var content = Open<DocumentContentViewModel>("Smit, K.", "Document/DocumentContentView", document);

            Assert.Contains("<meta name=\"viewport\" content=\"width=device-width,initial-scale=1,maximum-scale=1\" charset", content.HtmlText);
            Assert.Contains("body{padding:0px 20px}", content.HtmlText);
            Assert.Equal("Huisarts de Boer", content.OriginalAddressees);
            Assert.Equal("Berg, J. van den, Smit, K.", content.CcAddressees);
            Assert.Null(content.BccAddressees);
            Assert.Contains("Geadresseerden.", _app.Screen);
            _app.Do("back", "wait 15 Poliklinische brief");
            Assert.IsType<DocumentContentViewModel>(_app.Run("Document/DocumentContent", document));
        }

        /// <summary>The second document (DOC2) opens its own letter and addressees, and its details.</summary>
        [Fact]
        public void TheSecondDocumentShowsItsOwnLetterAddresseesAndDetails()
        {
            var content = Open<DocumentContentViewModel>("Kok, L.", "Document/DocumentContentView", Documents("1000002")[1]);

            Assert.Contains("<h1>Poliklinische brief</h1>", content.HtmlText);
            Assert.Equal("Huisarts de Boer", content.OriginalAddressees);
            Assert.Contains("Concept", _app.Do("Document informatie", "wait 15 Concept"));
        }

        /// <summary>The details group the addressees under the long label for the originals, then the copies.</summary>
        [Fact]
        public void DetailGroupsTheAddressees()
        {
            var document = Documents("1000002")[0];
            var detail = Open<ViewModel>("Definitief", "Document/DocumentDetailView", document.ObjectId);
            var groups = (IEnumerable<IEnumerable<IDocumentAddresseeObject>>)detail.GetType().GetProperty("AddresseeList").GetValue(detail);

            Assert.Equal(new[] { "Alle geadresseerden.", "Kopie aan." }, groups.Select(g => (string)g.GetType().GetProperty("Name").GetValue(g)));
            Assert.Equal(new[] { "Huisarts de Boer", "Berg, J. van den, Smit, K." }, groups.Select(g => (string)g.GetType().GetMethod("GetAddresseesString").Invoke(g, null)));
            _app.Do("back", "wait 15 Poliklinische brief");
            Assert.Equal("DocumentDetailViewModel", _app.Run("Document/DocumentDetail", document.ObjectId).GetType().Name);
        }

        /// <summary>The patient page's documents entry tells how long ago the last document came, or that there is none (the empty date).</summary>
        [Fact]
        public void MostRecentDocumentDateTellsTimeAgoOrNone()
        {
            string MostRecent(string patientId)
            {
                _app.SelectPatient(patientId);
                return _app.OnLoop(async () => { var helper = new DocumentHelper(); await helper.GetMostRecentDocumentCreatedDateForPatient(); return helper.MostRecentDocumentDateTime; });
            }

            Assert.EndsWith("ago", MostRecent("1000002"));
            Assert.Equal("Geen berichten beschikbaar", MostRecent("1000001"));
            // So has Visser, opened from the Emergency room after its reason (its entry said that fetching the date failed).
            _app.Home();
            _app.Run("EmergencyRoom/ShowRegistrationsOverviewView");
            _app.Do("wait 15 Visser, T. | 1000003", "Visser, T. | 1000003", "wait 20 Emergency reason", "1", "wait 20 + (button)");
            Assert.Contains("Documenten | Geen berichten beschikbaar\n", _app.Do("5", "wait 15 Documenten |"));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Barcodes;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application;
using ZenreNor.Mobile.Core.XF.Application.Shell;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Tests.Shell
{
    /// <summary>
    /// The shell's options on the start page's More tab (About and the screens it opens, Scan barcode, Help, Personalize)
    /// and the texts of the app's log events. Each leaves the app on the start page.
    /// </summary>
    [Collection(AppFixture.Collection)]
    public class ShellTests : IDisposable
    {
        private readonly AppFixture _app;

        public ShellTests(AppFixture app) => _app = app;

        public void Dispose() => _app.Home();

        /// <summary>Opens the More tab; returns the number of the option whose title starts so (its detail varies, and "Help" is a launcher command).</summary>
        private string Option(string title) =>
            Regex.Match(_app.Do("5", "wait 15 Log off"), @"\[(\d+)\] " + title).Groups[1].Value;

        private static System.Collections.Generic.IEnumerable<Element> Descendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));

        [Fact]
        public void AboutOpensTheLogItsDetailAndDialogAndTheStorageScreens()
        {
            // An entry of its own: the app uploads its entries each minute and then drops them from the log, so an
            // entry that an upload took is written again once (the next upload is a minute later).
            string about = _app.Do("5", "wait 15 Log off", "About", "wait 10 Privacy"), log = null;
            for (int i = 0; log == null; i++)
            {
                _app.OnLoop(() => { ServiceLocator.Default.GetService<ILogService>().LogNotice("Shell test entry"); return Task.FromResult(0); });
                try
                {
                    log = _app.Do("Log", "wait 10 Shell test entry");
                }
                catch (InvalidOperationException) when (i == 0)
                {
                    _app.Do("back", "wait 10 Privacy");
                }
            }

            string row = Regex.Match(log, @"\[(\d+)\] [^\n]*Shell test entry").Groups[1].Value, detail = _app.Do(row, "wait 10 Log item");
            // The row just closed opens again on a tap.
            string again = _app.Do("X", "wait 10 Clear logs", row, "wait 10 Log item");
            string dialog = _app.Do("X", "wait 10 Clear logs", "Clear logs", "wait 10 Clear all log entries?");
            _app.Do("No", "wait 10 Clear logs", "back", "wait 10 Storage", "Storage", "wait 10 Secure storage");
            string secure = _app.Do("Secure storage", "wait 10 PinStorageKey");
            string persisted = _app.Do("back", "wait 10 Persisted data", "Persisted data", "wait 10 LastUsedEnrollment");

            Assert.Contains("Copyright", about);
            Assert.Contains("== Log item ", detail);
            Assert.Contains("Shell test entry", detail);
            Assert.Contains("Shell test entry", again);
            Assert.Contains("[1] Yes (button)", dialog);
            Assert.Contains("PinStorageKey | User", secure);
            Assert.Contains("LastUsedEnrollment", persisted);
        }

        [Fact]
        public void LogEventsOfTheAppHaveTheirTexts()
        {
            using var reader = new StreamReader(new FileStream(AppFixture.Device + ".log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            string output = reader.ReadToEnd();

            Assert.Contains("V/crca: Request completed: http", output);
            Assert.DoesNotContain("message layout is empty", output);
        }

        [Fact]
        public void ScanBarcodeOpensTheBarcodeScreen()
        {
            string screen = _app.Do(Option("Scan barcode"), "wait 10 Manual input");
            string manual = Regex.Match(screen, @"\[(\d+)\] \* Manual input").Groups[1].Value;
            string off = _app.Do(manual, $"wait 15 [{manual}] Manual input");
            bool manualOn = _app.OnLoop(() => Task.FromResult(((IBarcodeReaderExecutor)ServiceLocator.Default.GetService<IBarcodeReaderService>()).GetInputOptions()[InputOption.Manual]));
            string on = _app.Do(manual, $"wait 15 [{manual}] * Manual input");
            // The scanner's intent is typed on Android and kept for the user by the Intent button.
            string entry = Regex.Match(on, @"\[(\d+)\] entry:").Groups[1].Value;
            _app.Do($"type {entry} com.scan.ACTION", "Intent", "back", "wait 10 Manual input");
            string intent = _app.OnLoop(() => Task.FromResult(ServiceLocator.Default.GetService<IPersistencyService>().GetObjectForCurrentUser<PersistedWrapper, string>("Intent")));
            // Back on the More tab, the option chosen before opens again.
            _app.Do("back", "wait 15 Log off");
            string again = _app.Do(Option("Scan barcode"), "wait 10 Manual input");

            Assert.Contains("Bluetooth (button)", screen);
            Assert.Contains("* Camera", screen);
            Assert.Contains("* Launcher", screen);
            Assert.Contains($"[{manual}] Manual input", off);
            Assert.False(manualOn);
            Assert.Contains($"[{manual}] * Manual input", on);
            Assert.Equal("com.scan.ACTION", intent);
            Assert.Contains("Manual input", again);
        }

        [Fact]
        public void HelpShowsTheOnePageManual()
        {
            string screen = _app.Do(Option("Help"), "wait 10 [image");
            var viewer = _app.OnLoop(() => Task.FromResult(Descendants((Element)ServiceLocator.Default.GetService<INavigationService>().CurrentView).OfType<PDFViewer>().Single()));

            // The project's PDF renderer draws each page of the document as an image.
            Assert.Equal("ZenreNor.Mobile.Apps.HiX.XF/Documents/HiX_Mobile_Specialist.pdf", viewer.Path);
            Assert.Single(Regex.Matches(screen, @"\[image \d+x\d+\]"));
        }

        [Fact]
        public void APageShowsTheTitleOfTheActionThatOpenedIt()
        {
            // Personalize's view and view model give no title: the page shows its More option's, handed on by its show action.
            string screen = _app.Do("5", "wait 15 Log off", "Personalize", "wait 10 Reset");

            Assert.Contains("== < More / Personalize ==", screen);
        }

        /// <summary>A view model with the sources that a tabbed page binds.</summary>
        private sealed class TabSources
        {
            public IEnumerable<ShellActionContainer> Actions { get; set; } = new List<ShellActionContainer>();
            public IEnumerable<IViewViewModelPair> Pairs { get; set; } = new List<IViewViewModelPair>();
            public bool Lazy { get; set; }
        }

        [Fact]
        public void ATabbedPageBoundWithTheDefaultModeTakesItsSourcesFromTheViewModel()
        {
            var sources = new TabSources();
            var (actions, pairs) = (sources.Actions, sources.Pairs);
            var page = _app.OnLoop(() =>
            {
                var tabs = new LazyBottomTabbedPage();
                tabs.SetBinding(LazyBottomTabbedPage.ActionSourceProperty, nameof(TabSources.Actions));
                tabs.SetBinding(LazyBottomTabbedPage.ViewViewModelPairSourceProperty, nameof(TabSources.Pairs));
                tabs.SetBinding(LazyBottomTabbedPage.LazyLoadingEnabledProperty, nameof(TabSources.Lazy));
                tabs.BindingContext = sources;
                return Task.FromResult(tabs);
            });

            Assert.Same(actions, page.ActionSource);
            Assert.Same(pairs, page.ViewViewModelPairSource);
            Assert.False(page.LazyLoadingEnabled);
            Assert.Same(actions, sources.Actions);
            Assert.Same(pairs, sources.Pairs);
            Assert.False(sources.Lazy);
        }

        [Fact]
        public void PersonalizeSavesAStartPageSlotAndGoesBack()
        {
            _app.Do("5", "wait 15 Log off", "Personalize", "wait 10 Reset", "type 9 Surgeries", "Save", "wait 15 Clinic");
            string slot = _app.Do("4", "wait 15 Next day");
            // The profile that the app reads at its next sign-in is the one it saved.
            var kept = _app.OnLoop(async () => (await ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IPersonalizationRepository>().DownloadMyPersonalizationProfileServiceCaller().ExecuteAsync()).Result);
            _app.Do("5", "wait 15 Log off", "Personalize", "wait 10 Reset", "Reset", "Save", "wait 15 Clinic");
            string restored = _app.Do("4", "wait 15 Wat is er nieuw");
            string back = _app.Do("5", "wait 15 Log off", "Personalize", "wait 10 Reset", "back", "wait 10 Log off");

            Assert.Contains("== Surgeries ==", slot);
            Assert.Contains("OR", string.Join(",", kept.PersonalizationPreferences.SelectMany(p => p.Value)));
            Assert.Contains("tabs: [1] Clinic | [2] Agenda | [3] Patients | [4] Surgeries* | [5] More", slot);
            Assert.Contains("== Wat is er nieuw ==", restored);
            Assert.Contains("== More ==", back);
            Assert.DoesNotContain("An error occurred", back);
        }
    }
}

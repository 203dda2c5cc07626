using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xunit;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Multimedia
{
    /// <summary>The multimedia jobs on patient 1000001's documents of the stand-in (a photo, a PDF letter).</summary>
    [Collection(AppFixture.Collection)]
    public sealed class MultimediaTests : IDisposable
    {
        private readonly AppFixture _app;

        public MultimediaTests(AppFixture app)
        {
            _app = app;
            _app.SelectPatient("1000001");
        }

        public void Dispose()
        {
            _app.Home();
            _app.Do("1");
        }

        /// <summary>A picture that no record of the stand-in holds (a 3x2 PNG): what the device's camera or file picker gives.</summary>
        private static readonly byte[] Picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR4nGP4z8AAQQxwFgBB0gX7h/C5SAAAAABJRU5ErkJggg==");

        private static IPatientInfo Patient => ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

        /// <summary>The view model of the page on screen.</summary>
        private object Shown() => _app.OnLoop(() => Task.FromResult(((BindableObject)ServiceLocator.Default.GetService<INavigationService>().CurrentView)?.BindingContext));

        private string Documents()
        {
            _app.Run("Multimedia/GetDocuments", Patient, null);
            return _app.Do("wait 15 Verwijsbrief (button)");
        }

        [Fact]
        public void PatientMoreListsTheDocumentsPerAgeGroup()
        {
            // The entry counts the patient's document groups; the photos that other tests save add groups of their own.
            string entry = System.Text.RegularExpressions.Regex.Match(_app.Do("5", "wait 15 Multimedia | "), @"\[(\d+)\] Multimedia \| \d+").Groups[1].Value;
            string screen = _app.Do(entry, "wait 15 Verwijsbrief (button)");

            Assert.Contains("Deze maand\n      [7] Wondfoto (button)\n      [8] Verwijsbrief (button)\n      [9] Rust-ECG (button)\n      [10] CT thorax (button)\n      [11] Labformulier (button)\n      [12] Wondserie (button)", screen);
            // Another patient's documents hold none of 1000001's.
            _app.Home();
            _app.SelectPatient("1000002");
            entry = System.Text.RegularExpressions.Regex.Match(_app.Do("5", "wait 15 Multimedia | "), @"\[(\d+)\] Multimedia \| \d+").Groups[1].Value;
            Assert.DoesNotContain("Verwijsbrief", _app.Do(entry, "wait 15 == < Multimedia"));
        }

        [Fact]
        public void PhotoOpensWithItsFullImage()
        {
            Documents();
            _app.Do("Wondfoto", "wait 15 [image]");

            var document = Assert.IsType<DocumentViewModel>(Shown());
            Assert.NotNull(document.Image);
        }

        [Fact]
        public void PdfOpensItsPrintedPage()
        {
            Documents();
            _app.Do("Verwijsbrief", "wait 10 [image]");

            var pdf = Assert.IsType<DocumentPdfViewModel>(Shown());
            Assert.IsType<SingleDocumentRegionViewModel>(pdf.DocumentRegion?.ViewModel);
        }
    
        [Fact]
        public void PdfOfSeveralPagesOpensThemAll()
        {
            Documents();
            _app.Do("Labformulier", "wait 10 1/2");

            var pdf = Assert.IsType<DocumentPdfViewModel>(Shown());
            Assert.IsType<MultipleDocumentsRegionViewModel>(pdf.DocumentRegion?.ViewModel);
        }

        [Fact]
        public void PhotoOfASeriesOpensTheSeriesRegion()
        {
            Documents();
            _app.Do("Wondserie", "wait 10 1/2");

            var document = Assert.IsType<DocumentViewModel>(Shown());
            Assert.Equal("1/2", Assert.IsType<DicomSeriesRegionViewModel>(document.SeriesRegion?.ViewModel).NavigationCount);
        }

        [Fact]
        public void EcgOpensAMeasurementsRegionPerPrintedPage()
        {
            Documents();
            _app.Do("Rust-ECG", "wait 10 [image]");

            var ecg = Assert.IsType<EcgViewModel>(Shown());
            Assert.IsType<EcgWithMeasurementsViewModel>(Assert.Single(ecg.EcgRegions).ViewModel);
        }

        [Fact]
        public void DicomStudyOpensItsMetaDataSeriesAndKeyImages()
        {
            Documents();
            _app.Do("CT thorax", "wait 10 Serie 2 (button)");

            var dicom = Assert.IsType<DocumentDicomViewModel>(Shown());
            Assert.IsType<MetaDataDocumentViewModel>(dicom.MetaDataRegion?.ViewModel);
            Assert.Equal(new[] { "Serie 1", "Serie 2" }, dicom.Series.Select(serie => ((MultimediaObject)serie).DocumentId));
            Assert.Equal("Key image", ((MultimediaObject)Assert.Single(dicom.PreferredImages)).DocumentId);
        }

        [Fact]
        public void DicomSeriesOpensItsImagesAndAKeyImageItsZoomableImage()
        {
            Documents();
            _app.Do("CT thorax", "wait 15 Serie 1", "Serie 1", "wait 10 (StackLayout)");
            var images = Assert.IsType<DicomImagesViewModel>(Shown());
            _app.Do("back", "wait 15 Key image", "Key image", "wait 10 [image]");
            var keyImage = Assert.IsType<SingleDicomImageViewModel>(Shown());

            Assert.IsType<MetaDataDocumentViewModel>(images.MetaDataRegion?.ViewModel);
            var collection = Assert.IsType<DicomImageCollectionRegionViewModel>(images.ImageCollectionRegion?.ViewModel);
            Assert.Equal(2, ((System.Collections.IEnumerable)collection.DataProvider.DataSource).Cast<object>().Count());
            Assert.IsType<MetaDataDocumentViewModel>(keyImage.MetaDataRegion?.ViewModel);
            Assert.IsType<SingleImageZoomScrollViewModel>(keyImage.ImageRegion?.ViewModel);
        }

        [Fact]
        public void SingleDicomRegionShowsTheStudyAsJpeg()
        {
            Documents();
            _app.Do("CT thorax", "wait 10 Serie 2 (button)");
            var study = ((DocumentDicomViewModel)Shown()).CurrentObject;
            var region = _app.Run("Multimedia/GetSingleDicomRegionView", study, Patient);
            _app.Do("wait 15 [image]");

            Assert.NotNull(region.GetType().GetProperty("Image").GetValue(region));
        }

        [Fact]
        public void SignatureDrawnOnTheFormsSurfaceIsSavedAsAnAnnotation()
        {
            // The patient form "Handtekening" (a composite form screen) shows the signature surface.
            _app.Do("wait 15 Consult", "5", "wait 15 Handtekening", "Handtekening", "wait 15 (SignatureSurface)", "(SignatureSurface)", "Save");
            string first = Annotation();
            // A second signature is an annotation of its own.
            _app.Do("back", "wait 15 Handtekening", "Handtekening", "wait 15 (SignatureSurface)", "(SignatureSurface)", "Save");

            Assert.StartsWith("ANN-", first);
            Assert.NotEqual(first, Annotation());
        }

        /// <summary>The annotation that the signature on screen was saved as.</summary>
        private string Annotation()
        {
            var signature = _app.OnLoop(() => Task.FromResult(((Element)ServiceLocator.Default.GetService<INavigationService>().CurrentView)
                .Descendants().Select(element => element.BindingContext).OfType<SignatureViewModel>().First()));
            return ((ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference)signature.Result)?.ObjectIds[0];
        }

        [Fact]
        public void MetaDataShowActionOpensTheStudysData()
        {
            Documents();
            _app.Do("CT thorax", "wait 10 Serie 2 (button)");
            var study = ((DocumentDicomViewModel)Shown()).CurrentObject;
            _app.Run("Multimedia/GetMetaDataDocument", study, Patient, System.Drawing.Color.White);

            Assert.Same(study, Assert.IsType<MetaDataDocumentViewModel>(Shown()).CurrentObject);
        }

        [Fact]
        public void ZoomScrollShowActionOpensTheImage()
        {
            var image = new ZenreNor.PlatformServices.Shared.Protocol.HiXImageValue(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            _app.Run("Multimedia/GetSingleImageZoomScroll", image, System.Drawing.Color.Black);
            _app.Do("wait 10 [image]");

            Assert.Same(image, Assert.IsType<SingleImageZoomScrollViewModel>(Shown()).ImageValue);
        }

        /// <summary>A group whose server object names its document reads that document's reference.</summary>
        [Fact]
        public void AGroupReadsTheDocumentItsServerObjectNames()
        {
            var creator = new ExchangeObjectCreator();
            var document = creator.CreateObjectKey(new HiXObjectReference("MULTIMED_MULTMDOC", "MD1"));
            var group = creator.CreateObjectKey(new HiXObjectReference("MULTIMED_GROUPEDCOLL", "G1"));
            creator.SetFieldValue(group, "field:MultimediaDocument", true, ExchangeFieldValueType.Object, document);

            Assert.Equal(new HiXObjectReference("MULTIMED_MULTMDOC", "MD1"), new GroupedCollectionObject(creator.CreateRootObject(group)).MultimediaDocument);
        }

        [Fact]
        public void MoreAddsTheGroupsRemainingDocuments()
        {
            _app.Do(Regex.Match(Documents(), @"\[(\d+)\] More \(button\)").Groups[1].Value, "wait 10 Oudere foto");

            var more = Assert.IsType<ShowMoreDocumentsViewModel>(Shown());
            Assert.Equal(new[] { "Wondfoto", "Verwijsbrief", "Rust-ECG", "CT thorax", "Labformulier", "Wondserie", "Oudere foto" }, more.Documents.Select(document => ((MultimediaObject)document).DocumentId));
        }

        [Fact]
        public void AnEcgChosenAmongTheRemainingDocumentsOpensInTheEcgViewer()
        {
            _app.Do(Regex.Match(Documents(), @"\[(\d+)\] More \(button\)").Groups[1].Value, "wait 10 Oudere foto", "Rust-ECG", "wait 10 [image]");

            Assert.IsType<EcgViewModel>(Shown());
        }
    
        [Fact]
        public void WoundPhotoWithoutCameraImportsAPickedImageForTheChosenAction()
        {
            string image = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(image, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            _app.Run("Multimedia/TakeWoundPhotoAsync", Patient, null);
            string actions = _app.Do("wait 15 Huidfoto");
            // "6" is the Pick image button (the launcher reads "pick ..." as its own command).
            string picked = _app.Do("Wondfoto", "wait 10 Pick image", "6", "pick " + image, "wait 10 Images: 1");
            _app.Do("Save", "wait 10 Photos: 1", "wait 10 Category: Wonden");
            var capture = Assert.IsType<CaptureImageViewModel>(Shown());
            string saved = _app.Do("Save", "wait 10 tabs: [1]");

            Assert.Matches(@"\[1\] Wondfoto\n +\[2\] Huidfoto", actions);
            Assert.Contains("Wondfoto\n    Images: 1", picked);
            Assert.Equal("CAT-WND", capture.Category.ObjectId.ObjectIds[0]);
            Assert.DoesNotContain("Photos: 1", saved);
            System.IO.File.Delete(image);
        }
    
        [Fact]
        public void APhotoOpensFullScreenAndDeleteThereRemovesIt()
        {
            string image = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(image, Picture);
            _app.Run("Multimedia/TakeWoundPhotoAsync", Patient, null);
            _app.Do("wait 15 Huidfoto", "Wondfoto", "wait 10 Pick image", "6", "pick " + image, "wait 10 Images: 1", "Save", "wait 10 Photos: 1");
            _app.Do("Photo", "wait 10 Delete");
            // The uploaded draft, read again from the stand-in, holds the picked image.
            Assert.Equal(Picture, Assert.IsType<FullScreenImageViewModel>(Shown()).ImageData);

            Assert.Contains("Photos: 0", _app.Do("Delete", "wait 10 Photos: 0"));
            System.IO.File.Delete(image);
        }

        /// <summary>The documents as a refresh (past the read cache) reads them from the stand-in.</summary>
        private string DocumentsRead()
        {
            var documents = (ISupportsRefresh)_app.Run("Multimedia/GetDocumentsView", Patient, null);
            _app.Do("wait 15 Verwijsbrief (button)");
            _app.OnLoop(async () => { await documents.RefreshAsync(); return 0; });
            return _app.Do("wait 15 Verwijsbrief (button)");
        }

        /// <summary>Runs the work with the device's camera seeing a picture (the launcher's camera command), then takes the camera away.</summary>
        private void WithCamera(Action work)
        {
            string image = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(image, Picture);
            _app.Do("camera " + image);
            try
            {
                work();
            }
            finally
            {
                _app.Do("camera off");
                System.IO.File.Delete(image);
            }
        }

        [Fact]
        public void WoundPhotoWithACameraTakesAPhotoAndSavesTheDocument() => WithCamera(() =>
        {
            // Each photo action's configuration gets its drafts: two of "Huidfoto" are saved (beside the Dermatologie photos other tests save for 1000001).
            const string Dermatologie = @"\] Dermatologie\n((?: +\[\d+\] .+ \(button\)\n)+)";
            Func<string, (int Groups, int Documents)> count = screen => (Regex.Matches(screen, Dermatologie).Count,
                Regex.Matches(screen, Dermatologie).Sum(group => Regex.Matches(group.Groups[1].Value, @"\(button\)\n").Count));
            var before = count(DocumentsRead());
            _app.Do("back", "wait 10 tabs: [1]");
            _app.Run("Multimedia/TakeWoundPhotoAsync", Patient, null);
            _app.Do("wait 15 Huidfoto", "Huidfoto", "wait 10 Take photo", "Take photo", "wait 10 Photos: 1", "Take photo", "wait 10 Photos: 2", "Done", "wait 10 Save");
            string skin = _app.Do("Save", "wait 10 photo(s) saved.");
            _app.Do("wait 10 tabs: [1]");
            // Another save in that category, with the app's default name of the same minute, is a document of its own.
            _app.Run("Multimedia/TakeWoundPhotoAsync", Patient, null);
            _app.Do("wait 15 Huidfoto", "Huidfoto", "wait 10 Take photo", "Take photo", "wait 10 Photos: 1", "Done", "wait 10 Save", "Save", "wait 10 tabs: [1]");
            _app.Run("Multimedia/TakeWoundPhotoAsync", Patient, null);
            _app.Do("wait 15 Huidfoto", "Wondfoto", "wait 10 Take photo");
            string taken = _app.Do("Take photo", "wait 10 Photos: 1");
            _app.Do("Done", "wait 10 Save", "type 1 Wond links", "Save", "wait 10 tabs: [1]");

            Assert.Contains("[camera preview: sees camera.jpg]", taken);
            Assert.Contains("] 2 photo(s) saved.", skin);
            // The list read before the saves is read again without a refresh: the saves dropped it from the read cache.
            _app.Run("Multimedia/GetDocumentsView", Patient, null);
            string documents = _app.Do("wait 15 Verwijsbrief (button)");
            // Each save is a document of its own, listed in its category's group: the second save of Dermatologie joins the first's group.
            Assert.Equal(before.Documents + 2, count(documents).Documents);
            Assert.InRange(count(documents).Groups, before.Groups, before.Groups + 1);
            Assert.Matches(@"Wonden\n(?: +\[\d+\] .+ \(button\)\n)* +\[\d+\] Wond links \(button\)", documents);
            // A group without more documents offers no More.
            Assert.DoesNotMatch(@"Wond links \(button\)\n +\[\d+\] More", documents);
            // The saved document holds the photo taken (its draft's image, the picture's 3x2 pixels).
            _app.Do(Regex.Match(documents, @"\[(\d+)\] Wond links \(button\)").Groups[1].Value, "wait 15 [image]");
            var photo = Assert.IsType<DocumentViewModel>(Shown()).Image?.Data ?? new byte[0];
            var bitmap = Android.Graphics.BitmapFactory.DecodeByteArray(photo, 0, photo.Length, null);
            Assert.Equal((3, 2), (bitmap?.Width, bitmap?.Height));
        });

        [Fact]
        public void APhotoWhoseDocumentTheServerFailsToMakeIsReportedNotSaved() => WithCamera(() =>
        {
            _app.Run("Multimedia/TakeWoundPhotoAsync", Patient, null);
            _app.Do("wait 15 Huidfoto", "Wondfoto", "wait 10 Take photo", "Take photo", "wait 10 Photos: 1", "Done", "wait 10 Save");
            // The draft is uploaded; the server is down when Save makes the document of it (the photo was reported saved).
            _app.Server(false);
            string saved;
            try
            {
                saved = _app.Do("Save", "wait 10 photo(s) saved.");
            }
            finally
            {
                _app.Server(true);
            }
            _app.Do("wait 10 tabs: [1]");

            Assert.Contains("1 photo(s) could not be saved.", saved);
            Assert.Contains("0 photo(s) saved.", saved);
        });

        [Fact]
        public void AWoundOrdersPhotoIsSavedForTheOrderAndWithoutTheCameraTheButtonImportsAnImage() => WithCamera(() =>
        {
            // A photo of the patient's own (the patient page's "+", Photo), not of the order.
            _app.Do("wait 15 Consult", "+", "wait 10 Photo", "Photo", "wait 15 Huidfoto", "Wondfoto", "wait 10 Take photo", "Take photo", "wait 10 Photos: 1", "Done", "wait 10 Save",
                "type 1 Voet links", "Save", "wait 10 photo(s) saved.", "wait 10 tabs: [1]");
            _app.Do("wait 15 Consult", "5", "wait 10 ORDERSORTYPE_WOUNDCARE", "ORDERSORTYPE_WOUNDCARE", "wait 15 Wondcontrole | Wond onderbeen links",
                "Wondcontrole | Wond onderbeen links", "wait 15 WOUNDCARE_TAKEPHOTO");
            // The order's take-photo global action gives a step whose scan document activity takes the photos with the order as accession.
            _app.Do("WOUNDCARE_TAKEPHOTO", "wait 15 Huidfoto", "Wondfoto", "wait 10 Take photo", "Take photo", "wait 10 Photos: 1", "Done", "wait 10 Save");
            string capture = _app.Do("type 1 Wond onderbeen");
            // Saving gives the step its multimedia result and the order traverses (without that result the stand-in's traversal fails).
            string saved = _app.Do("Save", "wait 15 WOUNDCARE_ALLPHOTOS");
            // A second photo of the order, of the other photo action, is a document of its own beside the first.
            _app.Do("WOUNDCARE_TAKEPHOTO", "wait 15 Huidfoto", "Huidfoto", "wait 10 Take photo", "Take photo", "wait 10 Photos: 1", "Done", "wait 10 Save",
                "type 1 Huid enkel", "Save", "wait 15 WOUNDCARE_ALLPHOTOS");
            // The camera goes away: the same button leads to the image import.
            _app.Do("camera off", "WOUNDCARE_TAKEPHOTO", "wait 15 Huidfoto", "Wondfoto", "wait 10 Pick image");
            string image = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(image, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            // "6" is the Pick image button (the launcher reads "pick ..." as its own command).
            string import = _app.Do("6", "pick " + image, "wait 10 Images: 1");
            _app.Do("back", "wait 10 WOUNDCARE_ALLPHOTOS");
            System.IO.File.Delete(image);
            // The order's photos list holds the photos saved for the order only.
            string orderPhotos = _app.Do("WOUNDCARE_ALLPHOTOS", "wait 15 Huid enkel");

            Assert.Contains("picker Category: Wonden", capture);
            Assert.DoesNotContain("ERROR", saved, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Wondfoto\n    Images: 1", import);
            string documents = DocumentsRead();
            // Each in a group of the category chosen for it (Wondfoto: Wonden, Huidfoto: Dermatologie).
            Assert.Matches(@"Wonden\n +\[\d+\] Wond onderbeen \(button\)", documents);
            Assert.Matches(@"Dermatologie\n +\[\d+\] Huid enkel \(button\)", documents);
            Assert.Matches(@"Wonden\n(?: +\[\d+\] .+ \(button\)\n)* +\[\d+\] Voet links \(button\)", documents);
            Assert.Contains("Wond onderbeen (button)", orderPhotos);
            Assert.DoesNotContain("Voet links", orderPhotos);
        });

        [Fact]
        public void PassportPhotoOfThePatientInfoTakesAPhotoAndSavesIt() => WithCamera(() =>
        {
            const string Pasfoto = @"\] Pasfoto\n((?: +\[\d+\] .+ \(button\)\n)+)";
            // The patient's multimedia, read before the saves.
            DocumentsRead();
            _app.Do("back", "wait 10 tabs: [1]");
            _app.Do("Jansen, P. | 1000001", "wait 15 Passport photo", "Passport photo", "wait 10 Take photo", "Take photo", "wait 10 Save", "Save", "wait 10 Algemene gegevens");
            // A second passport photo is a document of its own beside the first.
            _app.Do("Passport photo", "wait 10 Take photo", "Take photo", "wait 10 Save", "Save", "wait 10 Algemene gegevens");

            // The list read before the saves is read again without a refresh: the saves dropped it from the read cache.
            _app.Run("Multimedia/GetDocumentsView", Patient, null);
            var passports = Regex.Matches(_app.Do("wait 15 Verwijsbrief (button)"), Pasfoto);
            // Both in the patient's one group of Pasfoto.
            Assert.Single(passports);
            var photos = Regex.Matches(passports[0].Groups[1].Value, @"\[(\d+)\] .+ \(button\)");
            Assert.Equal(2, photos.Count);
            // The saved passport photo's document holds the photo taken (the app posts it as a JPEG of the picture's 3x2 pixels).
            _app.Do(photos[1].Groups[1].Value, "wait 15 [image]");
            var photo = Assert.IsType<DocumentViewModel>(Shown()).Image?.Data ?? new byte[0];
            var bitmap = Android.Graphics.BitmapFactory.DecodeByteArray(photo, 0, photo.Length, null);
            Assert.Equal((3, 2), (bitmap?.Width, bitmap?.Height));
        });
    }
}

using System;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using ZenreNor.Mobile.Core.XF.Platform.Droid.Controls;
using Java.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android.AppCompat;
using PDFViewerControl = ZenreNor.Mobile.Core.XF.Presentation.Controls.PDFViewer;
using FileFrom = ZenreNor.Mobile.Core.XF.Presentation.Controls.FileFrom;
using File = Java.IO.File;

[assembly: ExportRenderer(typeof(PDFViewerControl), typeof(ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers.PDFViewerRenderer))]

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Renderers
{
    /// <summary>
    /// Stelt de renderer met bijhorende logica in voor de <see cref="PDFViewerControl"/> op het Android platform.
    /// </summary>
    internal class PDFViewerRenderer : ViewRenderer<PDFViewerControl, GestureRecognizerView>
    {
        #region Properties

        /// <summary>
        /// Fixed temporary file name; every viewer instance writes to and deletes the same file.
        /// </summary>
        private const string HiXPDF = "HiX.pdf";

        #endregion

        #region Konstruktor

        /// <summary>
        /// Standaard constructor van deze klasse.
        /// </summary>
        /// <param name="context">De context in <see cref="Android.Content.Context"/> van waaruit deze klasse wordt aangesproken.</param>
        public PDFViewerRenderer(Context context) : base(context) { }

        #endregion

        #region Methods        

        protected override GestureRecognizerView CreateNativeControl()
        {
            return new GestureRecognizerView(Context);
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<PDFViewerControl> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                SetNativeControl(CreateNativeControl());
            }

            if (e.NewElement != null)
            {
                // PdfRenderer needs API level 21; lower versions get an error dialog and no
                // content.
                if ((int)Build.VERSION.SdkInt >= 21)
                {
                    PreparePDF();
                }
                else
                {
                    // Show an error
                    var builder = new Android.App.AlertDialog.Builder(Context);
                    builder.SetTitle("ERROR");
                    builder.SetMessage("API level 21 or higher required for PDFViewer.");
                    builder.SetPositiveButton("OK", (sender, args) => { });
                    builder.Create().Show();
                }
            }
        }

        /// <summary>
        /// Methode om de PDF verder te preparen voor gebruik om te laden, bekijken.
        /// </summary>
        private void PreparePDF()
        {
            string path = Element.Path;
            switch (Element.PDFFileFrom)
            {
                case FileFrom.EmbeddedResource:
                    // The first path segment is the assembly name; slashes become dots for the
                    // resource name, e.g. "App/Docs/a.pdf" loads assembly "App" and resource
                    // "App.Docs.a.pdf".
                    using (var outFileStream = Assembly.Load(path.Split(char.Parse("/"))[0]).GetManifestResourceStream(path.Replace("/", ".")))
                    using (var inFileStream = Context.OpenFileOutput(HiXPDF, FileCreationMode.Private))
                    {
                        outFileStream.CopyTo(inFileStream);
                    }

                    // PdfRenderer needs a seekable file descriptor, so the stream is first copied
                    // to a private file.
                    Load(new Android.Graphics.Pdf.PdfRenderer(ParcelFileDescriptor.Open(Context.GetFileStreamPath(HiXPDF), ParcelFileMode.ReadOnly)));

                    // Het tijdelijke bestand is na het laden niet meer nodig.
                    Context.DeleteFile(HiXPDF);
                    break;

                case FileFrom.Local:
                    using (var outFileStream = Context.Assets.Open(path))
                    using (var inFileStream = Context.OpenFileOutput(HiXPDF, FileCreationMode.Private))
                    {
                        outFileStream.CopyTo(inFileStream);
                    }

                    Load(new Android.Graphics.Pdf.PdfRenderer(ParcelFileDescriptor.Open(Context.GetFileStreamPath(HiXPDF), ParcelFileMode.ReadOnly)));

                    // Het tijdelijke bestand is na het laden niet meer nodig.
                    Context.DeleteFile(HiXPDF);
                    break;

                case FileFrom.Http:
                    throw new NotImplementedException("Server pdf file behandeling moet geimplementeerd worden.");

                case FileFrom.FileSystem:
                    // Opened in place; no temporary copy is made or deleted.
                    Load(new Android.Graphics.Pdf.PdfRenderer(ParcelFileDescriptor.Open(new File(path), ParcelFileMode.ReadOnly)));
                    break;
            }
        }
    
        /// <summary>
        /// Laad de PDF bestand in een <see cref="Android.Views.View"/> 
        /// </summary>
        /// <param name="pdfRen">Een instantie van de <see cref="Android.Graphics.Pdf.PdfRenderer"/> om pdf te openen</param>
        private void Load(Android.Graphics.Pdf.PdfRenderer pdfRen)
        {
            var linearLayout = new Android.Widget.LinearLayout(Context);
            linearLayout.Orientation = Android.Widget.Orientation.Vertical;
            // Pages are scaled by the exact display density, including fractional values.
            float density = Resources.DisplayMetrics.Density;
            for (int i = 0; i < pdfRen.PageCount; i++)
            {
                // Open het gewenste rendering
                var page = pdfRen.OpenPage(i);

                // Creëer een bitmap van onze pagina
                var bm = Android.Graphics.Bitmap.CreateBitmap((int)(page.Width * density), (int)(page.Height * density), Android.Graphics.Bitmap.Config.Argb8888);

                // En render de pagina met de bitmap
                page.Render(bm, null, null, Android.Graphics.Pdf.PdfRenderMode.ForDisplay);

                var imageView = new ProportionalImageView(Context);
                imageView.LayoutParameters = new Android.Widget.LinearLayout.LayoutParams(Android.Widget.LinearLayout.LayoutParams.MatchParent, Android.Widget.LinearLayout.LayoutParams.WrapContent);
                //set the width and height for image view
                imageView.SetAdjustViewBounds(true);
                imageView.SetImageBitmap(bm);
                linearLayout.AddView(imageView);

                // Only one page may be open at a time, so each page is closed before the next is
                // opened.
                page.Close();
            }
            pdfRen.Close();
            Control.SetView(linearLayout);
        }

        #endregion
    }
}

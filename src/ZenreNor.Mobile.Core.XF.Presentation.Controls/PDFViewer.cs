/*
 * A layout-filling ContentView that stores two bindable settings for a PDF: the Path to it and the
 * FileFrom kind of its source. It holds values only and does no loading or drawing itself.
 */
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    public class PDFViewer : ContentView
    {
        public PDFViewer()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
        }

        public static readonly BindableProperty PathProperty = BindableProperty.Create("Path", typeof(string),
            typeof(PDFViewer));

        public string Path
        {
            get => (string) GetValue(PathProperty);
            set => SetValue(PathProperty, value);
        }

        /// <summary>
        /// The default is FileFrom.Local, so a viewer given only a Path reports its source kind as
        /// Local.
        /// </summary>
        public static readonly BindableProperty PDFFileFromProperty = BindableProperty.Create("PDFFileFrom", typeof(FileFrom),
            typeof(PDFViewer), defaultValue: FileFrom.Local);
        public FileFrom PDFFileFrom
        {
            get => (FileFrom)GetValue(PDFFileFromProperty);
            set => SetValue(PDFFileFromProperty, value);
        }


    }
}

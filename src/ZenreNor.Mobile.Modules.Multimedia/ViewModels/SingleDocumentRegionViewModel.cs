/*
 * Wraps a single multimedia file with its patient and an optional parent document, and picks the
 * background colour from that document's type.
 */
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using System.Drawing;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    internal class SingleDocumentRegionViewModel : ObjectViewModel<IMultimediaBestand>
    {
        public IPatientInfo Patient { get; set; }
        public IMultimediaDocument MultimediaDocument { get; set; }

        public SingleDocumentRegionViewModel(IMultimediaBestand document, IPatientInfo patient,IMultimediaDocument mmDocument)
        {
            CurrentObject = document;
            Patient = patient;
            if (mmDocument != null)
            {
                MultimediaDocument = mmDocument;
            }
        }

        /// <summary>
        /// Black only for a DICOM document that is not an ECG. An ECG, a non-DICOM document or a
        /// missing document gives white.
        /// </summary>
        public Color BackgroundColor => (MultimediaDocument != null && !MultimediaDocument.IsEcg && MultimediaDocument.IsDicom) ? Color.Black : Color.White;

    }
}

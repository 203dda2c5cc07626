/*
 * Wraps a multimedia document as the current object, with the patient and a background color, all
 * set once in the constructor so a metadata view can bind to them.
 */
using System.Drawing;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Shows the metadata (name, category, body part, laterality, modality) of a document.
    /// </summary>
    internal class MetaDataDocumentViewModel : ObjectViewModel<IMultimediaDocument>
    {
        public IPatientInfo Patient { get; }

        /// <summary>
        /// It has no setter, so a different color needs a new view model.
        /// </summary>
        public Color BackgroundColor { get; }

        public MetaDataDocumentViewModel(IMultimediaDocument document, IPatientInfo patient, Color backgroundColor)
        {
            CurrentObject = document;
            Patient = patient;
            BackgroundColor = backgroundColor;
        }
    }
}

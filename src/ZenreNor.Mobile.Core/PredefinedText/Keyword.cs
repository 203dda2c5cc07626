using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;

namespace ZenreNor.Mobile.Core.PredefinedText
{
    /// <summary>
    /// Class Keyword that implements <see cref="IKeyword" />
    /// </summary>
    public class Keyword : IKeyword
    {
        /// <summary>
        /// Gets the image field of the current axis object (for example a episode)
        /// </summary>
        /// <value>The image field.</value>
        public IImageObjectModelField IconField => ((ObjectModel)CurrentObject)[IconFieldName] as IImageObjectModelField;

        /// <inheritdoc />
        /// <summary>
        /// Gets or sets the name of the icon field.
        /// </summary>
        /// <value>The name of the icon field.</value>
        public string IconFieldName { get; set; }

        /// <summary>
        /// Gets or sets the object model used to execute the field write command.
        /// </summary>
        /// <value>The current object used to write the sentence</value>
        public IObjectModel CurrentObject { get; set; }

        /// <inheritdoc />
        public string ShortCode { get; set; }

        /// <inheritdoc />
        public string Sentence { get; }

        /// <inheritdoc />
        public float Priority { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Keyword"/> class.
        /// </summary>
        /// <param name="currentObject">The current object.</param>
        /// <param name="sentence">The sentence.</param>
        public Keyword(IObjectModel currentObject, string sentence)
        {
            // CurrentObject must be an ObjectModel for IconField to work, since that getter casts
            // it directly.
            CurrentObject = currentObject;
            // Sentence can only be set here, so it stays fixed for the keyword's lifetime.
            Sentence = sentence;
        }
    }
}

namespace ZenreNor.Mobile.Core.Messages
{
    /// <summary>Bericht dat wordt uitgestuurd wanneer de gebruiker op de terug-knop van het toestel drukt.</summary>
    public sealed class BackButtonPressedMessage : IMessage
    {
        /// <summary>
        /// Construeert een nieuw exemplaar van het <see cref="BackButtonPressedMessage" /> type.
        /// </summary>
        /// <param name="isCurrentPageRoot">Of de huidige pagina de hoofdpagina is.</param>
        public BackButtonPressedMessage(bool isCurrentPageRoot)
        {
            IsCurrentPageRoot = isCurrentPageRoot;
        }

        /// <summary>Of de huidige pagina de hoofdpagina is.</summary>
        public bool IsCurrentPageRoot { get; }
    }
}

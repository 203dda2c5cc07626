/*
 * Declares an empty event-argument type with only a parameterless constructor.
 */
namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    class PointerRoutedEventArgs
    {
        public PointerRoutedEventArgs()
        {
        }
    }
}

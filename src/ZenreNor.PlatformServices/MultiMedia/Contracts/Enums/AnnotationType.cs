/*
 * Classifies an annotation as a whole; NotSet is zero, the default value.
 */
namespace ZenreNor.PlatformServices.MultiMedia.Contracts.Enums
{
    public enum AnnotationType
    {
        NotSet,
        Drawing,
        Signature,
        Handwriting,
    }
}

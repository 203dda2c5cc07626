/*
 * Lists the kinds of shape or mark that a single annotation detail can describe.
 */
namespace ZenreNor.PlatformServices.MultiMedia.Contracts.Enums
{
    public enum AnnotationDetailType
    {
        Line,
        Circle,
        Rectangle,
        Freehand,
        Arrow,
        Text,
        Point,
        Signature,
        Drawing,
    }
}

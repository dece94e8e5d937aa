/*
 * Tells a delimiter Segment apart from a text run between delimiters.
 */
namespace EmbeddedResources
{
    internal enum SegmentKind
    {
        Delimiter,
        Text,
    }
}

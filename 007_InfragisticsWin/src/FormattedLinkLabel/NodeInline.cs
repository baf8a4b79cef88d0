namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
    /// This class is used to tag (mark) classes as being "Inline".
    /// It is used internally and so no use of this class is
    /// needed in external use.
    /// </summary>
    internal abstract class NodeInline : NodeBase
    {
    }
}

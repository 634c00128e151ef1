namespace Brivitro.Model.Data.OtherObjects
{
    /// <summary>
    /// A link to a navigation node as shown in a hyperlink editor: the node to open and the text
    /// shown for it.
    /// </summary>
    public class NodeForHyperLinkEdit
    {
        public NodeData NodeData { get; }
        public string DisplayText { get; }

        public NodeForHyperLinkEdit(NodeData nodeData, string displayText)
        {
            NodeData = nodeData;
            DisplayText = displayText;
        }

        public NodeForHyperLinkEdit(NodeData nodeData, string displayText, string parentDisplayText) : this(nodeData, displayText)
        {
            ParentDisplayText = parentDisplayText;
        }

        /// <summary>Text of the node's parent (e.g. the domain of an area); null when it has none.</summary>
        public string ParentDisplayText { get; }

        /// <summary>"parent / text", or the text alone when there is no parent.</summary>
        public string DisplayTextWithParent => string.IsNullOrEmpty(ParentDisplayText) ? DisplayText : ParentDisplayText + " / " + DisplayText;

        public override string ToString()
        {
            return DisplayText;
        }
    }
}

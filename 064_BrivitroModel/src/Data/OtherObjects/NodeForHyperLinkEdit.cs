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

        public override string ToString()
        {
            return DisplayText;
        }
    }
}

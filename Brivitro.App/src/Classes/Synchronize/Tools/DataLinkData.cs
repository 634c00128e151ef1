using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// One term linked to an object (a column, a table ...), with the node that opens the term.
    /// </summary>
    public class DataLinkData : IObjectForExcelPopup
    {
        public DataLinkData(int termId, int glossaryId, int? parentTermId, string termTitle, string termTypeTitle, string glossaryTitle)
        {
            TermId = termId;
            TermTitle = termTitle;
            ObjectNode = new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryEntryNodeData(termId, glossaryId, parentTermId, termTypeTitle),
                termTitle, glossaryTitle);
        }

        /// <summary>
        /// A link to a term of the navigation's term list.
        /// </summary>
        public DataLinkData(TermForMenuObject term)
            : this(term.Id, term.DatabaseId, term.ParentId, term.Title, term.TypeTitle, term.DatabaseTitle)
        {
        }

        public int TermId { get; }

        public string TermTitle { get; }

        public NodeForHyperLinkEdit ObjectNode { get; }

        /// <summary>
        /// The term's type and id in braces, e.g. "{TERM_12}".
        /// </summary>
        public string IdWithBraces => "{" + ObjectNode?.NodeData?.Type + "_" + ObjectNode?.NodeData?.Id + "}";

        public string DisplayNameForPopup => ObjectNode?.DisplayTextWithParent;
    }
}

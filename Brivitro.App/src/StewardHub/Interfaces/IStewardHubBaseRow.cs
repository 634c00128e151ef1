/*
 * Selectable row contract exposing two hyperlink nodes and a flag for whether the row may be
 * selected.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.StewardHub.Interfaces;

public interface IStewardHubBaseRow : ISelectable
{
    NodeForHyperLinkEdit ObjectNode { get; }
    NodeForHyperLinkEdit DocumentationNode { get; }
    bool CanBeSelected { get; }
}

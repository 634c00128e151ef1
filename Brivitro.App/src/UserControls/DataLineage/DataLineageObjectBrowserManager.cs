/*
 * Proposes an object browser item only when DataFlowHelper.CanBeDropped accepts its object type,
 * ignoring the message that call writes back.
 */
using Brivitro.App.UserControls.ObjectBrowser;

namespace Brivitro.App.UserControls.DataLineage;

public class DataLineageObjectBrowserManager : ObjectBrowserManager
{
    protected override bool IsObjectAllowedAsProposed(ObjectBrowserItem objectBrowserItem)
    {
        string myMessage = null;
        return DataFlowHelper.CanBeDropped(objectBrowserItem.ObjectType, ref myMessage);
    }
}

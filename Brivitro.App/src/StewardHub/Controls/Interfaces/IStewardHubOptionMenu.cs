/*
 * Internal option-menu contract that refreshes from a focused StewardHubOptionNode, clears its
 * selection and exposes a BeginUpdate/EndUpdate pair.
 */
using System.Threading.Tasks;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;

namespace Brivitro.App.StewardHub.Controls.Interfaces;

internal interface IStewardHubOptionMenu
{
    Task RefreshDataSourceAsync(StewardHubOptionNode focusedNode);
    void ClearSelectedObject();
    
    void BeginUpdate();
    void EndUpdate();
}

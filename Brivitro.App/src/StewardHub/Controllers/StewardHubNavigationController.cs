/*
 * Opens navigation tree nodes by code instead of by tree id, using two registries that must be
 * filled before any open call. Fixed nodes map a code to one node id. Dynamic nodes map a code
 * plus a string parameter to a node id, so one code can cover many nodes. An open call finds the
 * tree node for the id and has the tree control load and open it with an optional parameter
 * object. A code or parameter that was never registered makes the call return without doing
 * anything.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.App.StewardHub.Controls.Navigation;
using Brivitro.App.StewardHub.Enums;

namespace Brivitro.App.StewardHub.Controllers;

public class StewardHubNavigationController : IStewardHubNavigationController
{
    private readonly NavigationTreeUserControl navigationTreeUserControl;
    private readonly Dictionary<StewardHubNavigationNodeCodeEnum.NavigationNodeCode, int> nodeIndexMappings;
    private readonly Dictionary<StewardHubNavigationNodeCodeEnum.NavigationNodeCode, Dictionary<string, int>> dynamicNodesIndexMappings;

    public StewardHubNavigationController(NavigationTreeUserControl navigationTreeUserControl)
    {
        this.navigationTreeUserControl = navigationTreeUserControl;
        nodeIndexMappings = new Dictionary<StewardHubNavigationNodeCodeEnum.NavigationNodeCode, int>();
        dynamicNodesIndexMappings = new Dictionary<StewardHubNavigationNodeCodeEnum.NavigationNodeCode, Dictionary<string, int>>();
    }

    public void AddNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, int nodeId)
    {
        // TryAdd keeps the first id registered for a code; registering the same code again is
        // ignored rather than raising an error.
        nodeIndexMappings.TryAdd(navigationNodeCode, nodeId);
    }

    public void AddDynamicNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, string dynamicNodeParameter, int nodeId)
    {
        // The inner map is created on the first registration of a code, and that code's later
        // parameters are added to the same map.
        if (!dynamicNodesIndexMappings.ContainsKey(navigationNodeCode))
        {
            dynamicNodesIndexMappings.Add(navigationNodeCode, new Dictionary<string, int>());
        }

        dynamicNodesIndexMappings[navigationNodeCode].TryAdd(dynamicNodeParameter, nodeId);
    }

    public async Task OpenHomeAsync()
    {
        await OpenNodeAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode.Home);
    }

    public async Task OpenNodeAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode)
    {
        // Resolves through the fixed map only, so a code registered only as dynamic is not found
        // here.
        await OpenNodeParametrizedAsync(navigationNodeCode, null);
    }

    public async Task OpenNodeAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, string dynamicNodeParameter)
    {
        await OpenNodeParametrizedAsync(navigationNodeCode, dynamicNodeParameter, null);
    }

    public async Task OpenNodeParametrizedAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, object parameter)
    {
        if (nodeIndexMappings.TryGetValue(navigationNodeCode, out int nodeId))
        {
            TreeListNode treeListNode = navigationTreeUserControl.FindNode(nodeId);
            await navigationTreeUserControl.LoadAndOpenNodeAsync(treeListNode, parameter);
        }
    }

    public async Task OpenNodeParametrizedAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, string dynamicNodeParameter, object parameter)
    {
        // Once the code has an inner map, a null dynamicNodeParameter throws, because
        // Dictionary.TryGetValue rejects a null key.
        if (dynamicNodesIndexMappings.TryGetValue(navigationNodeCode, out Dictionary<string, int> dynamicNodeParameterIndexMappings) &&
            dynamicNodeParameterIndexMappings.TryGetValue(dynamicNodeParameter, out int nodeId))
        {
            TreeListNode treeListNode = navigationTreeUserControl.FindNode(nodeId);
            await navigationTreeUserControl.LoadAndOpenNodeAsync(treeListNode, parameter);
        }
    }
}

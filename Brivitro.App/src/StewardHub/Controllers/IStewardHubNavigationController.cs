/*
 * Contract for opening navigation nodes, either fixed ones identified by a NavigationNodeCode or
 * dynamic ones that add a second string code, optionally passing an object parameter; the mapping
 * methods register an int node id for each code.
 */
using System.Threading.Tasks;
using Brivitro.App.StewardHub.Enums;

namespace Brivitro.App.StewardHub.Controllers;

public interface IStewardHubNavigationController
{
    Task OpenHomeAsync();
    Task OpenNodeAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode);
    Task OpenNodeParametrizedAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, object parameter);

    void AddNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode, int nodeId);
    /// <summary>
    /// Dynamic mappings need both the code and the string, matching the dynamicNodeParameter
    /// overloads of OpenNodeAsync and OpenNodeParametrizedAsync.
    /// </summary>
    void AddDynamicNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode,
        string nodeSecondCode, int nodeId);

    Task OpenNodeAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode,
        string dynamicNodeParameter);

    Task OpenNodeParametrizedAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode,
        string dynamicNodeParameter, object parameter);
}

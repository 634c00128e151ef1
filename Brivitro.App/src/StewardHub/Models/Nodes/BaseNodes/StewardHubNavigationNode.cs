/*
 * Abstract base for every node in the navigation tree. It defines the members each node must
 * supply: name, image, bound view, enabled state, counter refresh and menu objects. It takes a
 * menu id from an index generator when it is created. Parent links turn the nodes into a tree, and
 * TopParentNode reaches the root through those links. The default dashboard methods return no
 * items.
 */
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes.BaseNodes;

public abstract class StewardHubNavigationNode
{
    public abstract string DisplayName { get; }
    /// <summary>
    /// Defaults to the display name. Derived nodes can override it to show a different caption in
    /// the dock panel.
    /// </summary>
    public virtual string DisplayNameForDockPanel => DisplayName;

    public abstract BaseStewardHubOptionView BoundedControl { get; }
    public virtual bool IsSuggestion => false;

    /// <summary>
    /// The setter is protected, so only the node itself assigns the value, usually from
    /// RefreshCounterAsync.
    /// </summary>
    public virtual int Counter { get; protected set; }

    public virtual async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForDisplayAsync(
        CancellationTokenSource cancellationTokenSource)
    {
        return await ValueTask.FromResult(Array.Empty<DashboardItemBase>());
    }

    public virtual async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
        CancellationTokenSource cancellationTokenSource)
    {
        return await ValueTask.FromResult(Array.Empty<DashboardItemBase>());
    }

    /// <summary>
    /// This is a get-only auto-property with no initializer, so it is false unless a derived node
    /// overrides it.
    /// </summary>
    public virtual bool ShouldShowMenu { get; }

    public abstract bool Enabled { get; }

    public abstract Task RefreshCounterAsync(CancellationToken cancellationToken);

    public abstract Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
        CancellationToken cancellationToken);

    public abstract Image Image { get; }

    /// <summary>
    /// Fixed when the node is constructed; the value comes from the generator passed to the
    /// constructor.
    /// </summary>
    public int MenuId { get; }

    public StewardHubNavigationNode ParentNode { get; set; }

    /// <summary>
    /// Follows ParentNode links until it reaches a node with no parent. A node without a parent
    /// returns itself. The parent links must not form a cycle, because the loop stops only when it
    /// finds a null parent.
    /// </summary>
    public StewardHubNavigationNode TopParentNode
    {
        get
        {
            StewardHubNavigationNode node = this;

            while (node.ParentNode != null)
            {
                node = node.ParentNode;
            }

            return node;
        }
    }
    
    public StewardHubNavigationNode(INodeIndexGenerator indexGenerator)
    {
        MenuId = indexGenerator.NextId();
    }
}

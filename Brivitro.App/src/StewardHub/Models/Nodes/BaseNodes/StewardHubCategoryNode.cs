/*
 * A category node in the navigation tree groups a set of child navigation nodes and derives its
 * own state from them. The public constructors hand every child a back-reference to this node as
 * its parent. The counter is the sum of the children's counters, and the category is enabled when
 * any child is. Dashboard items are collected from the children in order, so nested categories
 * flatten into one list. Counter refreshes are pushed down to the enabled children one at a time.
 */
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Helpers;
using Brivitro.App.StewardHub.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.StewardHub.Models.Nodes.BaseNodes;

public class StewardHubCategoryNode : StewardHubNavigationNode
{
    public const string DATA_MODEL = "Data Model";

    /// <summary>
    /// Recomputed on every read from the children's current values, so it changes as soon as any
    /// child refreshes; with no children it is 0.
    /// </summary>
    public override int Counter => Options.Sum(x => x.Counter);
    public StewardHubNavigationNodeCollection Options { get; }
    /// <summary>
    /// With no children this is false, because Any on an empty collection returns false.
    /// </summary>
    public override bool Enabled => Options.Any(x => x.Enabled);
    public override string DisplayName { get; }

    private readonly BaseStewardHubOptionView boundedControl;
    public override BaseStewardHubOptionView BoundedControl => boundedControl;

    public override Image Image { get; }

    public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForDisplayAsync(
        CancellationTokenSource cancellationTokenSource)
    {
        var retVal = new List<DashboardItemBase>();
        // Children are awaited one after another, so items appear in Options order. For example, a
        // child returning two items followed by a child returning one gives a list of three items
        // in that order.
        foreach (var navigationNode in Options)
        {
            retVal.AddRange(
                await navigationNode.GetDashboardItemListForParentAsync(cancellationTokenSource));
        }

        return retVal;
    }

    /// <summary>
    /// When a category is itself the child of another category, its parent calls this method, so a
    /// nested category contributes its children's items rather than an item of its own.
    /// </summary>
    public override async ValueTask<IList<DashboardItemBase>> GetDashboardItemListForParentAsync(
        CancellationTokenSource cancellationTokenSource)
    {
        return await GetDashboardItemListForDisplayAsync(cancellationTokenSource);
    }

    public StewardHubCategoryNode(INodeIndexGenerator indexGenerator, string displayName,
        StewardHubNavigationNodeCollection options, DashboardUserControl dashboardUserControl)
        : base(indexGenerator)
    {
        ArgumentNullException.ThrowIfNull(options, nameof(options));
        DisplayName = displayName;
        Options = options;
        // This runs after Options is assigned, so each child's ParentNode points at this node;
        // TopParentNode depends on these links.
        Options.ForEach(x => x.ParentNode = this);
        boundedControl = dashboardUserControl;
    }

    /// <summary>
    /// Same as the constructor above, and also sets the image.
    /// </summary>
    public StewardHubCategoryNode(INodeIndexGenerator indexGenerator, string displayName, Image image,
        StewardHubNavigationNodeCollection options, DashboardUserControl dashboardUserControl)
        : this(indexGenerator, displayName, options, dashboardUserControl)
    {
        Image = image;
    }

    /// <summary>
    /// For derived types: this sets only the name and image, so Options and the bound control stay
    /// unset.
    /// </summary>
    protected StewardHubCategoryNode(INodeIndexGenerator indexGenerator, string displayName, Image image) : base(indexGenerator)
    {
        Image = image;
        DisplayName = displayName;
    }

    public override async Task RefreshCounterAsync(CancellationToken cancellationToken)
    {
        foreach (var navigationNode in Options)
        {
            // Disabled children are skipped, but their existing counters still count toward
            // Counter, because Counter sums every child.
            if (navigationNode.Enabled)
            {
                await navigationNode.RefreshCounterAsync(cancellationToken);
            }
        }
    }

    /// <summary>
    /// A category shows no menu objects of its own.
    /// </summary>
    public override Task<IEnumerable<IStewardHubNavigationObject>> GetObjectsForMenuAsync(
        CancellationToken cancellationToken)
    {
        return Task.FromResult(Enumerable.Empty<IStewardHubNavigationObject>());
    }
}

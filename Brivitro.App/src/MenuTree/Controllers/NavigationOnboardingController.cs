/*
 * Shows onboarding message panels anchored to navigation tree nodes or to the tree control. Each
 * method first checks its preconditions and returns silently if they fail. It then passes
 * ShowPanel the owner form, the control and a callback that returns the screen rectangle to point
 * at, or null. Because the callbacks search the tree again when invoked, they work from the tree's
 * state at that moment.
 */
using Brivitro.App.Onboarding;
using static Brivitro.App.Onboarding.OnboardingSupport;
using Brivitro.Shared.Enums;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.Helpers.Extensions;
using static Brivitro.App.Forms.BrivitroDesktop;

namespace Brivitro.App.MenuTree.Controllers;
public class NavigationOnboardingController
{
	public static void ShowDomainsFolderOpenedOnboarding(TreeListNode openedNode, Form owner)
	{
		const OnboardingMessages message = OnboardingMessages.DomainsFolderOpened;

		// Stops if no node was opened or the message's own display condition is false.
		if (openedNode == null || !message.CheckMessageCondition())
			return;

		var openedDBNode = openedNode.ToDBTreeNode();
		var nodeBounds = openedNode.GetNodeBounds();
		// The node must map to a DB tree node and have on-screen bounds; these bounds only gate
		// the call, and the callback reads them again.
		if (openedDBNode == null || !nodeBounds.HasValue)
			return;

		message.ShowPanel(owner, openedNode.TreeList, () => openedNode?.GetNodeBounds());
	}

	public static void ShowLinkableContainerContentShown(SharedObjectTypeEnum.ObjectType containerType, bool dataSourceEmpty, Control menuTreeList, Form owner)
	{
		const OnboardingMessages message = OnboardingMessages.LinkableContainerContentShown;
		if (menuTreeList == null || !message.CheckMessageCondition())
			return;

		// Adjusts the message for an empty or non-empty data source and must run before ShowPanel.
		OnboardingSupport.AdjustMessageForLinkableContainerContentShown(dataSourceEmpty);

		message.ShowPanel(owner, menuTreeList, () => menuTreeList.RectangleToScreen(menuTreeList.Bounds), null, null, containerType);
	}

	/// <summary>
	/// Last onboarding after run scheduler action
	/// </summary>
	/// <param name="expandedDataSourcesNode"></param>
	/// <param name="owner"></param>
	public static void ShowOpenInWebOnboardingAfterRun(TreeListNode expandedDataSourcesNode, Form owner)
	{
		//check whether the node was expanded after action
		if (expandedDataSourcesNode?.Nodes == null || !expandedDataSourcesNode.Expanded)
			return;
		//if database was removed from expanded data sources node - no need to show
		if (expandedDataSourcesNode?.Nodes?.FirstOrDefault() == null)
			return;

		var message = OnboardingMessages.AfterRunOpenInWebCatalog;

		// Anchors to whatever is the first child at callback time; a null result is passed on if
		// it has gone.
		message.ShowPanel(owner, expandedDataSourcesNode?.TreeList, () => expandedDataSourcesNode?.Nodes?.FirstOrDefault()?.GetNodeBounds());
	}

	/// <summary>
	/// Onboarding after new lookup determination
	/// </summary>
	/// <param name="lookupId"></param>
	/// <param name="conditionFunction"></param>
	/// <param name="navigationController"></param>
	/// <param name="owner"></param>
	public static void ShowNewLookupOnboarding(
		int lookupId,
		Func<bool> conditionFunction,
		INavigationController navigationController,
		Form owner)

	{
		// This lookup only supplies the TreeList and proves the node exists; the callback searches
		// again.
		TreeListNode treeListNodeObject = navigationController.FindObjectNode(lookupId, SharedObjectTypeEnum.ObjectType.ReferenceSummary);
		if (treeListNodeObject?.TreeList == null)
			return;

		// Returns null to skip the panel if the lookup import was cancelled or the node vanished.
		// Otherwise it expands the parents first, because a collapsed node cannot be scrolled into
		// view, then scrolls to it, focuses it and returns its bounds.
		Func<Rectangle?> nodeFocusAction = () =>
		{
			//check whether the lookup import was cancelled - no need to show message then
			if (!conditionFunction.Invoke())
				return null;

			var node = navigationController.FindObjectNode(
				lookupId,
				SharedObjectTypeEnum.ObjectType.ReferenceSummary);
			if (node == null)
				return null;

			node.ExpandAllParents();
			node.TreeList.MakeNodeVisible(node);
			node.Focus();
			return node.GetNodeBounds();
		};
		OnboardingMessages message = OnboardingMessages.NewLookupAddedToTree;
		message.ShowPanel(owner, treeListNodeObject.TreeList, nodeFocusAction);
	}

	public static void ShowOnboardingAfterImport(int databaseId, INavigationController navigationController, Form owner)
	{
		// Uses the same pattern as the lookup case, but targets the imported database's container
		// node and has no cancellation check.
		TreeListNode treeListNodeObject = navigationController.FindContainerNode(databaseId, SharedObjectTypeEnum.ObjectType.Database);
		if (treeListNodeObject?.TreeList == null)
			return;

		Func<Rectangle?> nodeFocusAction = () =>
		{
			var node = navigationController.FindContainerNode(
				databaseId,
				SharedObjectTypeEnum.ObjectType.Database);
			if (node == null)
				return null;

			node.ExpandAllParents();
			node.TreeList.MakeNodeVisible(node);
			node.Focus();
			return node.GetNodeBounds();
		};
		OnboardingMessages message = OnboardingMessages.Import;
		message.ShowPanel(owner, treeListNodeObject.TreeList, nodeFocusAction);
	}

}

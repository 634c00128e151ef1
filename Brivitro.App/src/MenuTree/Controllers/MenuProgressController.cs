/*
 * Computes documentation progress percentages for a navigation tree and turns the tree's progress
 * column on or off. ShowProgress and HideProgress set a visibility flag that the "IfVisible"
 * methods check. ShowProgress reloads the points for the current ProgressType through the
 * data-layer controller and then refreshes the tree. The down pass starts at a node and recurses
 * into its children. At each level it adds the points from child nodes, linked objects or cached
 * menu objects, and writes the sums onto each node's ProgressObject. The up pass works on one node
 * at a time. It fetches the node's points from the progress service, or re-adds the values already
 * stored on its children, and then calls itself on ParentNode until the parent is null or a type
 * is not handled. CalculateProgress converts each points/total pair into the percentage shown in
 * the column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Documentation.Services;
using Brivitro.App.Enums;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Helpers.Glossary;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree.Models;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Tools;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Progress;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree.Controllers;

public class MenuProgressController : IMenuProgressController
{
    #region Fields

    /// <summary>
    /// Set by ShowProgress and cleared by HideProgress. The IfVisible methods and
    /// RefreshProgressIfVisible read it and do no progress work while the column is hidden.
    /// </summary>
    bool progressVisible = false;

    /// <summary>
    /// Backing field for ProgressType. It stays null until the property is first read or assigned.
    /// </summary>
    ProgressTypeModel progressType;

    private readonly INavigationController navigationController;
    private readonly INavigationDataLayerController navigationDataLayerController;
    private readonly IProgressService progressService;

    #endregion

    #region Properties

    public bool ProgressIsVisible => progressVisible;

    public ProgressTypeModel ProgressType
    {
        // When nothing has been assigned, reading the property stores DefaultProgressModel
        // directly in the field. The setter does not run in that case, so the column caption is
        // not updated for the default.
        get => progressType ??= ProgressTypeModel.DefaultProgressModel;
        set
        {
            progressType = value;
            // The column is renamed at once, but no points are reloaded here. Call
            // ReloadProgressData afterwards so the loaded points match the new type.
            navigationController.SetTreeProgressColumnCaption(progressType.ColumnName);
        }
    }

    #endregion

    #region Constructors

    public MenuProgressController(INavigationController navigationController,
        INavigationDataLayerController navigationDataLayerController, IProgressService progressService)
    {
        this.navigationController = navigationController;
        this.navigationDataLayerController = navigationDataLayerController;
        this.progressService = progressService;
    }

    #endregion

    #region Methods

    public void ShowProgress(bool clearDataBeforeLoad)
    {
        progressVisible = true;
        // Any open editors are closed before the data is reloaded and the visible controls are
        // refilled.
        navigationController.CloseEditors();
        // The wait form is always shown during this reload, and clearDataBeforeLoad is passed
        // through unchanged. The data is loaded before the tree and navigation are refreshed, so
        // those refreshes work on the new points.
        ReloadProgressData(true, clearDataBeforeLoad);
        navigationController.RefreshProgressInTree(true);
        navigationController.RefreshNavigation();
        navigationController.SetTreeProgressColumnVisibility(true);
        navigationController.FillAndRefreshVisibleControls();
    }

    public void HideProgress()
    {
        // Hiding only resets the flag, the column and the visible controls. The loaded progress
        // data stays in place, so a later ShowProgress(false) reloads on top of it without
        // clearing it first.
        progressVisible = false;
        navigationController.CloseEditors();
        navigationController.SetTreeProgressColumnVisibility(false);
        navigationController.CleanAndRefreshVisibleControls();
    }

    public void RefreshProgressIfVisible(bool showWaitForm)
    {
        if (ProgressIsVisible)
        {
            RefreshProgress(showWaitForm);
        }
    }

    /// <summary>
    /// Redraws progress from data that is already loaded and never calls the data layer. If the
    /// underlying points have changed, run ReloadProgressData first.
    /// </summary>
    public void RefreshProgress(bool showWaitForm)
    {
        navigationController.RefreshProgressInTree(showWaitForm);
        navigationController.RefreshNavigation();
        navigationController.FillAndRefreshVisibleControls();
    }

    public void ReloadProgressData(bool showWaitForm, bool clearDataBeforeLoad)
    {
        // The reload uses the current ProgressType, so the type must be set before this call.
        navigationDataLayerController.ReloadProgress(showWaitForm, ProgressType, clearDataBeforeLoad);
    }

    public void ReloadProgressDataForTerms(bool showWaitForm, bool clearDataBeforeLoad)
    {
        // Works like ReloadProgressData but goes through the data layer's reload for terms.
        navigationDataLayerController.ReloadProgressForTerms(showWaitForm, ProgressType, clearDataBeforeLoad);
    }

    /// <summary>
    /// When progress is hidden, nothing is recomputed for the node or its ancestors, and they keep
    /// their earlier values.
    /// </summary>
    public void AggregateProgressUpIfProgressVisible(DBTreeNode termDbTreeNode)
    {
        if (progressVisible)
        {
            AggregateProgressUp(termDbTreeNode);
        }
    }

    public void AggregateProgressDownIfProgressVisible(DBTreeNode termDbTreeNode, ViewType viewType)
    {
        if (progressVisible)
        {
            AggregateProgressDown(termDbTreeNode, viewType);
        }
    }

    /// <summary>
    /// Returns a whole percentage, truncated, except at the edges: it returns null when there is
    /// nothing to measure, and it clamps the values close to 0 and close to 100.
    /// </summary>
    public int? CalculateProgress(int points, int totalPoints)
    {
        // When both values are zero there is nothing to document, so the result is null instead of
        // a percentage and no value is shown.
        if (points is 0 && totalPoints is 0)
        {
            return null;
        }

        if (points == totalPoints)
        {
            return 100;
        }

        // The multiplication is done in int and only the division in double. Example: 3 of 8 gives
        // 37.5, which the final cast truncates to 37.
        double calculatedPercentage = (points * 100) / (double)totalPoints;

        // Example: 1 of 200 gives 0.5, which is raised to 1, so any non-zero progress shows at
        // least 1.
        if (calculatedPercentage is > 0 and < 1)
        {
            return 1;
        }

        // Example: 199 of 200 gives 99.5, which returns 99, so a total that is not complete never
        // shows 100.
        if (calculatedPercentage is >= 99 and < 100)
        {
            return 99;
        }

        // The cast truncates toward zero, so 66.9 becomes 66.
        return (int)calculatedPercentage;
    }

    /// <summary>
    /// Entry point of the recursive down pass. Every child visit calls back into this method. The
    /// result depends on the node type and the ViewType, not on ProgressType, and a null node gives
    /// empty points.
    /// </summary>
    public ProgressPoints AggregateProgressDown(DBTreeNode mainNode, ViewType viewType)
    {
        if (mainNode == null)
        {
            return new ProgressPoints();
        }

        return DescriptionProgressDown(mainNode, viewType);
    }

    public ProgressPoints DescriptionProgressDown(DBTreeNode mainNode, ViewType viewType)
    {
        SharedObjectTypeEnum.ObjectType parentType = mainNode.ObjectType;

        // Table-, procedure- and report-like nodes skip the switch and are treated as leaves.
        // Their Points and TotalPoints are taken as already loaded, and only the percentage is
        // computed at the end.
        if (!SharedObjectTypeEnum.IsTableLikeObject(mainNode.ObjectType)
            && !SharedObjectTypeEnum.IsProcedureLikeObject(mainNode.ObjectType)
            && !SharedObjectTypeEnum.IsReportLikeObject(mainNode.ObjectType))
        {
            switch (parentType)
            {
                case SharedObjectTypeEnum.ObjectType.DomainOrArea:
                    // DomainOrArea leaves the switch and takes the leaf computation below, which
                    // uses its own loaded points.
                    break;

                case SharedObjectTypeEnum.ObjectType.LinkableDomain:
                case SharedObjectTypeEnum.ObjectType.LinkableArea:
                    return ProgressDownForDomainsAndAreas(mainNode, viewType);

                case SharedObjectTypeEnum.ObjectType.Database:
                case SharedObjectTypeEnum.ObjectType.Data1:
                    // In flat view the database total comes from the cached menu objects for its
                    // ContainerId. In tree view it comes from recursing into the tree children.
                    if (viewType == ViewType.FlatView)
                    {
                        return ProgressDownForDatabase(mainNode);
                    }

                    if (viewType == ViewType.TreeView)
                    {
                        return ProgressDownForDatabaseTreeView(mainNode, viewType);
                    }

                    // Any other ViewType returns empty points and leaves the node as it was.
                    return new ProgressPoints();

                case SharedObjectTypeEnum.ObjectType.Glossary:
                    if (viewType == ViewType.FlatView)
                    {
                        return ProgressDownForGlossary(mainNode);
                    }

                    if (viewType == ViewType.TreeView)
                    {
                        return ProgressDownForGlossaryTreeView(mainNode, viewType);
                    }

                    return new ProgressPoints();

                case SharedObjectTypeEnum.ObjectType.MappingFolder:
                case SharedObjectTypeEnum.ObjectType.MappingTransformationFolder:
                case SharedObjectTypeEnum.ObjectType.DimensionFolder:
                case SharedObjectTypeEnum.ObjectType.ETLJobFolder:
                    return ProgressDownForFolders(mainNode, viewType);

                case SharedObjectTypeEnum.ObjectType.Term:
                    // A term with no child terms keeps its own points and copies them into the sum
                    // fields. Example: 2 of 4 gives ProgressValue 50.
                    if (mainNode.Nodes.Count == 0)
                    {
                        mainNode.ProgressObject.PointsSum = mainNode.ProgressObject.Points;
                        mainNode.ProgressObject.TotalPointsSum = mainNode.ProgressObject.TotalPoints;
                        mainNode.ProgressValue = CalculateProgress(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
                        return new ProgressPoints(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
                    }

                    return ProgressDownForTerms(mainNode, viewType);

                default:
                    // Any other type contributes nothing, and its node is not touched.
                    return new ProgressPoints();
            }
        }

        // The leaf computation. It uses the node's own points without visiting its children.
        mainNode.ProgressValue = CalculateProgress(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
        return new ProgressPoints(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
    }

    /// <summary>
    /// Adds up a linkable domain or area in three parts: the objects linked to the container, its
    /// child nodes, and the container's own object points. The result is written onto the node.
    /// </summary>
    private ProgressPoints ProgressDownForDomainsAndAreas(DBTreeNode mainNode, ViewType viewType)
    {
        // Without the domains licence, Common and Custom containers are cleared and report 0 of 0.
        // Their linked objects and children are not visited.
        if ((mainNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.Common
            || mainNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.Custom)
            && !DomainsHelper.HasLicense)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
            return new ProgressPoints(0, 0);
        }

        // Linked objects come from the data layer by container type and id. A HashSet means each
        // link is counted once.
        HashSet<LinkedObject> linkedObjects =
            navigationDataLayerController.GetObjectsLinkedToLinkableContainer(mainNode.ObjectType, mainNode.Id);

        int points = 0;
        int totalPoints = 0;
        foreach (LinkedObject linkedObject in linkedObjects)
        {
            // Finds the cached menu object for each link by its type. Database and Data1 share the
            // database cache, glossaries and terms each have their own cache, and every other type
            // uses GetMenuObjects for that type. An id missing from its cache gives null.
            INavigationObjectWithProgress objectProgress = linkedObject.LinkedObjectTypeEnum switch
            {
                SharedObjectTypeEnum.ObjectType.Database 
                or SharedObjectTypeEnum.ObjectType.Data1 =>
                    navigationDataLayerController.GetDatabaseMenuObjects()
                        .GetValueOrDefault(linkedObject.LinkedObjectId),
                SharedObjectTypeEnum.ObjectType.Glossary => navigationDataLayerController.GetGlossaryMenuObjects()
                    .GetValueOrDefault(linkedObject.LinkedObjectId),
                SharedObjectTypeEnum.ObjectType.Term => navigationDataLayerController.GetTermMenuObjects()
                    .ContainsKey(linkedObject.LinkedObjectId)
                    ? navigationDataLayerController.GetTermMenuObjects()[linkedObject.LinkedObjectId]
                    : null,
                _ => navigationDataLayerController.GetMenuObjects(linkedObject.LinkedObjectTypeEnum)
                    .GetValueOrDefault(linkedObject.LinkedObjectId)
            };

            // A link that cannot be resolved adds 0 to both sums and does not fail.
            points += objectProgress?.Points ?? 0;
            totalPoints += objectProgress?.TotalPoints ?? 0;
        }

        //Aggregate folders
        foreach (DBTreeNode subMainNode in mainNode.Nodes)
        {
            // Every child is recursed into, deleted ones included, but only the sums of children
            // that are not deleted are added. Example: children at 3/5 and 2/5, one of them
            // deleted, add only the 3/5 or the 2/5.
            ProgressPoints progressPoints = AggregateProgressDown(subMainNode, viewType);
            if (subMainNode.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted)
            {
                points += progressPoints.Points;
                totalPoints += progressPoints.TotalPoints;
            }
        }

        // The container's own ObjectPoints and TotalObjectPoints are added last.
        points += mainNode.ProgressObject.ObjectPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;

        mainNode.ProgressObject.Points = points;
        mainNode.ProgressObject.TotalPoints = totalPoints;
        mainNode.ProgressObject.PointsSum = points;
        mainNode.ProgressObject.TotalPointsSum = totalPoints;
        // The percentage is stored on ProgressObject.ProgressValue, while the folder, database and
        // glossary paths set the node's ProgressValue. This path has no empty-node branch: a total
        // of 0 with 0 points gives null through CalculateProgress.
        mainNode.ProgressObject.ProgressValue = CalculateProgress(points, totalPoints);
        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// A folder has no points of its own. Its total is the sum of the down pass over its children
    /// that are not deleted.
    /// </summary>
    private ProgressPoints ProgressDownForFolders(DBTreeNode mainNode, ViewType viewType)
    {
        int points = 0;
        int totalPoints = 0;

        foreach (DBTreeNode subMainNode in mainNode.Nodes)
        {
            // Deleted children are filtered out before the recursion, so their subtrees are not
            // recomputed.
            if (subMainNode.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted)
            {
                ProgressPoints progressPoints = AggregateProgressDown(subMainNode, viewType);

                points += progressPoints.Points;
                totalPoints += progressPoints.TotalPoints;
            }
        }

        // A folder with no children, a zero total, or a deleted state is cleared to the empty
        // state. In every branch the children's sums are still returned, so the caller receives
        // them whether or not this folder was cleared.
        if (mainNode.Nodes.Count == 0 || totalPoints == 0
                                      || mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
        }
        else
        {
            mainNode.ProgressObject.Points = points;
            mainNode.ProgressObject.TotalPoints = totalPoints;
            mainNode.ProgressObject.PointsSum = points;
            mainNode.ProgressObject.TotalPointsSum = totalPoints;
            mainNode.ProgressValue = CalculateProgress(points, totalPoints);
        }

        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// Flat-view database: the tree node's children are not visited. Every cached menu object for
    /// the node's ContainerId is flattened into one array and summed, and deleted objects are
    /// skipped by status in AggregatePointsForDatabase.
    /// </summary>
    private ProgressPoints ProgressDownForDatabase(DBTreeNode mainNode)
    {
        // A Manual database is cleared and reports 0 of 0 when the Databases functionality is not
        // available.
        if (mainNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.Manual
            && !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Databases))
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
            return new ProgressPoints(0, 0);
        }

        #region Quick Progress Calculation

        (int points, int totalPoints) = AggregatePointsForDatabase(navigationDataLayerController
            .GetExistingMenuObjectsByDatabaseId(mainNode.ContainerId)
            .SelectMany(x => x.Value.Select(a => a))
            .ToArray());

        // Example: objects at 4/10 and 2/5 plus own points of 1/1 give 7/16. That is 43.75, which
        // is stored as 43.
        points += mainNode.ProgressObject.ObjectPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;

        // A zero total or a deleted database clears the node, but the computed sums are still
        // returned.
        if (totalPoints == 0 || mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
        }
        else
        {
            mainNode.ProgressObject.Points = points;
            mainNode.ProgressObject.TotalPoints = totalPoints;
            mainNode.ProgressObject.PointsSum = points;
            mainNode.ProgressObject.TotalPointsSum = totalPoints;
            mainNode.ProgressValue = CalculateProgress(points, totalPoints);
        }

        return new ProgressPoints(points, totalPoints);

        #endregion
    }

    /// <summary>
    /// Flat-view glossary: the total is built from the glossary's terms as returned by the data
    /// layer, not from the tree children. Unlike the database path, these terms are not filtered by
    /// sync state.
    /// </summary>
    private ProgressPoints ProgressDownForGlossary(DBTreeNode mainNode)
    {
        // Without the glossaries licence the node is cleared and reports 0 of 0.
        if (!GlossariesHelper.HasLicense)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
            return new ProgressPoints(0, 0);
        }


        #region Quick progress calculation

        (int points, int totalPoints) = navigationDataLayerController
            .GetTermObjectsByGlossaryId(mainNode.ContainerId).AsParallel()
            .Aggregate((0,0),(p, node) => (p.Item1 + node.Points, p.Item2 + node.TotalPoints));
        
        // The glossary's own object points are added to the sum of its terms.
        points += mainNode.ProgressObject.ObjectPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;

        // A zero total or a deleted glossary clears the node, but the sums are still returned to
        // the caller.
        if (totalPoints == 0 || mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
        }
        else
        {
            mainNode.ProgressObject.Points = points;
            mainNode.ProgressObject.TotalPoints = totalPoints;
            mainNode.ProgressObject.PointsSum = points;
            mainNode.ProgressObject.TotalPointsSum = totalPoints;
            mainNode.ProgressValue = CalculateProgress(points, totalPoints);
        }

        return new ProgressPoints(points, totalPoints);

        #endregion
    }

    /// <summary>
    /// Tree-view database: the total is built by recursing into the tree children that are not
    /// deleted, instead of reading the flat cache.
    /// </summary>
    private ProgressPoints ProgressDownForDatabaseTreeView(DBTreeNode mainNode, ViewType viewType)
    {
        // The Manual database gate is the same as in the flat view.
        if (mainNode.ContainerClass == SharedDatabaseClassEnum.DatabaseClass.Manual
            && !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Databases))
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
            return new ProgressPoints(0, 0);
        }

        // The total starts from the database's own object points. Example: own 1/2 plus children
        // at 3/4 and 0/2 gives 4/8, which is 50.
        int points = mainNode.ProgressObject.ObjectPoints;
        int totalPoints = mainNode.ProgressObject.TotalObjectPoints;

        foreach (DBTreeNode subMainNode in mainNode.Nodes)
        {
            // Deleted children are skipped before the recursion and add nothing.
            if (subMainNode.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted)
            {
                ProgressPoints progressPoints = AggregateProgressDown(subMainNode, viewType);

                points += progressPoints.Points;
                totalPoints += progressPoints.TotalPoints;
            }
        }

        // A zero total or a deleted state clears the node, but the sums are still returned.
        if (totalPoints == 0 || mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
        }
        else
        {
            mainNode.ProgressObject.Points = points;
            mainNode.ProgressObject.TotalPoints = totalPoints;
            mainNode.ProgressObject.PointsSum = points;
            mainNode.ProgressObject.TotalPointsSum = totalPoints;
            mainNode.ProgressValue = CalculateProgress(points, totalPoints);
        }

        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// Tree-view glossary: the same shape as the tree-view database, with the glossaries licence as
    /// the gate.
    /// </summary>
    private ProgressPoints ProgressDownForGlossaryTreeView(DBTreeNode mainNode, ViewType viewType)
    {
        if (!GlossariesHelper.HasLicense)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
            return new ProgressPoints(0, 0);
        }

        int points = mainNode.ProgressObject.ObjectPoints;
        int totalPoints = mainNode.ProgressObject.TotalObjectPoints;

        // Each child that is not deleted is aggregated recursively and its sums are added to the
        // glossary's own points.
        foreach (DBTreeNode subMainNode in mainNode.Nodes)
        {
            if (subMainNode.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted)
            {
                ProgressPoints progressPoints = AggregateProgressDown(subMainNode, viewType);

                points += progressPoints.Points;
                totalPoints += progressPoints.TotalPoints;
            }
        }

        // A zero total or a deleted glossary clears the node, but the sums are still returned.
        if (totalPoints == 0 || mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
        }
        else
        {
            mainNode.ProgressObject.Points = points;
            mainNode.ProgressObject.TotalPoints = totalPoints;
            mainNode.ProgressObject.PointsSum = points;
            mainNode.ProgressObject.TotalPointsSum = totalPoints;
            mainNode.ProgressValue = CalculateProgress(points, totalPoints);
        }

        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// A term with child terms: the sums of its children plus its own object points. Example: own
    /// 1/2 with children at 2/2 and 0/4 gives 3/8, which is 37.
    /// </summary>
    private ProgressPoints ProgressDownForTerms(DBTreeNode mainNode, ViewType viewType)
    {
        int points = 0;
        int totalPoints = 0;

        foreach (DBTreeNode subMainNode in mainNode.Nodes)
        {
            //We are not checking for nodes' sync state for performance. Since we can have many Terms.
            ProgressPoints progressPoints = AggregateProgressDown(subMainNode, viewType);
            points += progressPoints.Points;
            totalPoints += progressPoints.TotalPoints;
        }

        // The term's own points are added after the children, and the sum fields get the same
        // values as Points and TotalPoints.
        points += mainNode.ProgressObject.ObjectPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;

        mainNode.ProgressObject.Points = points;
        mainNode.ProgressObject.TotalPoints = totalPoints;
        mainNode.ProgressObject.PointsSum = points;
        mainNode.ProgressObject.TotalPointsSum = totalPoints;
        mainNode.ProgressValue = CalculateProgress(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
        return new ProgressPoints(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
    }

    /// <summary>
    /// Entry point of the upward pass. Each handler updates its node and then calls this method
    /// again on ParentNode. The chain ends when the parent is null or a handler returns without
    /// recursing.
    /// </summary>
    public ProgressPoints AggregateProgressUp(DBTreeNode mainNode)
    {
        if (mainNode == null)
        {
            return new ProgressPoints();
        }

        // AllDocumentations and SelectedCustomField share one handler. GetProgressForObject tells
        // them apart when it calls the service. Any other type recomputes nothing.
        return ProgressType.Type switch
        {
            ProgressTypeEnum.AllDocumentations => DescriptionAndCustomFieldProgressUp(mainNode),
            ProgressTypeEnum.TablesAndColumns => TablesViewsAndColumnProgressUp(mainNode),
            ProgressTypeEnum.SelectedCustomField => DescriptionAndCustomFieldProgressUp(mainNode),
            _ => new ProgressPoints()
        };
    }

    /// <summary>
    /// In TablesAndColumns mode only table-like objects are fetched from the service. Containers
    /// are then recomputed above them.
    /// </summary>
    private ProgressPoints TablesViewsAndColumnProgressUp(DBTreeNode mainNode)
    {
        if (SharedObjectTypeEnum.IsTableLikeObject(mainNode.ObjectType))
        {
            return ProgressUp(mainNode);
        }

        // Database and Glossary nodes both go to ProgressUpForDatabase here, as they do in
        // DescriptionAndCustomFieldProgressUp.
        switch (mainNode.ObjectType)
        {
            case SharedObjectTypeEnum.ObjectType.Database:
            case SharedObjectTypeEnum.ObjectType.Glossary:
            case SharedObjectTypeEnum.ObjectType.Data1:
                return ProgressUpForDatabase(mainNode);

            case SharedObjectTypeEnum.ObjectType.MappingFolder:
            case SharedObjectTypeEnum.ObjectType.MappingTransformationFolder:
            case SharedObjectTypeEnum.ObjectType.DimensionFolder:
            case SharedObjectTypeEnum.ObjectType.ETLJobFolder:
                return ProgressUpForFolders(mainNode);

            case SharedObjectTypeEnum.ObjectType.LinkableDomain:
            case SharedObjectTypeEnum.ObjectType.LinkableArea:
                return ProgressUpForDomainArea(mainNode);
        }

        // Procedures, reports, terms, DomainOrArea and every other unlisted type return empty
        // points. The node is not changed and its parent is not visited, so the upward chain stops
        // here in this mode.
        return new ProgressPoints();
    }

    private ProgressPoints DescriptionAndCustomFieldProgressUp(DBTreeNode mainNode)
    {
        SharedObjectTypeEnum.ObjectType parentType = mainNode.ObjectType;

        if (!SharedObjectTypeEnum.IsTableLikeObject(mainNode.ObjectType)
               && !SharedObjectTypeEnum.IsProcedureLikeObject(mainNode.ObjectType)
               && !SharedObjectTypeEnum.IsReportLikeObject(mainNode.ObjectType))
        {
            switch (parentType)
            {
                case SharedObjectTypeEnum.ObjectType.DomainOrArea:
                    // DomainOrArea leaves the switch and goes to ProgressUp, which fetches its own
                    // points from the service.
                    break;

                case SharedObjectTypeEnum.ObjectType.Database:
                // Glossary nodes share the database handler, so their ContainerId is looked up in
                // the cache by database id.
                case SharedObjectTypeEnum.ObjectType.Glossary:
                case SharedObjectTypeEnum.ObjectType.Data1:
                    return ProgressUpForDatabase(mainNode);

                case SharedObjectTypeEnum.ObjectType.LinkableDomain:
                case SharedObjectTypeEnum.ObjectType.LinkableArea:
                    return ProgressUpForDomainArea(mainNode);

                case SharedObjectTypeEnum.ObjectType.MappingFolder:
                case SharedObjectTypeEnum.ObjectType.MappingTransformationFolder:
                case SharedObjectTypeEnum.ObjectType.DimensionFolder:
                case SharedObjectTypeEnum.ObjectType.ETLJobFolder:
                    return ProgressUpForFolders(mainNode);
                case SharedObjectTypeEnum.ObjectType.Term:
                    // A term with no children is refreshed from the service like any other object.
                    // A term with children also re-adds its children's stored values.
                    if (mainNode.Nodes.Count == 0)
                    {
                        return ProgressUp(mainNode);
                    }

                    return ProgressUpForTerms(mainNode);

                default:
                    // Unhandled container types return empty points and do not recurse to the
                    // parent.
                    return new ProgressPoints();
            }
        }

        // Table-, procedure- and report-like nodes reach this point and take their points straight
        // from the service.
        return ProgressUp(mainNode);
    }

    /// <summary>
    /// Refreshes one node from the progress service and then recomputes every ancestor through
    /// AggregateProgressUp.
    /// </summary>
    public ProgressPoints ProgressUp(DBTreeNode mainNode)
    {
        ProgressObject progressForNode = GetProgressForObject(mainNode);

        // When the service has no entry, or the node is deleted, the node is cleared and the
        // percentage is not recalculated.
        if (progressForNode is null || mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
        }
        else
        {
            mainNode.ProgressObject.SetNodeProgress(progressForNode);
            mainNode.ProgressValue = CalculateProgress(mainNode.ProgressObject.Points,
                mainNode.ProgressObject.TotalPoints);
        }

        // The parent is recomputed after this node has been updated. Folder, term and domain
        // parents read their children's stored ProgressObject values, so they pick up the new
        // numbers.
        AggregateProgressUp(mainNode.ParentNode);

        return new ProgressPoints(mainNode.ProgressObject.Points, mainNode.ProgressObject.TotalPoints);
    }

    /// <summary>
    /// Recomputes a linkable domain or area from three sources: its own points fetched from the
    /// service, its linked cached objects, and the values already stored on its children. It then
    /// continues the upward pass at the parent.
    /// </summary>
    private ProgressPoints ProgressUpForDomainArea(DBTreeNode mainNode)
    {
        HashSet<LinkedObject> linkedObjects =
            navigationDataLayerController.GetObjectsLinkedToLinkableContainer(mainNode.ObjectType, mainNode.Id);

        int points = 0;
        int totalPoints = 0;
        // When the service returns nothing, the own object points become 0 instead of keeping
        // their earlier values.
        ProgressObject progress = GetProgressForObject(mainNode);
        mainNode.ProgressObject.ObjectPoints = progress?.ObjectPoints ?? 0;
        mainNode.ProgressObject.TotalObjectPoints = progress?.TotalObjectPoints ?? 0;
        points += mainNode.ProgressObject.ObjectPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;
        
        foreach (LinkedObject linkedObject in linkedObjects)
        {
            // The lookup works like the one in the down pass. An id missing from its cache
            // resolves to null and adds 0.
            INavigationObjectWithProgress objectProgress = linkedObject.LinkedObjectTypeEnum switch
            {
                SharedObjectTypeEnum.ObjectType.Database =>
                    navigationDataLayerController.GetDatabaseMenuObjects()
                        .GetValueOrDefault(linkedObject.LinkedObjectId),
                SharedObjectTypeEnum.ObjectType.Glossary => navigationDataLayerController.GetGlossaryMenuObjects()
                    .GetValueOrDefault(linkedObject.LinkedObjectId),
                SharedObjectTypeEnum.ObjectType.Term => navigationDataLayerController.GetTermMenuObjects()
                    .ContainsKey(linkedObject.LinkedObjectId)
                    ? navigationDataLayerController.GetTermMenuObjects()[linkedObject.LinkedObjectId]
                    : null,
                _ => navigationDataLayerController.GetMenuObjects(linkedObject.LinkedObjectTypeEnum)
                    .GetValueOrDefault(linkedObject.LinkedObjectId)
            };

            points += objectProgress?.Points ?? 0;
            totalPoints += objectProgress?.TotalPoints ?? 0;
        }

        (int, int) subNodesResult = mainNode.Nodes.Aggregate((0, 0), (p, node) =>
            node.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted
            && node is not SeparatorDBTreeNode
                ? (p.Item1 + node.ProgressObject.Points, p.Item2 + node.ProgressObject.TotalPoints)
                : (p.Item1, p.Item2)
        );
        
        // The children are not recomputed here. Their stored Points and TotalPoints are added, and
        // deleted nodes and separator nodes are left out.
        points += subNodesResult.Item1;
        totalPoints += subNodesResult.Item2;

        mainNode.ProgressObject.Points = points;
        mainNode.ProgressObject.TotalPoints = totalPoints;
        mainNode.ProgressObject.PointsSum = points;
        mainNode.ProgressObject.TotalPointsSum = totalPoints;
        // As in the down pass for domains, the percentage goes to ProgressObject.ProgressValue.
        mainNode.ProgressObject.ProgressValue = CalculateProgress(points, totalPoints);

        // The ancestors are updated after this node's totals have been written.
        AggregateProgressUp(mainNode.ParentNode);

        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// Sums the stored values of the folder's children that are not deleted, using a parallel
    /// aggregate, without recomputing the children. It then continues upward.
    /// </summary>
    private ProgressPoints ProgressUpForFolders(DBTreeNode mainNode)
    {
        (int, int) progressPointsResult = mainNode.Nodes.AsParallel().Aggregate((0, 0), (p, node) =>
            node.SynchronizeState != SynchronizeStateEnum.SynchronizeState.Deleted
                ? (p.Item1 + node.ProgressObject.Points, p.Item2 + node.ProgressObject.TotalPoints)
                : (p.Item1, p.Item2)
        );

        int points = progressPointsResult.Item1;
        int totalPoints = progressPointsResult.Item2;
        // The empty-folder rule is the same as in the down pass. The sums are returned in both
        // branches.
        if (mainNode.Nodes.Count == 0 || totalPoints == 0 ||
            mainNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Deleted)
        {
            mainNode.ProgressObject.SetEmptyNodeProgress();
            mainNode.ProgressValue = null;
        }
        else
        {
            mainNode.ProgressObject.Points = points;
            mainNode.ProgressObject.TotalPoints = totalPoints;
            mainNode.ProgressObject.PointsSum = points;
            mainNode.ProgressObject.TotalPointsSum = totalPoints;
            mainNode.ProgressValue = CalculateProgress(points, totalPoints);
        }

        // Parents are recomputed even when this folder was cleared.
        AggregateProgressUp(mainNode.ParentNode);

        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// Refreshes a term that has children: its own points come from the service and the children's
    /// stored totals are added.
    /// </summary>
    private ProgressPoints ProgressUpForTerms(DBTreeNode mainNode)
    {
        int points = 0;
        int totalPoints = 0;

        ProgressObject progressObject = GetProgressForObject(mainNode);
        // The service result is applied to the node first, so that ObjectPoints below reflect the
        // current ProgressType.
        mainNode.ProgressObject.SetNodeProgress(progressObject);
        points += mainNode.ProgressObject.ObjectPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;

        // All children are added here with no sync-state filter, the same as in the down pass for
        // terms.
        foreach (DBTreeNode subMainNode in mainNode.Nodes)
        {
            points += subMainNode.ProgressObject.Points;
            totalPoints += subMainNode.ProgressObject.TotalPoints;
        }

        mainNode.ProgressObject.Points = points;
        mainNode.ProgressObject.TotalPoints = totalPoints;
        mainNode.ProgressObject.PointsSum = points;
        mainNode.ProgressObject.TotalPointsSum = totalPoints;
        mainNode.ProgressValue = CalculateProgress(points, totalPoints);

        AggregateProgressUp(mainNode.ParentNode);

        return new ProgressPoints(points, totalPoints);
    }

    /// <summary>
    /// Refreshes the database's own object points from the service, with 0 when the service has
    /// none. It then rebuilds the total from the flat menu-object cache instead of from the tree
    /// children.
    /// </summary>
    private ProgressPoints ProgressUpForDatabase(DBTreeNode mainNode)
    {
        int points = 0;
        int totalPoints = 0;

        ProgressObject progresForMainNode = GetProgressForObject(mainNode);
        mainNode.ProgressObject.ObjectPoints = progresForMainNode?.ObjectPoints ?? 0;
        mainNode.ProgressObject.TotalObjectPoints = progresForMainNode?.TotalObjectPoints ?? 0;

        #region Quick Progress Calculation

        (int glossaryPoints, int glossaryTotalPoints) =
            AggregatePointsForDatabase(
                    navigationDataLayerController.GetExistingMenuObjectsByDatabaseId(mainNode.ContainerId)
                        .SelectMany(keyValuePair => keyValuePair.Value.Select(obj => obj)).ToArray()
                );

        // The total is the sum of the cached objects that are not deleted plus the container's own
        // points. Example: cache 6/10 plus own 1/2 gives 7/12, which is 58.
        points += glossaryPoints;
        points += mainNode.ProgressObject.ObjectPoints;

        totalPoints += glossaryTotalPoints;
        totalPoints += mainNode.ProgressObject.TotalObjectPoints;


        mainNode.ProgressObject.Points = points;
        mainNode.ProgressObject.TotalPoints = totalPoints;
        mainNode.ProgressObject.PointsSum = points;
        mainNode.ProgressObject.TotalPointsSum = totalPoints;
        // This path has no empty-node branch: a zero total with zero points gives a null
        // percentage, and the node's fields are still written.
        mainNode.ProgressValue = CalculateProgress(points, totalPoints);

        // Ancestors are recomputed from the totals just stored on this node.
        AggregateProgressUp(mainNode.ParentNode);

        // The return value is an empty ProgressPoints. The computed totals are found only on
        // mainNode.ProgressObject.
        return new ProgressPoints();

        #endregion
    }

    /// <summary>
    /// Selects the progress service query that matches ProgressType. SelectedCustomField also
    /// passes the field name. A null result list, an empty list or an unhandled type gives null,
    /// and SingleOrDefault throws if the service returns more than one entry.
    /// </summary>
    private ProgressObject GetProgressForObject(DBTreeNode dBTreeNode) =>
        ProgressType.Type switch
        {
            ProgressTypeEnum.AllDocumentations => progressService
                .GetObjectProgress(dBTreeNode.Id, dBTreeNode.ObjectType)?.SingleOrDefault(),
            ProgressTypeEnum.TablesAndColumns => progressService
                .GetSingleTableViewAndColumnsProgress(dBTreeNode.Id, dBTreeNode.ObjectType)?.SingleOrDefault(),
            ProgressTypeEnum.SelectedCustomField => progressService
                .GetCustomFieldProgress(dBTreeNode.Id, dBTreeNode.ObjectType, ProgressType.FieldName)
                ?.SingleOrDefault(),
            _ => null
        };

    /// <summary>
    /// Sums Points and TotalPoints over the flattened cache objects. Each Status string is parsed
    /// into a sync state, and objects marked Deleted are left out. Example: 2/4, 3/3 and a deleted
    /// 5/5 give 5/7.
    /// </summary>
    private static ProgressPoints AggregatePointsForDatabase(ObjectForMenuObject[] flattenObjects)
    {
        (int, int) progressPointsResult = flattenObjects.AsParallel().Aggregate((0, 0),
            (p, node) =>
                SynchronizeStateEnum.StringToState(node.Status) != SynchronizeStateEnum.SynchronizeState.Deleted
                    ? (p.Item1 + node.Points, p.Item2 + node.TotalPoints)
                    : (p.Item1, p.Item2));

        // The tuple from the aggregate is unpacked into the points and total of the returned
        // ProgressPoints.
        int points = progressPointsResult.Item1;
        int totalPoints = progressPointsResult.Item2;
        return new ProgressPoints(points, totalPoints);
    }

    #endregion
}

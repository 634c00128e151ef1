/*
 * Copies the ERD of one area into another area: its nodes with their column rows, then its links,
 * then its post-its. Each new row keeps the old row's values but takes the new area id.
 * DuplicateErdDiagram runs these steps in that order. Each node is inserted and saved before its
 * columns are built, because the column rows take that node's NodeId. Each helper saves through
 * the shared unit of work as it goes, and any exception goes to RejectChanges and the message box
 * service instead of being rethrown.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using System;
using System.Linq;

namespace Brivitro.App.Erd.Services;

public class ErdDuplicationService : IErdDuplicationService
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IGeneralMessageBoxesService messageBoxesService;

    public ErdDuplicationService(IUnitOfWork unitOfWork, IGeneralMessageBoxesService messageBoxesService)
    {
        this.unitOfWork = unitOfWork;
        this.messageBoxesService = messageBoxesService;
        this.unitOfWork.RejectChanges();
    }

    /// <summary>
    /// Duplicates ERD diagram.
    /// </summary>
    /// <param name="newAreaId">New area ID.</param>
    /// <param name="oldAreaId">Old area ID.</param>
    public void DuplicateErdDiagram(int newAreaId, int oldAreaId)
    {
        // Nodes come back with their column rows, which DuplicateErdNodeColumn reads from
        // ErdNodesColumns. If the old area has no nodes, the method returns here, so links and
        // post-its in that area are not copied either.
        var erdNodes = unitOfWork.ErdNode.GetNodesWithNodeColumnsByAreaId(oldAreaId);
        if (erdNodes.IsNullOrEmpty())
        {
            return;
        }
        try
        {
            foreach (var item in erdNodes)
            {
                var newNode = DuplicateErdNode(newAreaId, item);
                DuplicateErdNodeColumn(newNode, item);
            }
            // Links and post-its are selected by the old area id and carry their RelationId and
            // SourceId over as they are.
            DuplicateErdLink(newAreaId, oldAreaId);
            DuplicatePostIts(newAreaId, oldAreaId);
        }
        catch (Exception e)
        {
            unitOfWork.RejectChanges();
            // The error is reported with a null owner and not rethrown, so the void caller gets no
            // sign that duplication stopped.
            messageBoxesService.Handle(e, "Error while duplicating ERD diagram.", null);
        }
    }

    private void DuplicatePostIts(int newAreaId, int oldAreaId)
    {
        // ToList runs the query once, and the empty check then skips the Save when the old area
        // has no post-its.
        var postIts = unitOfWork.ErdPostIt.Query().Where(p => p.AreaId == oldAreaId).ToList();
        if (postIts.IsNullOrEmpty())
        {
            return;
        }

        var newPostIts = postIts.Select(p => new ErdPostIts
        {
            AreaId = newAreaId,
            PosX = p.PosX,
            PosY = p.PosY,
            PosZ = p.PosZ,
            Width = p.Width,
            Height = p.Height,
            Color = p.Color,
            Text = p.Text,
            TextPosition = p.TextPosition,
        });

        foreach (var newPostIt in newPostIts)
        {
            unitOfWork.ErdPostIt.Insert(newPostIt);
        }
        unitOfWork.Save();
    }

    private void DuplicateErdLink(int newAreaId, int oldAreaId)
    {
        var links = unitOfWork.ErdLink.Query().Where(l => l.AreaId == oldAreaId).ToList();
        if (links.IsNullOrEmpty())
        {
            return;
        }

        var newErdLinks = links.Select(l => new ErdLinks
        {
            AreaId = newAreaId,
            RelationId = l.RelationId,
            LabelPosX = l.LabelPosX,
            LabelPosY = l.LabelPosY,
            ShowLabel = l.ShowLabel,
            SourceId = l.SourceId,
            ShowJoinCondition = l.ShowJoinCondition,
            Hidden = l.Hidden,
            LinkStyle = l.LinkStyle
        });

        foreach (var item in newErdLinks)
        {
            unitOfWork.ErdLink.Insert(item);
        }
        unitOfWork.Save();
    }

    /// <summary>
    /// Builds one row per column of the old node, with area and node ids taken from the saved new
    /// node. For example, old node 5 with columns 10 and 11, copied to new node 42, yields rows
    /// (42, 10) and (42, 11).
    /// </summary>
    private void DuplicateErdNodeColumn(ErdNodes newNode, ErdNodes oldNode)
    {
        var newColumns = oldNode.ErdNodesColumns.Select(c => new ErdNodesColumns
        {
            AreaId = newNode.AreaId,
            NodeId = newNode.NodeId,
            ColumnId = c.ColumnId,
            SourceId = c.SourceId
        });

        foreach (var item in newColumns)
        {
            unitOfWork.ErdNodeColumn.Insert(item);
        }
        unitOfWork.Save();
    }

    private ErdNodes DuplicateErdNode(int newAreaId, ErdNodes oldNode)
    {
        var newNode = new ErdNodes
        {
            AreaId = newAreaId,
            TableId = oldNode.TableId,
            PosX = oldNode.PosX,
            PosY = oldNode.PosY,
            Width = oldNode.Width,
            Height = oldNode.Height,
            Color = oldNode.Color,
            SourceId = oldNode.SourceId,
        };
        unitOfWork.ErdNode.Insert(newNode);
        // The node is saved before it is returned because the caller builds column rows from
        // newNode.NodeId right away.
        unitOfWork.Save();
        return newNode;
    }
}

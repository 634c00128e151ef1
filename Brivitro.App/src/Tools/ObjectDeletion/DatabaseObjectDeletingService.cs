/*
 * Deletes the objects behind the selected menu-tree nodes by sending their ids to the service for
 * their kind. Only the first node's ObjectType is inspected, and every collected id goes to that
 * one branch. Terms are the exception: they are rebuilt as Term objects carrying parent and
 * database ids. An empty selection returns true without calling any service, and a type no branch
 * handles returns false. Otherwise the result is whatever the chosen service reports.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Lookups;
using Brivitro.App.MenuTree;
using Brivitro.App.Areas.Services;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Databases.Services;
using Brivitro.App.Domains;
using Brivitro.App.Glossaries.Terms;
using Brivitro.Data.Base.Commands.Parameters.Types;

namespace Brivitro.App.Tools.ObjectDeletion;

public class DatabaseObjectDeletingService : IDatabaseObjectDeletingService
{
    /// <summary>
    /// unitOfWork serves linked sources, tables, procedures and report-like objects; each other
    /// service handles one kind.
    /// </summary>
    private readonly IUnitOfWork unitOfWork;
    private readonly ILookupsService lookupsService;
    private readonly IAreaDeletingService areaDeletingService;
    private readonly IDatabaseDeletingService databaseDeletingService;
    private readonly IDomainDeletingService domainsDeletingService;
    private readonly ITermsDeletingService termsDeletingService;

    public DatabaseObjectDeletingService(IUnitOfWork unitOfWork, ILookupsService lookupsService, IAreaDeletingService areaDeletingService, IDatabaseDeletingService databaseDeletingService, IDomainDeletingService domainsDeletingService, ITermsDeletingService termsDeletingService)
    {
        this.unitOfWork = unitOfWork;
        this.lookupsService = lookupsService;
        this.areaDeletingService = areaDeletingService;
        this.databaseDeletingService = databaseDeletingService;
        this.domainsDeletingService = domainsDeletingService;
        this.termsDeletingService = termsDeletingService;
    }

    /// <summary>
    /// Method responsible for Metadata Server objects deletion to database.
    /// </summary>
    /// <param name="dbTreeNodes">List of Menu tree nodes that are selected in tree.</param>
    public bool DeleteObjects(List<DBTreeNode> dbTreeNodes, Form owner = null)
    {
        var ids = dbTreeNodes.Select(n => n.Id).ToList();

        // An empty selection counts as success and stops before dbTreeNodes[0] is read.
        if(ids?.Count == 0)
        {
            return true;
        }

        // The first node's type decides the handler for all ids, including those of nodes of other
        // types.
        SharedObjectTypeEnum.ObjectType objectType = dbTreeNodes[0].ObjectType;

        bool result;
        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Domain:
                result = domainsDeletingService.DeleteDomains(ids, owner);
                break;
            case SharedObjectTypeEnum.ObjectType.Area:
                result = areaDeletingService.Delete(ids, owner);
                break;
            case SharedObjectTypeEnum.ObjectType.DataSource:
            case SharedObjectTypeEnum.ObjectType.Database_connectionless:
                // Database deletion is the only branch called without the owner form.
                result = databaseDeletingService.Delete(ids);
                break;
            case SharedObjectTypeEnum.ObjectType.Lookup:
                result = lookupsService.DeleteLookups(ids, owner);
                break;
            case SharedObjectTypeEnum.ObjectType.LinkedSource:
                result = unitOfWork.LinkedSources.DeleteLinkedSources(ids, owner);
                break;
            case SharedObjectTypeEnum.ObjectType.Term:
                 // ParentId keeps the parent node's id unless the parent is a glossary category,
                 // in which case it is null. DatabaseId comes from the node's ContainerId.
                 result = termsDeletingService.Delete(dbTreeNodes.Select(n => new Term { Id = n.Id, ParentId = n.ParentNode.ObjectType != SharedObjectTypeEnum.ObjectType.GlossaryCategory ? n.ParentNode?.Id : null, DatabaseId = n.ContainerId }).ToArray(), owner);
                break;
            default:
                // The checks run in order table-like, procedure-like, report-like, and the first
                // match handles every id.
                if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
                {
                    result = unitOfWork.Table.Delete(ids, objectType, owner);
                    break;
                }
                if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
                {
                    result = unitOfWork.Procedure.Delete(ids, objectType, owner);
                    break;
                }
                if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
                {
                    result = unitOfWork.Report.Delete(ids, objectType, owner);
                    break;
                }
                else
                {
                    // Types matched by no branch are not deleted, and false is reported to the
                    // caller.
                    result = false;
                    break;
                }
        }

        return result;
    }
}

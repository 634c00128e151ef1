/*
 * Saves diagram links to the ERD link table through the unit of work, choosing update or insert
 * for each link by whether it has an Id. Both paths find rows by the AreaId and RelationId pair.
 * Insert skips a link whose pair already exists, and update changes the first matching row or does
 * nothing. InsertLink and UpdateLink reject changes and report their own save errors, so the
 * public methods return false only for exceptions that reach them.
 */
using AutoMapper;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Tools.ERD.Diagram;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Erd.Services;

public class ErdLinkManager : IErdLinkManager
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IMapper mapper;

    public ErdLinkManager(IUnitOfWork unitOfWork, IMapper mapper)
    {
        this.unitOfWork = unitOfWork;
        this.mapper = mapper;
    }

    public bool InsertOrUpdateLinks(IEnumerable<Link> links, Form owner = null)
    {
        try
        {
            // An exception that escapes one link ends the loop, so the later links are not saved
            // and the method returns false.
            foreach (var link in links)
            {
                if (link.Id.HasValue)
                {
                    UpdateLink(link, owner);
                }
                else
                {
                    InsertLink(link, owner);
                }
            }
        }
        catch (Exception e)
        {
            GeneralExceptionHandling.Handle(e, "Error while saving ERD links.", owner);
            return false;
        }
        return true;
    }

    public bool InsertOrUpdateLink(Link link, Form owner = null)
    {
        try
        {
            // A null link returns false without touching the database and without a report.
            if (link is null)
            {
                return false;
            }
            if (link.Id.HasValue)
            {
                UpdateLink(link, owner);
            }
            else
            {
                InsertLink(link, owner);
            }
        }
        catch (Exception e)
        {
            GeneralExceptionHandling.Handle(e, "Error while saving ERD link.", owner);
            return false;
        }
        return true;
    }

    private void InsertLink(Link link, Form owner = null)
    {
        // Mapping runs before the inner try, so a mapping exception goes to the public method's
        // catch rather than this one.
        var erdLinkDb = mapper.Map<ErdLinks>(link);
        if (unitOfWork.ErdLink.Query()
            .Where(l => l.AreaId == erdLinkDb.AreaId && l.RelationId == erdLinkDb.RelationId).AsEnumerable().Any())
        {
            return;
        }
        try
        {
            unitOfWork.ErdLink.Insert(erdLinkDb);
            unitOfWork.Save();
        }
        catch (Exception e)
        {
            unitOfWork.RejectChanges();
            GeneralExceptionHandling.Handle(e, Resources.Strings.ErdLink_Error_Inserting, owner);
        }
    }

    private void UpdateLink(Link link, Form owner = null)
    {
        // The row is matched by AreaId and RelationId, not by link.Id. The mapper then overwrites
        // the tracked entity's fields with the link's values.
        var erdLink = unitOfWork.ErdLink.Query().Where(l => l.AreaId == link.AreaId && l.RelationId == link.RelationId)
            .FirstOrDefault();
        
        if (erdLink is null)
        {
            return;
        }
        
        try
        {
            mapper.Map(link, erdLink);
            unitOfWork.ErdLink.Update(erdLink);
            unitOfWork.Save();
        }
        catch (Exception e)
        {
            unitOfWork.RejectChanges();
            GeneralExceptionHandling.Handle(e, Resources.Strings.ErdLink_Error_Updating, owner);
        }
    }
}

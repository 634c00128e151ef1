/*
 * Reads and updates Domains rows. Menu and DTO lists are built by projecting the table inside the
 * query. Single-domain edits load a tracked entity and change it in memory. Bulk edits write
 * straight to the database through UpdateWhere, with the current login name as ModifiedBy.
 * Deletion and title-number lookups run SQL files: the domain ids are spliced into the delete
 * text, and the title is passed as a parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public sealed class DomainRepository : Repository<Domains>, IDomainRepository
{
    public const string SQLFILE_DELETE_DOMAINS = "Manipulation.Domains.DeleteDomains.sql";
    /// <summary>
    /// The nameof-based names tie these SQL resource files to the method names below.
    /// </summary>
    public const string SQLFILE_GET_TITLE_EXISTING_NUMBERS = $"Select.Domains.{nameof(GetTitleExistingNumbers)}.sql";
    public const string SQLFILE_GET_TITLE_EXISTING_NUMBERS_FOR_DUPLICATE = $"Select.Domains.{nameof(GetTitleExistingNumbersForDuplicate)}.sql";
    private readonly IMapper mapper;

    public DomainRepository(RepositoryDbContext context, IMapper mapper) : base(context)
    {
        this.mapper = mapper;
    }

    /// <summary>
    /// Shared projection behind the menu methods, so they all select the same five columns and stay
    /// composable until a caller runs them.
    /// </summary>
    private IQueryable<DomainForMenuObject> GetDomainsForMenuQueryable()
    {
        return table
            .Select(domain => new DomainForMenuObject
            {
                Id = domain.DomainId,
                Type = domain.Type,
                Title = domain.Title,
                DescriptionPlain = domain.DescriptionPlain,
                WorkflowStatusId = domain.WorkflowStatusId
            });
    }

    public DomainForMenuObject GetDomainForMenu(int domainId)
    {
        return GetDomainsForMenuQueryable()
            .FirstOrDefault(domain => domain.Id == domainId);
    }

    public List<DomainForMenuObject> GetAllDomainsForMenu()
    {
        return GetDomainsForMenuQueryable()
            .OrderBy(domain => domain.Title)
            .ToList();
    }

    public async Task<List<DomainForMenuObject>> GetAllDomainsForMenuAsync()
    {
        return await GetDomainsForMenuQueryable()
            .OrderBy(domain => domain.Title)
            .ToListAsync();
    }

    public List<DomainObjectWithoutDescription> GetAllDomainsWithoutDescriptionByType(string type)
    {
        return table
            .Where(domain => domain.Type == type)
            .ProjectTo<DomainObjectWithoutDescription>(mapper.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// The filter runs on the projected Id, which ProjectTo maps from DomainId, so it is still part
    /// of the SQL query.
    /// </summary>
    public DomainObject GetDomainById(int domainId)
    {
        return table
            .ProjectTo<DomainObject>(mapper.ConfigurationProvider)
            .FirstOrDefault(domain => domain.Id == domainId);
    }

    public List<DomainObject> GetDomainsObjectsByIDs(List<int> domainIDs)
    {
        // Null ids throw; an empty list returns an empty result.
        ArgumentNullException.ThrowIfNull(domainIDs, nameof(domainIDs));

        return table
            .Where(x => domainIDs.Contains(x.DomainId))
            .ProjectTo<DomainObject>(mapper.ConfigurationProvider)
            .ToList();
    }

    public List<DomainObject> GetDomainObjects()
    {
        return table
            .ProjectTo<DomainObject>(mapper.ConfigurationProvider)
            .ToList();
    }

    public void UpdateDomain(Domain domain, string userName)
    {
        ArgumentNullException.ThrowIfNull(domain, nameof(domain));

        // AsTracking makes the loaded entity tracked, so the assignments below are recorded as
        // changes for the next save.
        Domains domainToUpdate = table
            .AsTracking()
            .FirstOrDefault(d => d.DomainId == domain.Id);

        // An unknown id leaves everything unchanged and reports nothing.
        if (domainToUpdate == null) return;

        domainToUpdate.Type = domain.Type;
        domainToUpdate.Title = domain.Title;
        domainToUpdate.WorkflowStatusId = domain.WorkflowStatusId;
        domainToUpdate.ModifiedBy = userName;

        // A null description keeps the stored value.
        if (domain.Description != null)
        {
            domainToUpdate.Description = domain.Description;
        }

        // DescriptionSearch keeps a lower-cased copy of the plain text next to it.
        if (domain.DescriptionPlain != null)
        {
            domainToUpdate.DescriptionPlain = domain.DescriptionPlain;
            domainToUpdate.DescriptionSearch = domain.DescriptionPlain.ToLower();
        }

        // Each custom field value goes into the Fields slot given by the number after the first
        // five characters of its name. For example, "field3" gives 3 and writes Fields[2]. A name
        // whose suffix is not a positive number is skipped.
        foreach (var item in domain.CustomFields)
        {
            string fieldName = item.Value?.CustomField?.FieldName ?? item.Key.ToLower();
            if (int.TryParse(fieldName.Substring(5, fieldName.Length - 5), out int id) &&
                id > 0)
            {
                domainToUpdate.Fields[id - 1] = item.Value?.Value;
            }
        }
    }

    /// <summary>
    /// Writes the one value into the named property (fieldName is the property name, e.g.
    /// "Title" or "Field3") of every listed domain, straight to the database.
    /// </summary>
    public void BulkCopyDomainUpdate(List<int> ids, string value, string fieldName)
    {
        if (ids == null || ids.Count == 0)
            return;

        string userName = LoginStrategy.GetUserName();
        // EF.Property picks the column by the runtime fieldName, so every listed domain gets the
        // same value and ModifiedBy in one statement.
        UpdateWhere(domain => ids.Contains(domain.DomainId),
            setters => setters.SetProperty(domain => EF.Property<string>(domain, fieldName), value)
                .SetProperty(domain => domain.ModifiedBy, userName));
    }

    /// <summary>
    /// Same operation as UpdateDomainsWorkflowStatus, reached under the bulk-copy name.
    /// </summary>
    public void BulkCopyDomainWorkflowStatusIdUpdate(List<int> ids, int value)
    {
        UpdateDomainsWorkflowStatus(ids, value);
    }

    /// <summary>
    /// Writes the new workflow status of the listed domains straight to the database.
    /// </summary>
    public void UpdateDomainsWorkflowStatus(List<int> domainsIds, int newWorkflowStatusId)
    {
        if (domainsIds == null || domainsIds.Count == 0)
            return;

        string userName = LoginStrategy.GetUserName();
        UpdateWhere(domain => domainsIds.Contains(domain.DomainId),
            setters => setters.SetProperty(domain => domain.WorkflowStatusId, newWorkflowStatusId)
                .SetProperty(domain => domain.ModifiedBy, userName));
    }

    /// <summary>
    /// Gives every listed domain the new type, straight in the database.
    /// </summary>
    public void UpdateDomainsType(int[] domainsIds, string newType)
    {
        if (domainsIds == null || domainsIds.Length == 0)
            return;

        string userName = LoginStrategy.GetUserName();
        UpdateWhere(domain => domainsIds.Contains(domain.DomainId),
            setters => setters.SetProperty(domain => domain.Type, newType)
                .SetProperty(domain => domain.ModifiedBy, userName));
    }

    /// <summary>
    /// The domains the object (objectId of objectType) is linked to.
    /// </summary>
    public List<DomainObjectWithoutDescription> GetDomainsWithoutDescriptionByObject(int objectId, string objectType)
    {
        // Any over DomainLinks becomes an EXISTS subquery, so only domains that have a matching
        // link row are returned.
        return table
            .Where(domain => context.DomainLinks.Any(link => link.DomainId == domain.DomainId
                && link.ObjectId == objectId
                && link.ObjectType == objectType))
            .ProjectTo<DomainObjectWithoutDescription>(mapper.ConfigurationProvider)
            .ToList();
    }

    /// <summary>
    /// Changes the tracked entity only; the new title reaches the database when the context is
    /// saved.
    /// </summary>
    public void UpdateDomainTitle(int domainId, string newTitle)
    {
        Domains domain = context.Domains
            .AsTracking()
            .FirstOrDefault(domain => domain.DomainId == domainId);
        if (domain != null)
        {
            domain.Title = newTitle;
        }
    }

    public override void Delete(IEnumerable<int> domainsIds)
    {
        ArgumentNullException.ThrowIfNull(domainsIds, nameof(domainsIds));

        // The ids are joined into the query text. For example, [4, 7] becomes "4,7" in place of
        // IDS, and the statement runs immediately.
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_DELETE_DOMAINS)
            .ReplaceCustomParameter("IDS", string.Join(',', domainsIds))
            .GetQuery();

        context.Database.ExecuteSqlRaw(query);
    }

    public List<string> GetTitleExistingNumbersForDuplicate(string title)
    {
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_GET_TITLE_EXISTING_NUMBERS_FOR_DUPLICATE).GetQuery();

        return context.Database.SqlQueryRaw<string>(query,
            new SqlParameter("@new_container_base_name", title)).ToList();
    }

    /// <summary>
    /// Same as the duplicate variant but with the other SQL file; the title goes in under the same
    /// parameter name.
    /// </summary>
    public List<string> GetTitleExistingNumbers(string title)
    {
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_GET_TITLE_EXISTING_NUMBERS).GetQuery();

        return context.Database.SqlQueryRaw<string>(query,
            new SqlParameter("@new_container_base_name", title)).ToList();
    }
}

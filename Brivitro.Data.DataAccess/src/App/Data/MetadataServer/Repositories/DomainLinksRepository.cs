/*
 * Reads and writes DomainLinks rows, each tying a domain id to an object id and a text object
 * type. It uses three routes: LINQ queries on the base table, SQL files run through the context,
 * and calls into the shared Commands layer. AutoMapper projects rows into result objects inside
 * the query. Commands calls and raw SQL hit the database at once. UpdateLinksToObject only stages
 * additions and removals, which stay pending until the context is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.Base;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories;

public sealed class DomainLinksRepository : Repository<DomainLinks>, IDomainLinksRepository
{
    /// <summary>
    /// The file names are built with nameof, so renaming these methods also changes the SQL
    /// resource name that SqlFileReader looks for.
    /// </summary>
    private const string SQLFILE_DUPLICATE_DOMAIN_LINKS = $"Manipulation.Domains.{nameof(DuplicateDomainLinks)}.sql";
    private const string SQLFILE_GET_DOMAIN_LINKED_OBJECT_WITH_NESTED = "Select.Domains.GetDomainLinkedObjectsWithNested.sql";
    private const string SQLFILE_GET_DOMAIN_LINKED_OBJECTS = $"Select.Domains.{nameof(GetDomainLinkedObjects)}.sql";
    private readonly IMapper mapper;

    public DomainLinksRepository(RepositoryDbContext repositoryDbContext, IMapper mapper) : base(repositoryDbContext)
    {
        this.mapper = mapper;
    }

    /// <summary>
    /// ProjectTo turns the mapping into part of the SQL, so only the mapped columns are read for
    /// the links of this domain.
    /// </summary>
    public List<LinkedObject> GetLinkedObjectsByDomainId(int domainId)
    {
        return table
            .Where(link => link.DomainId == domainId)
            .ProjectTo<LinkedObject>(mapper.ConfigurationProvider)
            .ToList();
    }

    public Task<List<ObjectWithLinkForDomainArea>> GetDomainExistingLinksByIdAsync(int domainId, CancellationToken cancellationToken)
    {
        return Commands.Select.Domains.GetDomainLinksByIdAsync(domainId, cancellationToken);
    }

    public List<int> GetLinkedObjectIDsByDomainIDsAndObjectType(List<int> domainIDs, SharedObjectTypeEnum.ObjectType objectType)
    {
        // A null list returns an empty list without querying. An empty list still runs a query,
        // which matches nothing.
        if (domainIDs == null)
        {
            return new List<int>();
        }

        // The enum is converted to its stored text form, because ObjectType is kept as a string
        // column.
        List<int> toReturn = table
            .Where(link => domainIDs.Contains(link.DomainId)
                           && link.ObjectType == SharedObjectTypeEnum.TypeToString(objectType))
            .Select(link => link.ObjectId)
            .ToList();

        return toReturn;
    }

    /// <summary>
    /// Rejects a null collection before the Commands layer runs the save for the domain.
    /// </summary>
    public void ProcessSavingDataLinks(int domainId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectsWithLink)
    {
        ArgumentNullException.ThrowIfNull(objectsWithLink, nameof(objectsWithLink));

        Commands.Manipulation.Domains.ProcessSavingDataLinks(domainId, objectsWithLink);
    }

    public IEnumerable<ObjectType> GetObjectTypesByDomainIDs(List<int> domainIDs)
    {
        // A null or empty id list returns an empty array without touching the database.
        if (domainIDs.IsNullOrEmpty())
        {
            return Array.Empty<ObjectType>();
        }

        // ToList ends the database part, and the string-to-enum conversion then runs in memory.
        // Text that StringToType cannot map becomes the enum's default value. The result has no
        // Distinct, so a type repeats once per matching link.
        return table
            .Where(link => domainIDs.Contains(link.DomainId))
            .Select(link => link.ObjectType)
            .ToList()
            .Select(objectType => SharedObjectTypeEnum.StringToType(objectType).GetValueOrDefault());
    }

    public void DeleteByDomainIdsAndObjectTypeAndObjectId(
        IList<int> domainIdsToDelete,
        string objectType,
        int objectId)
    {
        // Removes only links that match all three conditions. For example, domains {2, 5} with
        // object 40 of the given type delete at most the rows (2, type, 40) and (5, type, 40).
        DeleteWhere(link => domainIdsToDelete.Contains(link.DomainId) && link.ObjectType == objectType
                                                                      && link.ObjectId == objectId);
    }
    public List<AreaDomainLinkedObject> GetDomainLinkedObjects(int domainId)
    {
        // The DATABASES_CLASSES placeholder is replaced in the query text with the class list from
        // SharedDatabaseClassEnum, and the domain id then goes in as a parameter.
        string query = new SqlFileReader()
            .ReadSqlFile(SQLFILE_GET_DOMAIN_LINKED_OBJECTS)
            .ReplaceCustomParameter("DATABASES_CLASSES", SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable())
            .GetQuery();

        return context.AreaDomainLinkedObjects
            .FromSqlRaw(query, new SqlParameter("@domain_id", domainId))
            .ToList();
    }
    
    /// <summary>
    /// Runs the nested-area SQL file with the same placeholder substitution as
    /// GetDomainLinkedObjects.
    /// </summary>
    public List<AreaDomainLinkedObject> GetDomainLinkedObjectsWithNestedAreas(int areaId)
    {
        string query = new SqlFileReader()
            .ReadSqlFile(SQLFILE_GET_DOMAIN_LINKED_OBJECT_WITH_NESTED)
            .ReplaceCustomParameter("DATABASES_CLASSES", SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable())
            .GetQuery();

        // The area id is bound to the @domain_id name that the SQL file expects.
        return context.AreaDomainLinkedObjects
            .FromSqlRaw(query, new SqlParameter("@domain_id", areaId))
            .ToList();
    }

    /// <summary>
    /// Rejects a null array before handing the links to the Commands layer for insertion.
    /// </summary>
    public void BulkInsertDomainLinks(LinkedObject[] domainLinks)
    {
        ArgumentNullException.ThrowIfNull(domainLinks, nameof(domainLinks));

        Commands.Manipulation.Domains.InsertDomainLinks(domainLinks);
    }

    public void DuplicateDomainLinks(int copiedDomainId, int newDomainId)
    {
        string query = new SqlFileReader()
            .ReadSqlFile(SQLFILE_DUPLICATE_DOMAIN_LINKS)
            .GetQuery();

        // Runs at once, outside the change tracker. The current login name is recorded as both
        // creator and modifier of the copied links.
        context.Database.ExecuteSqlRaw(query, new SqlParameter("@new_domain_id", newDomainId),
            new SqlParameter("@copied_domain_id", copiedDomainId),
            new SqlParameter("@created_by", LoginStrategy.GetUserName()),
            new SqlParameter("@modified_by", LoginStrategy.GetUserName()));
    }

    public Task<List<ObjectWithLinkForDomainArea>> GetObjectsWithDataLinksAsync(
        int domainId,
        string filter,
        IEnumerable<string> types,
        int? maxResultsCount,
        CancellationToken cancellationToken)
    {
        return Commands.Select.Domains.GetObjectsWithDataLinksAsync(domainId, filter, types, maxResultsCount,
            cancellationToken);
    }

    /// <summary>
    /// Only entries whose ObjectType is BusinessArea are acted on; their Id is taken as the domain
    /// id to link to or unlink from this object.
    /// </summary>
    public void UpdateLinksToObject(int objectId, string objectType, IEnumerable<IDomainsAreasLinkSelectable> objectsWithLink)
    {
        // Builds one new DomainLinks row per entry marked IsForAdding.
        var domainsToLink = objectsWithLink
            .Where(link => link.IsForAdding 
                           && link.ObjectType == ObjectType.BusinessArea)
            .Select(link => new DomainLinks
            {
                DomainId = link.Id,
                ObjectId = objectId,
                ObjectType = objectType
            });

        // AddRange enumerates the projection here and stages the new rows on the context without
        // saving them.
        table.AddRange(domainsToLink);

        // Collects the domain ids marked IsForRemoving.
        List<int> domainsToUnlink = objectsWithLink
            .Where(link => link.IsForRemoving 
                           && link.ObjectType == ObjectType.BusinessArea)
            .Select(link => link.Id)
            .ToList();

        // Skips the lookup query when nothing is to be removed.
        if (domainsToUnlink.Count > 0)
        {
            var domainLinksToUnlink = table
                .Where(domainLink => domainLink.ObjectId == objectId
                                     && domainLink.ObjectType == objectType
                                     && domainsToUnlink.Contains(domainLink.DomainId))
                .ToList();

            // Removal is only staged, so the additions and the removals both take effect when the
            // context is saved.
            table.RemoveRange(domainLinksToUnlink);
        }
    }
}

/*
 * Reads and writes the links between areas and other objects, each link being an area id, an
 * object id and an object type stored as a string. Simple lookups are LINQ queries over the
 * inherited table set, with AutoMapper projections where a DTO is returned. Bulk inserts, saving
 * and one select go through the shared Commands layer, and the two linked-object listings run SQL
 * files through the context. UpdateLinksToObject only stages adds and removals on the context,
 * while DeleteByAreaIdAndObjectTypeAndObjectId deletes in the database at once.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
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
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class AreaLinksRepository : Repository<AreaLinks>, IAreaLinksRepository
{
    private readonly IMapper mapper;

    public AreaLinksRepository(RepositoryDbContext repositoryDbContext, IMapper mapper) : base(repositoryDbContext)
    {
        this.mapper = mapper;
    }

    public IEnumerable<LinkedObject> GetLinkedObjectsByAreaId(int areaId)
    {
        // ProjectTo puts the mapping into the SQL select, so only the columns LinkedObject needs
        // are read, and ToList runs the query before returning.
        return table.Where(l => l.AreaId == areaId).ProjectTo<LinkedObject>(mapper.ConfigurationProvider).ToList();
    }

    public void BulkInsertAreaLinks(LinkedObject[] duplicatedAreaLinks)
    {
        // A null or empty array returns early, so the command layer is never called with nothing
        // to insert.
        if (duplicatedAreaLinks.IsNullOrEmpty())
            return;

        Commands.Manipulation.Areas.InsertAreaLinks(duplicatedAreaLinks);
    }

    public async Task<List<ObjectWithLinkForDomainArea>> GetAreaExistingLinksByIdAsync(int areaId,
        CancellationToken cancellationToken)
    {
        return await Commands.Select.Areas.GetAreaLinksByIdAsync(areaId, cancellationToken);
    }

    public IEnumerable<AreaLinks> GetAreaLinksByIds(IEnumerable<int> ids)
    {
        // The ids are matched against AreaId, so these are area ids, not link ids; an empty input
        // returns without a database round trip.
        if (ids.IsNullOrEmpty())
            return Enumerable.Empty<AreaLinks>();

        return table.Where(l => ids.Contains(l.AreaId)).ToList();
    }

    public List<int> GetLinkedObjectIDsByAreaIDsAndObjectType(List<int> areaIDs, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (areaIDs.IsNullOrEmpty())
            return new List<int>();

        // The enum is turned into its string form because the column stores text. There is no
        // Distinct, so an object linked to two of the given areas appears twice.
        return table.Where(l => areaIDs.Contains(l.AreaId) && l.ObjectType == SharedObjectTypeEnum.TypeToString(objectType))
                    .Select(l => l.ObjectId)
                    .ToList();
    }

    public void ProcessSavingDataLinks(int areaId, IEnumerable<ObjectWithLinkForDomainAreaExtended> objectsWithLink)
    {
        Commands.Manipulation.Areas.ProcessSavingDataLinks(areaId, objectsWithLink);

    }

    public IEnumerable<SharedObjectTypeEnum.ObjectType> GetObjectTypesByAreaIDs(List<int> areaIDs)
    {
        if (areaIDs.IsNullOrEmpty())
        {
            return Array.Empty<SharedObjectTypeEnum.ObjectType>();
        }

        // StringToType cannot be translated to SQL, so the strings are loaded first and converted
        // in memory. A stored string it does not recognise becomes the enum's default value, and
        // one entry comes back per link row, duplicates included.
        return table.Where(l => areaIDs.Contains(l.AreaId)).Select(l => l.ObjectType).ToList().Select(t => SharedObjectTypeEnum.StringToType(t) ?? default);
    }

    public void DeleteByAreaIdAndObjectTypeAndObjectId(int areaId, string objectType, int objectId)
    {
        // ExecuteDelete runs the DELETE straight away and bypasses the change tracker, so no save
        // is needed and already tracked AreaLinks entities are not updated.
        table.Where(l => l.AreaId == areaId && l.ObjectType == objectType && l.ObjectId == objectId).ExecuteDelete();
    }

    public List<AreaDomainLinkedObject> GetAreaLinkedObjects(int areaId)
    {
        var sqlFileReader = new SqlFileReader();
        string query = sqlFileReader.ReadSqlFile("Select.Areas.GetAreaLinkedObjects.sql")
            .ReplaceCustomParameter("DATABASES_CLASSES", SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable())
            .GetQuery();
        // The query text comes from a named SQL file with DATABASES_CLASSES replaced by the class
        // list from SharedDatabaseClassEnum; the area id travels as a SqlParameter rather than
        // being written into the text.
        return context.AreaDomainLinkedObjects
            .FromSqlRaw(query, new SqlParameter("@area_id", areaId))
            .ToList();
    }
    public List<AreaDomainLinkedObject> GetAreaLinkedObjectsWithNestedAreas(int areaId)
    {
        var sqlFileReader = new SqlFileReader();
        string query = sqlFileReader.ReadSqlFile("Select.Areas.GetAreaLinkedObjectsWithNested.sql")
            .ReplaceCustomParameter("DATABASES_CLASSES", SharedDatabaseClassEnum.GetListOfClassesStoredInDatabasesTable())
            .GetQuery();
        // Same as GetAreaLinkedObjects but with the SQL file for nested areas.
        return context.AreaDomainLinkedObjects
            .FromSqlRaw(query, new SqlParameter("@area_id", areaId))
            .ToList();
    }

    public void UpdateLinksToObject(int objectId, string objectType, IEnumerable<IDomainsAreasLinkSelectable> objectsWithLink)
    {
        // Only entries whose type is Area take part, and the entry's Id is used as the area id of
        // the new link. The sequence is deferred and is enumerated once by AddRange.
        var linksToBeAdded = objectsWithLink
            .Where(link => link.IsForAdding && link.ObjectType == SharedObjectTypeEnum.ObjectType.Area)
            .Select(link => new AreaLinks
            {
                AreaId = link.Id, 
                ObjectId = objectId, 
                ObjectType = objectType
            });

        // AddRange and RemoveRange only mark entities on the context; nothing reaches the database
        // until the context is saved.
        table.AddRange(linksToBeAdded);

        var areasToUnlink = objectsWithLink
        .Where(link => link.IsForRemoving && link.ObjectType == SharedObjectTypeEnum.ObjectType.Area)
        .Select(link => link.Id).ToList();

        // The removal query runs only when there is something to unlink, saving a round trip. It
        // reads existing rows from the database, matching on object id, object type and area id.
        if (areasToUnlink.Count > 0)
        {
            var domainLinksToBeRemoved = table.Where(domainLink => domainLink.ObjectId == objectId && domainLink.ObjectType == objectType && areasToUnlink.Contains(domainLink.AreaId)).ToList();
            this.table.RemoveRange(domainLinksToBeRemoved);
        }

    }
}

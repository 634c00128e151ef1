/*
 * Reads, inserts, updates and deletes glossary mappings, which link a term to an object and
 * optionally to one element of it. Reads go through the shared glossary select commands, and
 * GetDataLinks also sorts the results and fills in display text. Inserts and the two update
 * methods only stage changes on the context, so nothing is written until the context is saved. The
 * RemoveGlossaryMappings overloads use ExecuteDelete, which deletes rows in the database at once
 * without waiting for a save. Created-by and modified-by values come from the login user name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Base.Commands.Executing;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed class GlossaryMappingsRepository : Repository<GlossaryMappings>, IGlossaryMappingsRepository
{
    public GlossaryMappingsRepository(RepositoryDbContext context) : base(context)
    {
    }

    /// <summary>
    /// Every mapping of this object (its id and type) is changed. Changes reach the database only
    /// when the context is saved.
    /// </summary>
    public void UpdateGlossaryMappingObjectType(int objectId, SharedObjectTypeEnum.ObjectType objectType, SharedObjectTypeEnum.ObjectType newObjectType)
    {
        // Tracking is required so the property changes below are picked up on save. Objects of
        // other kinds have ids of their own, so the type is matched too.
        string type = SharedObjectTypeEnum.TypeToString(objectType);
        List<GlossaryMappings> glossaryMappings = table
            .AsTracking()
            .Where(x => x.ObjectId == objectId && x.ObjectType == type)
            .ToList();

        foreach (GlossaryMappings glossaryMapping in glossaryMappings)
        {
            glossaryMapping.ObjectType = SharedObjectTypeEnum.TypeToString(newObjectType);
            // Each matched row is stamped with the current user as well as the new type.
            glossaryMapping.ModifiedBy = LoginStrategy.GetUserName();
        }
    }

    /// <summary>
    /// Passes every filter straight to the glossary select command; the repository adds no logic of
    /// its own here.
    /// </summary>
    public List<T> GetTermsAndTermLinks<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType)
            where T : TermObjectWithLink, new()
        => Commands.Select.Glossaries.GetTermsAndTermLinks<T>(termId, objectId, elementId, objectType, elementType);

    /// <summary>
    /// The asynchronous form of the method above, with the cancellation token passed through to the
    /// command.
    /// </summary>
    public async Task<List<T>> GetTermsAndTermLinksAsync<T>(int? termId, int? objectId, int? elementId, string objectType, string elementType, CancellationToken cancellationToken)
        where T : TermObjectWithLink, new()
        => await Commands.Select.Glossaries.GetTermsAndTermLinks<T>(termId, objectId, elementId, objectType, elementType, cancellationToken);

    public List<T> GetDataLinks<T>(int? termId, int? objectId, string objectType, bool applyWithShowSchemaOrdering = false)
        where T : DataLinkObjectExtended, new()
    {
        // The command result is copied into a new list, which the sorting and display loop below
        // then work on.
        List<T> links = new(Commands.Select.Glossaries.GetDataLinks<T>(termId, objectId, objectType));

        // The two orders differ only in their second key: ObjectSchemaShowSchema in one branch and
        // ObjectSchema in the other. The rest sort by documentation title, object name, element
        // name, term type sort and term title.
        if (applyWithShowSchemaOrdering)
        {
            links = links
            .OrderBy(link => link.ObjectDocumentationTitle)
            .ThenBy(link => link.ObjectSchemaShowSchema)
            .ThenBy(link => link.ObjectNameWithTitle)
            .ThenBy(link => link.ElementName)
            .ThenBy(link => link.TermTypeSort)
            .ThenBy(link => link.TermTitle)
            .ToList();
        }
        else
        {
            links = links
             .OrderBy(link => link.ObjectDocumentationTitle)
             .ThenBy(link => link.ObjectSchema)
             .ThenBy(link => link.ObjectNameWithTitle)
             .ThenBy(link => link.ElementName)
             .ThenBy(link => link.TermTypeSort)
             .ThenBy(link => link.TermTitle)
             .ToList();
        }

        // The stored type string is parsed to the enum and turned back into its singular display
        // text.
        links.ForEach(
            link => link.LinkedObjectTypeForDisplay = SharedObjectTypeEnum.TypeToStringForSingle(SharedObjectTypeEnum.StringToType(link.LinkedObjectType)));
        return links;
    }


    /// <summary>
    /// Calls the full overload with a null object id and object type, so only the term id is passed
    /// as a filter.
    /// </summary>
    public List<T> GetDataLinks<T>(int termId, bool applyWithShowSchemaOrdering = false)
        where T : DataLinkObjectExtended, new()
        => GetDataLinks<T>(termId, null, null, applyWithShowSchemaOrdering);


    /// <summary>
    /// Not declared async, because C# does not allow out parameters on async methods; the command
    /// is handed back through out while the task is returned as is. The null argument is passed
    /// through to the command unchanged.
    /// </summary>
    public Task<List<ObjectWithDataLinkExtended>> GetObjectsWithDataLinksAsync(int? termId, string name, bool mappedOnly, 
        IEnumerable<SharedObjectTypeEnum.ObjectType> types, int? maxResultsCount, bool getColumnsAndParameters,
        out ICommandExtended command)
        => Commands.Select.Glossaries.GetObjectsWithDataLinks<ObjectWithDataLinkExtended>
            (termId, name, mappedOnly, null, types, maxResultsCount, getColumnsAndParameters, out command);

    public bool InsertDataLink(IGlossaryMappingInsertable item)
    {
        // TermId must also have a value, because the .Value read below throws if it is null.
        ArgumentNullException.ThrowIfNull(item, nameof(item));

        // A matching link has the same term, object and object type, and either the same element
        // id or a null element type on both sides. Any returns false from the method without
        // adding anything. The check queries the database, so links added but not yet saved are
        // not seen by it.
        if (table.Any(link => link.TermId == item.TermId && link.ObjectId == item.ObjectId && link.ObjectType == item.ObjectType &&
                              (link.ElementId == item.ElementId || (link.ElementType == null && item.ElementType == null))))
            return false;

        GlossaryMappings mapping = new()
        {
            TermId = item.TermId.Value,
            ObjectId = item.ObjectId,
            ObjectType = item.ObjectType,
            ElementId = item.ElementId,
            ElementType = item.ElementType,
            CreatedBy = LoginStrategy.GetUserName(),
            ModifiedBy =  LoginStrategy.GetUserName()
        };

        // Only staged on the context; true means a new link was staged, not that it has been
        // written.
        table.Add(mapping);
        return true;
    }
    
    public List<T> GetLinkableObjects<T>(int? objectId, string objectType, string elementType) 
        where T : LinkableObject, new()
        => Commands.Select.Glossaries.GetLinkableObjects<T>(objectId, objectType, elementType);

    /// <summary>
    /// Staged like InsertDataLink, but without its check for an existing link.
    /// </summary>
    public void AddGlossaryMappings(GlossaryMappings[] mappings)
    {
        table.AddRange(mappings);
    }

    /// <summary>
    /// idsToDelete holds term ids, not mapping ids: this removes one element's links to those
    /// terms. If the list is empty, no row matches and nothing is deleted.
    /// </summary>
    public void RemoveGlossaryMappings(int objectId, string objectType, int elementId, string elementType, List<int> idsToDelete)
    {
        table.Where(mapping => mapping.ObjectId == objectId &&
                               mapping.ObjectType == objectType &&
                               mapping.ElementId == elementId &&
                               mapping.ElementType == elementType &&
                               idsToDelete.Contains(mapping.TermId))
            .ExecuteDelete();
    }
    
    /// <summary>
    /// Deletes by primary key; unlike the overload above it ignores the object and element.
    /// </summary>
    public void RemoveGlossaryMappings(IList<int> mappingIds)
    {
        table.Where(mapping => mappingIds.Contains(mapping.MappingId))
            .ExecuteDelete();
    }

    /// <summary>
    /// Keys are mapping ids and values are the new descriptions; the user name is read once for the
    /// whole batch.
    /// </summary>
    public void UpdateGlossaryMappings(IDictionary<int, string> items)
    {
        var userName = LoginStrategy.GetUserName();
        List<int> mappingIds = items.Keys.ToList();
        // Tracking is needed so the changed descriptions are saved. Keys with no matching row are
        // skipped, and each loaded row's id is a key, so the lookup below always finds a value.
        var glossaryMappings = table.AsTracking()
            .Where(mapping => mappingIds.Contains(mapping.MappingId)).ToList();
        foreach (var link in glossaryMappings)
        {
            link.Description = items[link.MappingId];
            link.ModifiedBy = userName;
        }
    }
}

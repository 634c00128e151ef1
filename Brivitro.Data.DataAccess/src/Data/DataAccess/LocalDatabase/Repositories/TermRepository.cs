/*
 * Reads and writes glossary terms. Every read starts from one base query that includes each term's
 * glossary (Database) and Type. Callers add filters by glossary, type, parent, or domain and area
 * links, and AutoMapper's ProjectTo turns the rows into DTOs inside the SQL query. Domain and area
 * filters look up link tables whose ObjectType equals the string form of the GlossaryTerms object
 * type. Writes happen in three ways: changing tracked entities, calling the base class's
 * UpdateWhere, or running raw SQL loaded by SqlFileReader from named SQL files, with placeholders
 * replaced and values passed as SqlParameters. Every write method supplies
 * LoginStrategy.GetUserName() as the modifier.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using EFCore.BulkExtensions;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories;

public sealed partial class TermRepository : Repository<GlossaryTerms>, ITermRepository
{
    /// <summary>
    /// Its ConfigurationProvider drives every ProjectTo call below, so each DTO type used there
    /// needs a mapping from GlossaryTerms in that configuration.
    /// </summary>
    private readonly IMapper mapper;

    public TermRepository(Brivitro.Repository.EntityFrameworkModel.Context.RepositoryDbContext context, IMapper mapper) : base(context)
    {
        this.mapper = mapper;
    }

    /// <summary>
    /// Callers add Where clauses to this IQueryable, so each read still runs as a single SQL
    /// statement when ToList, FirstOrDefault or ToListAsync executes it.
    /// </summary>
    private IQueryable<GlossaryTerms> TermWithGlossaryAndTypeQuery()
    {
        return table.Include(term => term.Database).Include(term => term.Type);
    }

    public List<TermObject> GetAllTerms()
    {
        // Has no filter, so it loads the terms of every glossary in one list.
        return TermWithGlossaryAndTypeQuery().ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetAllTermsByGlossary(int databaseId)
    {
        // The DatabaseId column holds the glossary a term belongs to, so the databaseId argument
        // is compared with it directly.
        return TermWithGlossaryAndTypeQuery().Where(x => x.DatabaseId == databaseId).ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetAllTermsByType(int termTypeId)
    {
        return TermWithGlossaryAndTypeQuery().Where(term => term.TypeId == termTypeId).ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetAllTermsByTypeAndGlossary(int glossaryId, int termTypeId)
    {
        // Takes the glossary id first and the type id second; a term must match both.
        return TermWithGlossaryAndTypeQuery().Where(term => term.TypeId == termTypeId && term.DatabaseId == glossaryId).ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }
    public TermForMenuObject GetTermForMenu(int termId)
    {
        // The filter runs on the projected Id after ProjectTo, and the result is null when no term
        // has that id.
        TermForMenuObject termForMenuObjects = TermWithGlossaryAndTypeQuery().ProjectTo<TermForMenuObject>(mapper.ConfigurationProvider).
            FirstOrDefault(term => term.Id == termId);
        return termForMenuObjects;
    }
    public List<TermForMenuObject> GetAllTermsForMenu()
    {
        return TermWithGlossaryAndTypeQuery().ProjectTo<TermForMenuObject>(mapper.ConfigurationProvider).ToList();
    }
    public async Task<List<TermForMenuObject>> GetAllTermsForMenuAsync()
    {
        // Async form of GetAllTermsForMenu; it takes no cancellation token.
        return await TermWithGlossaryAndTypeQuery().ProjectTo<TermForMenuObject>(mapper.ConfigurationProvider).ToListAsync();
    }

    public List<TermForMenuObject> GetAllTermsForMenuByGlossaryId(int glossaryId)
    {
        return TermWithGlossaryAndTypeQuery()
            .Where(term => term.DatabaseId == glossaryId)
            .ProjectTo<TermForMenuObject>(
                mapper.ConfigurationProvider).ToList();
    }
    public List<TermDocObject> GetGlossaryEntriesDoc(int databaseId,
        IEnumerable<TermTypeObject> excludedTypes, bool withOther)
    {
        // Reads every type code from GlossaryTermTypes and passes it along with the codes of the
        // excluded types; withOther is passed on unchanged. A null excludedTypes throws in Select
        // before any query runs.
        return Commands.Select.Glossaries.GetTermsDoc(databaseId, context.GlossaryTermTypes.Select(termType => termType.Code).ToArray(),
            excludedTypes.Select(termType => termType.Code).ToArray(), withOther);
    }

    public List<TermObject> GetRootTerms(int databaseId)
    {
        // A null ParentId marks a top-level term in the glossary's tree.
        return TermWithGlossaryAndTypeQuery().Where(term => term.DatabaseId == databaseId && term.ParentId == null)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetChildTerms(int parentId)
    {
        // Returns only direct children; deeper descendants need further calls, one per level.
        return TermWithGlossaryAndTypeQuery().Where(term => term.ParentId == parentId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public TermObject GetTerm(int termId)
    {
        // Filters on the projected TermId and returns null when there is no match.
        return TermWithGlossaryAndTypeQuery().ProjectTo<TermObject>(mapper.ConfigurationProvider).FirstOrDefault(term => term.TermId == termId);
    }

    public List<TermObject> GetTermsByIds(int[] termsIds)
    {
        // The array becomes an IN list in SQL, so an empty array gives an empty list.
        return TermWithGlossaryAndTypeQuery().Where(term => termsIds.Contains(term.TermId)).ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    #region Get terms for domains

    private IQueryable<GlossaryTerms> GetTermsByTypeForDomainQuery(int domainId, int termTypeId)
    {
        // Link rows carry an ObjectId plus an ObjectType string; matching on this string keeps
        // links of other object kinds that share the same ObjectId out of the result.
        var termEnum = SharedObjectTypeEnum.ObjectType.GlossaryTerms.TypeToString();

        // A term qualifies only through a link made directly on this domain; links on the domain's
        // areas are not considered here. The type filter applies as well.
        return TermWithGlossaryAndTypeQuery()
            .Where(term => context.DomainLinks.Where(
                               domainLink => domainLink.DomainId == domainId && domainLink.ObjectType == termEnum)
                           .Select(domainLink => domainLink.ObjectId).Contains(term.TermId)
                           && term.TypeId == termTypeId);
    }

    public List<TermObject> GetTermsByTypeForDomain(int domainId, int termTypeId)
    {
        return GetTermsByTypeForDomainQuery(domainId, termTypeId).ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetTermsByTypeAndDocumentationForDomain(int domainId, int termTypeId, int documentationId)
    {
        // Adds a glossary filter on top of the domain and type filter, so all three conditions
        // must hold.
        return GetTermsByTypeForDomainQuery(domainId, termTypeId)
            .Where(term => term.DatabaseId == documentationId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    /// <summary>
    /// Like the domain query, but a term linked to any area of the domain also counts, at any
    /// depth, since every area carries the id of its domain.
    /// </summary>
    private IQueryable<GlossaryTerms> GetTermsByTypeForDomainIncludeNestedAreasQuery(int domainId, int termTypeId)
    {
        var termEnum = SharedObjectTypeEnum.ObjectType.GlossaryTerms.TypeToString();

        return TermWithGlossaryAndTypeQuery()
            .Where(term => (context.DomainLinks.Where(
                                    domainLink => domainLink.DomainId == domainId && domainLink.ObjectType == termEnum)
                                .Select(domainLink => domainLink.ObjectId).Contains(term.TermId)
                            || context.AreaLinks.Where(
                                    areaLink => areaLink.ObjectType == termEnum && areaLink.Area.DomainId == domainId)
                                .Select(areaLink => areaLink.ObjectId).Contains(term.TermId))
                           && term.TypeId == termTypeId);
    }

    public List<TermObject> GetTermsByTypeForDomainIncludeNestedAreas(int domainId, int termTypeId)
    {
        return GetTermsByTypeForDomainIncludeNestedAreasQuery(domainId, termTypeId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetTermsByTypeAndDocumentationForDomainIncludeNestedAreas(int domainId, int termTypeId,
        int documentationId)
    {
        // Same match as the nested-areas domain query, limited further to terms whose glossary is
        // documentationId.
        return GetTermsByTypeForDomainIncludeNestedAreasQuery(domainId, termTypeId)
            .Where(term => term.DatabaseId == documentationId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    #endregion

    #region Get terms for areas

    private IQueryable<GlossaryTerms> GetTermsByTypeForAreaQuery(int areaId, int termTypeId)
    {
        var termEnum = SharedObjectTypeEnum.ObjectType.GlossaryTerms.TypeToString();

        // Counts only links made on this exact area; terms linked to its child areas are left out.
        return TermWithGlossaryAndTypeQuery()
            .Where(term => context.AreaLinks.Where(
                               areaLink => areaLink.AreaId == areaId && areaLink.ObjectType == termEnum)
                           .Select(areaLink => areaLink.ObjectId).Contains(term.TermId)
                           && term.TypeId == termTypeId);
    }
    public List<TermObject> GetTermsByTypeForArea(int areaId, int termTypeId)
    {
        return GetTermsByTypeForAreaQuery(areaId, termTypeId).ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }
    public List<TermObject> GetTermsByTypeAndDocumentationForArea(int areaId, int termTypeId, int documentationId)
    {
        return GetTermsByTypeForAreaQuery(areaId, termTypeId)
            .Where(x => x.DatabaseId == documentationId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    private IQueryable<GlossaryTerms> GetTermsByTypeForAreaIncludeNestedAreasQuery(int areaId, int termTypeId)
    {
        var termEnum = SharedObjectTypeEnum.ObjectType.GlossaryTerms.TypeToString();

        // The area set is the area itself, its direct children, and their children joined on
        // ParentAreaId (cast to int? to match the nullable column). It covers two levels below
        // areaId. Example: for area 5 with child 7, grandchild 9 and great-grandchild 11, term
        // links on 5, 7 and 9 count, and those on 11 do not. The query yields the ObjectId values
        // of term links in those areas.
        var areaIds = context.AreaLinks.Where(
                areaLink => areaLink.ObjectType == termEnum
                            && context.Areas.Where(area1 => area1.AreaId == areaId)
                                .Select(area1 => area1.AreaId)
                                .Union(context.Areas.Where(area2 => area2.ParentAreaId == areaId)
                                    .Select(area2 => area2.AreaId))
                                .Union(context.Areas.Where(area2 => area2.ParentAreaId == areaId).Join(context.Areas,
                                    area2 => (int?)area2.AreaId,
                                    area3 => area3.ParentAreaId,
                                    (area2, area3) => area3.AreaId))
                                .Contains(areaLink.AreaId))
            .Select(al => al.ObjectId);

        // ObjectIds from the area links are matched against TermId, and the type filter is applied
        // on top.
        return TermWithGlossaryAndTypeQuery()
            .Where(term => areaIds.Contains(term.TermId)
                           && term.TypeId == termTypeId);
    }

    public List<TermObject> GetTermsByTypeForAreaIncludeNestedAreas(int areaId, int termTypeId)
    {
        return GetTermsByTypeForAreaIncludeNestedAreasQuery(areaId, termTypeId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    public List<TermObject> GetTermsByTypeAndDocumentationForAreaIncludeNestedAreas(int areaId, int termTypeId,
        int documentationId)
    {
        return GetTermsByTypeForAreaIncludeNestedAreasQuery(areaId, termTypeId)
            .Where(term => term.DatabaseId == documentationId)
            .ProjectTo<TermObject>(mapper.ConfigurationProvider).ToList();
    }

    #endregion

    /// <summary>
    /// Names an SQL resource that SqlFileReader loads; the query text lives in that file, not in
    /// this class.
    /// </summary>
    private const string SQLFILE_GET_TERM_TITLE_EXISTING_NUMBERS = "Select.Glossaries.GetTermTitleExistingNumbers.sql";

    public List<string> GetTermTitleExistingNumbers(string baseName)
    {
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_GET_TERM_TITLE_EXISTING_NUMBERS).GetQuery();
        // baseName is bound as @base_name, and each row of the single-column result becomes one
        // string in the list.
        return context.Database.SqlQueryRaw<string>(query, new SqlParameter("@base_name", baseName)).ToList();
    }

    public void UpdateTerm(TermObject termObject)
    {
        ArgumentNullException.ThrowIfNull(termObject, nameof(termObject));

        // AsTracking makes the context track the loaded entity, so the assignments below become
        // pending changes. Nothing is saved in this method; the changes reach the database only
        // when the context saves. An unknown TermId returns silently.
        var entity = table.AsTracking().FirstOrDefault(t => t.TermId == termObject.TermId);
        if (entity is null)
        {
            return;
        }

        // A null TypeId or WorkflowStatusId means keep the stored value, but Title is always
        // overwritten, even when it is null.
        if (termObject.TypeId != null)
        {
            entity.TypeId = termObject.TypeId.Value;
        }
        if (termObject.WorkflowStatusId != null)
        {
            entity.WorkflowStatusId = termObject.WorkflowStatusId.Value;
        }

        entity.Title = termObject.Title;
        entity.ModifiedBy = LoginStrategy.GetUserName();

        if (termObject.Description != null)
        {
            entity.Description = termObject.Description;
        }

        // DescriptionSearch is kept as the lower-cased copy of DescriptionPlain (current culture),
        // and both change together only when a plain description is supplied.
        if (termObject.DescriptionPlain != null)
        {
            entity.DescriptionPlain = termObject.DescriptionPlain;
            entity.DescriptionSearch = termObject.DescriptionPlain.ToLower();
        }

        // Copies slots 0 to 99 of Fields one by one. Each slot is overwritten with whatever
        // termObject holds, so both Fields members must accept indices up to 99.
        for (int i = 0; i < 100; i++)
        {
            entity.Fields[i] = termObject.Fields[i];
        }
    }

    /// <summary>
    /// Writes the one value into the named property (fieldName is the property name, e.g.
    /// "Title" or "Field3") of every listed term, straight to the database.
    /// </summary>
    public void BulkUpdateTerms(List<int> ids, string value, string fieldName)
    {
        // Returns early when the list is null or empty (checked by IsNullOrEmpty), so no update is
        // issued.
        if (ids.IsNullOrEmpty())
            return;

        // The user name is read once, so every updated row gets the same ModifiedBy value.
        string userName = LoginStrategy.GetUserName();
        // EF.Property<string> picks the column by the string fieldName, so fieldName must name a
        // mapped string property of GlossaryTerms, or the update cannot be translated.
        UpdateWhere(term => ids.Contains(term.TermId),
            setters => setters.SetProperty(term => EF.Property<string>(term, fieldName), value)
                .SetProperty(term => term.ModifiedBy, userName));
    }

    /// <summary>
    /// Same pattern as BulkUpdateTerms, but with a fixed WorkflowStatusId column and an int value.
    /// </summary>
    public void BulkUpdateWorkflowStatusIdTerms(List<int> ids, int value)
    {
        if (ids.IsNullOrEmpty())
            return;

        string userName = LoginStrategy.GetUserName();
        UpdateWhere(term => ids.Contains(term.TermId),
            setters => setters.SetProperty(term => term.WorkflowStatusId, value)
                .SetProperty(term => term.ModifiedBy, userName));
    }

    /// <summary>
    /// Gives every listed term the new term type, straight in the database.
    /// </summary>
    public void UpdateTermsType(IEnumerable<int> termsIds, int newTermType)
    {
        // ToList lets a null sequence reach the early return as null, and turns a lazy sequence
        // into a concrete list before it is used in the query.
        List<int> ids = termsIds?.ToList();
        if (ids.IsNullOrEmpty())
            return;

        string userName = LoginStrategy.GetUserName();
        UpdateWhere(term => ids.Contains(term.TermId),
            setters => setters.SetProperty(term => term.TypeId, newTermType)
                .SetProperty(term => term.ModifiedBy, userName));
    }

    private const string SQLFILE_BULK_COPY_TERMS_UPDATE_SINGLE_TERM =
        "Manipulation.Glossaries.BulkCopyTermsUpdateSingleTerm.sql";
    public void BulkCopyTermsUpdateSingleTerm(int id, Dictionary<string, object> fieldNameWithValuePairs)
    {
        ArgumentNullException.ThrowIfNull(fieldNameWithValuePairs, nameof(fieldNameWithValuePairs));
        
        // Each dictionary key serves as both the column name and the parameter name, for example
        // Title becomes "Title = @Title,".
        string updateFields = GetFieldsForQuery(fieldNameWithValuePairs, out List<SqlParameter> sqlParameters);
        // The generated assignment lines replace the UPDATE_FIELDS placeholder in the SQL file's
        // text before execution.
        string updateQuery = new SqlFileReader().ReadSqlFile(SQLFILE_BULK_COPY_TERMS_UPDATE_SINGLE_TERM)
                                 .ReplaceCustomParameter("UPDATE_FIELDS", updateFields)
                                 .GetQuery();
        // These two parameters are added after the field parameters, so a dictionary key of
        // term_id or modified_by would clash with them.
        sqlParameters.Add(new SqlParameter("@term_id", id));
        sqlParameters.Add(new SqlParameter("@modified_by", LoginStrategy.GetUserName()));
        
        context.Database.ExecuteSqlRaw(updateQuery, sqlParameters.ToArray());
    }
    
    private static string GetFieldsForQuery(Dictionary<string, object> keyValuePairs, out List<SqlParameter> sqlParameters)
    {
        StringBuilder updateFieldsForQuery = new StringBuilder();
        sqlParameters = new List<SqlParameter>(keyValuePairs.Count);

        foreach (var keyValuePair in keyValuePairs)
        {
            string parameterName = "@" + keyValuePair.Key;
            updateFieldsForQuery.AppendLine($"{keyValuePair.Key} = {parameterName},");
            sqlParameters.Add(new SqlParameter(parameterName, keyValuePair.Value));
        }
        return updateFieldsForQuery.ToString();
    }

    public void UpdateTermTitle(int termId, string newTitle)
    {
        // Like UpdateTerm, this only changes the tracked entity, and a missing termId does
        // nothing.
        var term = table.AsTracking().FirstOrDefault(term => term.TermId == termId);
        if (term != null)
        {
            term.Title = newTitle;
            term.ModifiedBy = LoginStrategy.GetUserName();
        }
    }

    private const string SQLFILE_GET_TERM_OBJECTS_WITHOUT_ASSIGNED_CF = "Select.Glossaries.GetTermObjectsWithoutAssignedCF.sql";
    private const string SQLFILE_GET_TERM_OBJECTS_WITHOUT_ASSIGNED_CF_INHERIT = "Select.Glossaries.GetTermObjectsWithoutAssignedCFInherit.sql";
    /// <summary>
    /// Terms linked neither to a domain of the class nor to an area of such a domain.
    /// </summary>
    private IQueryable<ObjectWithLinkForDomainArea> GetTermObjectsNotLinkedToDomainsQuery(string domainClass)
    {
        var termEnum = SharedObjectTypeEnum.ObjectType.GlossaryTerms.TypeToString();

        // These two id sets become NOT IN subqueries below. A term is left out if either a direct
        // domain link or an area link within a domain of this class points to it.
        var linkedToDomains = context.DomainLinks
            .Where(link => link.Domain.Type == domainClass && link.ObjectType == termEnum)
            .Select(link => link.ObjectId);
        var linkedToAreas = context.AreaLinks
            .Where(link => link.Area.Domain.Type == domainClass && link.ObjectType == termEnum)
            .Select(link => link.ObjectId);

        // Projects by hand rather than through AutoMapper. ObjectDocumentationClass comes from the
        // included glossary.
        return TermWithGlossaryAndTypeQuery()
            .Where(term => !linkedToDomains.Contains(term.TermId) && !linkedToAreas.Contains(term.TermId))
            .Select(term => new ObjectWithLinkForDomainArea
            {
                ObjectId = term.TermId,
                ObjectType = termEnum,
                ObjectDocumentationId = term.DatabaseId,
                ObjectDocumentationClass = term.Database.Class
            });
    }

    public async Task<List<ObjectWithLinkForDomainArea>> GetTermObjectsNotLinkedToDomainsAsync(string domainClass,
        List<int> databaseIds,
        CancellationToken cancellationToken)
    {
        // The databaseIds filter applies to the projected ObjectDocumentationId, that is, the
        // term's glossary, so an empty list returns nothing.
        return await GetTermObjectsNotLinkedToDomainsQuery(domainClass)
            .Where(objectWithLink => databaseIds.Contains(objectWithLink.ObjectDocumentationId))
            .ToListAsync(cancellationToken);
    }

    private IQueryable<ObjectNotAssignedToCF> GetTermObjectsNotAssignToCFQuery(string fieldName)
    {

        // fieldName is placed into the SQL text at the FIELD_NAME placeholder rather than bound as
        // a parameter, so it has to be text the file's query accepts there.
        string jobsQuery = new SqlFileReader().ReadSqlFile(SQLFILE_GET_TERM_OBJECTS_WITHOUT_ASSIGNED_CF)
                                        .ReplaceCustomParameter("FIELD_NAME", fieldName)
                                        .GetQuery();

        var termTypeString = SharedObjectTypeEnum.ObjectType.GlossaryTerms.TypeToString();

        // EF Core composes the raw int query as a subquery and inner-joins its values to TermId. A
        // term comes back once for each time its id appears in the raw result.
        IQueryable<GlossaryTerms> joinQuery = TermWithGlossaryAndTypeQuery()
                                       .Join(context.Database.SqlQueryRaw<int>(jobsQuery), term => term.TermId,
                                       object_id => object_id, (term, id) => term);
        
        // The subtype and the documentation fields are read through the Type and Database
        // navigations in the same SQL statement.
        return joinQuery.Select(obj => new ObjectNotAssignedToCF
        {
            ObjectId = obj.TermId,
            ObjectType = termTypeString,
            ObjectSubtype = obj.Type.Title,
            ObjectTitle = obj.Title,
            ObjectDocumentationTitle = obj.Database.Title,
            ObjectDocumentationClass = obj.Database.Class,
            ObjectDocumentationType = obj.Database.Type,
            ObjectDocumentationShowSchema = obj.Database.ShowSchema,
            ObjectDocumentationShowSchemaOverride = obj.Database.ShowSchemaOverride,
            ObjectDocumentationId = obj.Database.DatabaseId
        });
    }
    
    public async Task<List<ObjectNotAssignedToCF>> GetTermObjectsNotAssignedToCFAsync(string cfFieldName,
        List<int> databaseIds,
        CancellationToken cancellationToken)
    {
        return await GetTermObjectsNotAssignToCFQuery(cfFieldName)
            .Where(x => databaseIds.Contains(x.ObjectDocumentationId))
            .ToListAsync(cancellationToken);
    }

    private const string SQLFILE_BULK_DELETE_TERMS = "Manipulation.Glossaries.DeleteTerms.sql";

    public void Delete(Term[] terms)
    {
        // Throws for a null array.
        ArgumentNullException.ThrowIfNull(terms, nameof(terms));

        StringBuilder parentQuery = new StringBuilder();
        // Single quotes are doubled because the user name is placed inside a quoted SQL string
        // literal below.
        string userName = LoginStrategy.GetUserName()?.Replace("'", "''");
        foreach (var term in terms)
        {
            // Children of each deleted term move up to that term's own ParentId, or to NULL (top
            // level) when it has none. Example: a term with Id 8 and ParentId 3 adds "UPDATE
            // [glossary_terms] SET [parent_id] = 3, [modified_by] = '...' WHERE [parent_id] = 8;".
            // The ParentId comes from the Term object passed in, not from the database.
            string parentId = term.ParentId?.ToString() ?? "NULL";
            parentQuery.AppendLine(
                $"UPDATE [glossary_terms] SET [parent_id] = {parentId}, [modified_by] = '{userName}' WHERE [parent_id] = {term.Id};");
        }

        var ids = terms.Select(term => term.Id);
        // IDS receives the comma-joined ids, for example "3,8", and PARENT_QUERY receives the
        // UPDATE lines, so the whole batch runs in one ExecuteSqlRaw call.
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_BULK_DELETE_TERMS)
                           .ReplaceCustomParameter("IDS", string.Join<int>(",", ids))
                           .ReplaceCustomParameter("PARENT_QUERY", parentQuery.ToString()).GetQuery();

        context.Database.ExecuteSqlRaw(query);
    }

    private const string SQLFILE_MOVE_ENTRY_TO_GLOSSARY = "Manipulation.Glossaries.MoveEntryToGlossary.sql";

    public void MoveEntryToGlossary(int termId, int newGlossaryId)
    {
        // newGlossaryId is bound as new_parent_id, and the moved term's id as term_id.
        SqlParameter[] parameters = new[]
        {
            new SqlParameter("term_id", termId), new SqlParameter("new_parent_id", newGlossaryId),
            new SqlParameter("modified_by", LoginStrategy.GetUserName())
        };
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_MOVE_ENTRY_TO_GLOSSARY).GetQuery();
        context.Database.ExecuteSqlRaw(query, parameters);
    }

    private const string SQLFILE_CHANGE_ENTRY_PARENT_ENTRY = "Manipulation.Glossaries.ChangeEntryParentEntry.sql";

    public void ChangeTermParent(int termId, int? parentId)
    {
        string query = new SqlFileReader().ReadSqlFile(SQLFILE_CHANGE_ENTRY_PARENT_ENTRY).GetQuery();
        // DBNull.Value is needed because a parameter whose Value is null is not sent. With the
        // explicit Int type, a null parentId reaches SQL as NULL, which makes the term a top-level
        // entry.
        SqlParameter sqlParameter =
            new SqlParameter("@new_parent_id", System.Data.SqlDbType.Int)
            { Value = parentId.HasValue ? parentId.Value : DBNull.Value };
        context.Database.ExecuteSqlRaw(query, new SqlParameter("@term_id", termId), sqlParameter, new SqlParameter("modified_by", LoginStrategy.GetUserName()));
    }
}

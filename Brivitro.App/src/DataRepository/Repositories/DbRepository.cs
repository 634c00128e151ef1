/*
 * Reads the repository database through StaticData and turns its rows into the export model
 * classes, passing itself to each so their lazy members can call back for related data. The
 * top-level getters for documentations, glossaries and domains apply the scope filters. The
 * per-object methods return an object's parts, and give an empty list or null when that part is
 * excluded for the object type. Term links are read per object, narrowed to the object, a column
 * or a parameter, and their term ids are then resolved through GetTerm. The virtual getters are
 * the points a subclass overrides.
 */
using Brivitro.App.Areas.Services;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Repositories.DbModels;
using Brivitro.App.Documentation;
using Brivitro.App.Domains;
using Brivitro.App.Tools.Export;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories;

/// <summary>
/// Builds the export model of a repository from the repository database: documentations,
/// glossaries and domains with their areas, objects, terms and links. Every read goes to the
/// database; DbCachedRepository keeps the results of the reads by id.
/// What is read is limited by the selected documentations (scope), the selected domains and areas
/// (domainsScope) and the excluded object parts.
/// </summary>
internal class DbRepository : IRepository
{
    /// <summary>
    /// Null means every documentation is in scope; see IsDocumentationInScope.
    /// </summary>
    private readonly DocumentationModulesContainer scope;
    /// <summary>
    /// Null gives no custom field definitions, so every lazy custom field list in the models ends
    /// up empty.
    /// </summary>
    private readonly Tools.CustomFields.CustomFieldsSupport customFields;
    /// <summary>
    /// Null leaves domains unfiltered in GetDomains and hands null area selections to the domains.
    /// </summary>
    private readonly DomainsWithAreasContainer domainsScope;

    /// <summary>
    /// Every argument is optional; the exclusions and other-field settings are replaced by
    /// defaults, so the model classes can call them without null checks.
    /// </summary>
    public DbRepository(DocumentationModulesContainer scope = null,
        ExcludedObjects excluded = null,
        Tools.CustomFields.CustomFieldsSupport customFields = null,
        OtherFieldsSupport otherFields = null,
        DomainsWithAreasContainer domainsScope = null)
    {
        this.scope = scope;
        this.customFields = customFields;
        this.domainsScope = domainsScope;
        Excluded = excluded ?? new ExcludedObjects();
        OtherFields = otherFields ?? new OtherFieldsSupport();
    }

    /// <summary>
    /// Which of title, description, data type ... are exported.
    /// </summary>
    public OtherFieldsSupport OtherFields { get; }

    /// <summary>
    /// Which parts of which object types are left out.
    /// </summary>
    public ExcludedObjects Excluded { get; }

    /// <summary>
    /// Objects marked as deleted in their source are left out.
    /// </summary>
    public bool NotDeletedOnly { get; set; } = true;

    /// <summary>
    /// The status filter passed to the select commands while NotDeletedOnly is true; null is passed
    /// otherwise.
    /// </summary>
    private static string NotWithStatus => "D";

    #region IRepository

    public IList<IGlossary> GetGlossaries()
    {
        // Glossaries are kept only when their documentation id is in scope; a null id is in scope
        // only without a scope.
        return StaticData.UnitOfWork.Glossary.GetGlossaries()
            .Where(x => IsDocumentationInScope(x.DocumentationId))
            .Select(x => (IGlossary)new DbModels.Glossary(this, x))
            .ToList();
    }

    public IList<IDocumentation> GetDocumentations()
    {
        // Rows whose DatabaseId falls outside the scope are dropped before any model is built.
        return StaticData.Commands.Select.Documentations.GetDocumentationsWithoutGlossary(null)
            .Where(x => IsDocumentationInScope(x.DatabaseId))
            .Select(x => (IDocumentation)new DbModels.Documentation(this, x))
            .ToList();
    }

    public IList<IDomain> GetDomains()
    {
        // With no domainsScope both values are null, so every domain is built and each receives
        // null areas; otherwise the area ids are deduplicated once and shared by all domains.
        List<int> selectedDomains = domainsScope?.SelectedDomainsIDs.ToList();
        int[] selectedAreas = domainsScope?.SelectedAreasIDs.Distinct().ToArray();
        return StaticData.UnitOfWork.Domain.GetDomainObjects()
            .Where(x => selectedDomains == null || selectedDomains.Contains(x.Id))
            .Select(x => (IDomain)new BusinessDomain(this, x, selectedAreas))
            .ToList();
    }

    public IDocumentation GetPartialDocumentation(int documentationId, IList<IDataLink> links)
    {
        // The documentation itself carries no object lists, so the links only name which
        // documentation is needed.
        return GetDocumentation(documentationId);
    }

    public IGlossary GetPartialGlossary(int glossaryId, int[] termsIds)
    {
        // No scope check is made here; an unknown id gives null, and termsIds is handed to the
        // glossary model.
        GlossaryObject row = StaticData.UnitOfWork.Glossary.GetGlossaryById(glossaryId);
        return row == null ? null : new DbModels.Glossary(this, row, termsIds);
    }

    #endregion

    #region cached by DbCachedRepository

    public virtual IDocumentation GetDocumentation(int documentationId)
    {
        // Only the first row returned for the id is used; no row gives null.
        DocumentationObject row = StaticData.Commands.Select.Documentations.GetDocumentations(documentationId).FirstOrDefault();
        return row == null ? null : new DbModels.Documentation(this, row);
    }

    public virtual ITable GetTable(int tableId)
    {
        // Null when no row exists for the id; the lazy PrimaryModel of a Relation depends on this
        // method.
        TableObject row = StaticData.Commands.Select.Tables.GetObject(tableId);
        return row == null ? null : new Table(this, row);
    }

    /// <summary>
    /// Relations in which the object is the foreign key side, one per relation with all its
    /// column pairs.
    /// </summary>
    protected virtual IList<Relation> GetRelations(int objectId)
    {
        // Each row is one column pair, so rows are grouped by relation id and each group becomes
        // one Relation; a two-column foreign key arrives as two rows and yields one Relation with
        // two constraints.
        return StaticData.Commands.Select.Relations.GetRelationsWithColumnsAndUniqueConstraints(objectId, NotDeletedOnly ? NotWithStatus : null, false)
            .GroupBy(x => x.TableRelationId)
            .Select(x => new Relation(this, x.ToList()))
            .ToList();
    }

    /// <summary>
    /// The object's keys, one per key with all its columns.
    /// </summary>
    protected virtual IList<IKey> GetKeys(int objectId)
    {
        return StaticData.Commands.Select.Constraints.GetUniqueConstraintsWithColumns(objectId, NotDeletedOnly ? NotWithStatus : null)
            .GroupBy(x => x.UniqueConstraintId)
            .Select(x =>
            {
                // Each row becomes a Key, ordered by column position; the first one stands for the
                // whole key and receives the full list as its columns, so it also lists itself.
                List<Key> keys = x.OrderBy(y => y.OrdinalPosition).Select(y => new Key(this, y)).ToList();
                Key key = keys.First();
                key.SetColumns(keys);
                return (IKey)key;
            })
            .ToList();
    }

    public virtual IGlossary GetGlossary(int glossaryId)
    {
        GlossaryObject row = StaticData.UnitOfWork.Glossary.GetGlossaryById(glossaryId);
        // Null when no glossary row exists for the id.
        return row == null ? null : new DbModels.Glossary(this, row);
    }

    public virtual ITerm GetTerm(int termId)
    {
        // Every term lookup by id goes through this virtual method, including those made by
        // GetTermsOfLinks.
        TermObject row = StaticData.UnitOfWork.Term.GetTerm(termId);
        return row == null ? null : new Term(this, row);
    }

    /// <summary>
    /// Term links of a table-like object and of its columns.
    /// </summary>
    public virtual List<DataLinkObjectExtended> GetTableLikeObjectDataLinks(int? tableId)
    {
        // A null id yields an empty list without a query.
        return tableId == null
            ? new List<DataLinkObjectExtended>()
            : GetDataLinks(tableId.Value, SharedObjectTypeEnum.ObjectType.Table);
    }

    public virtual List<DataLinkObjectExtended> GetTableLikeObjectDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // These overloads differ only in the object type passed to GetDataLinks.
        return GetDataLinks(objectId, objectType);
    }

    public virtual List<DataLinkObjectExtended> GetProcedureLikeObjectDataLinks(int procedureId)
    {
        return GetDataLinks(procedureId, SharedObjectTypeEnum.ObjectType.Procedure);
    }

    public virtual List<DataLinkObjectExtended> GetProcedureLikeObjectDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        return GetDataLinks(objectId, objectType);
    }

    public virtual List<DataLinkObjectExtended> GetReportLikeObjectDataLinks(int reportId)
    {
        return GetDataLinks(reportId, SharedObjectTypeEnum.ObjectType.Report);
    }

    public virtual List<DataLinkObjectExtended> GetReportLikeObjectDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        return GetDataLinks(objectId, objectType);
    }

    #endregion

    #region custom fields

    /// <summary>
    /// The custom fields defined in the repository; none without a custom fields support.
    /// </summary>
    public IEnumerable<CustomFieldRowExtended> GetCustomFields()
    {
        // Returns the support's field list as is, or a new empty list when no support was given.
        return customFields?.Fields ?? new List<CustomFieldRowExtended>();
    }

    #endregion

    #region domains and areas

    public IArea GetArea(int areaId)
    {
        // Uses the query for several ids with a one-element array and keeps the first row.
        AreaObject row = StaticData.UnitOfWork.Area.GetAreaObjectsByIDs(new[] { areaId }).FirstOrDefault();
        return row == null ? null : new BusinessArea(this, row, true);
    }

    public IDomain GetDomain(int domainId)
    {
        // Null when no domain row exists for the id.
        DomainObject row = StaticData.UnitOfWork.Domain.GetDomainById(domainId);
        return row == null ? null : new BusinessDomain(this, row);
    }

    public IList<IAreaLink> GetAreaLinks(int areaId, SharedDatabaseClassEnum.DatabaseClass databaseClass)
    {
        // A new service is built over the shared unit of work on each call, and each linked object
        // is wrapped together with the area id.
        return new LinkedObjectsService(StaticData.UnitOfWork).GetAreaLinkedObjects(areaId, databaseClass, false, null)
            .Select(x => (IAreaLink)new AreaLink(this, x, areaId))
            .ToList();
    }

    public IList<IDomainLink> GetDomainLinks(int domainId, SharedDatabaseClassEnum.DatabaseClass databaseClass)
    {
        // Same as GetAreaLinks, but each link is wrapped together with the domain id.
        return new LinkedObjectsService(StaticData.UnitOfWork).GetDomainLinkedObjects(domainId, databaseClass, false, null)
            .Select(x => (IDomainLink)new DomainLink(this, x, domainId))
            .ToList();
    }

    /// <summary>
    /// The areas directly under an area; with <paramref name="areasIds"/> only those areas.
    /// </summary>
    public IList<IArea> GetAreaChildrenAreas(int areaId, int[] areasIds)
    {
        // Each child is handed the same areasIds it was selected with.
        return StaticData.UnitOfWork.Area.GetAreaObjectsByParentAreaId(areaId, areasIds)
            .Select(x => (IArea)new BusinessArea(this, x, true, areasIds))
            .ToList();
    }

    /// <summary>
    /// The areas of a domain that have no parent area; with <paramref name="areasIds"/> only
    /// those areas, null gives all.
    /// </summary>
    public IList<IArea> GetDomainFirstLevelAreas(int domainId, SharedDatabaseClassEnum.DatabaseClass databaseClass, int[] areasIds)
    {
        // The domain's areas are narrowed to top-level ones after the query, and each is handed
        // the same areasIds.
        return StaticData.UnitOfWork.Area.GetAreaObjectsByDomainIdAndAreasIds(domainId, areasIds)
            .Where(x => x.ParentAreaId == null)
            .Select(x => (IArea)new BusinessArea(this, x, true, areasIds))
            .ToList();
    }

    public IList<IDomain> GetObjectLinkedDomains(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // The object type is sent as its string code; each domain row becomes a BusinessDomain.
        return StaticData.UnitOfWork.Domain.GetDomainsWithoutDescriptionByObject(objectId, SharedObjectTypeEnum.TypeToString(objectType))
            .Select(x => (IDomain)new BusinessDomain(this, x))
            .ToList();
    }

    public IList<IArea> GetObjectLinkedAreas(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        return StaticData.UnitOfWork.Area.GetAreasWithoutDescriptionByObject(objectId, SharedObjectTypeEnum.TypeToString(objectType))
            .Select(x => (IArea)new BusinessArea(this, x, false))
            .ToList();
    }

    /// <summary>
    /// The table-like objects of the given kind linked to a domain or an area, each built as
    /// <typeparamref name="T"/>.
    /// </summary>
    public IList<TI> GetDomainOrAreaTableLikeObjects<TI, T>(int id, SharedObjectTypeEnum.ObjectType areaOrDomain, SharedObjectTypeEnum.ObjectType kind)
        where T : TableLikeBaseObject, TI
    {
        // An empty id list returns early, so no query with an empty id list is issued.
        List<int> ids = GetDomainOrAreaObjectIds(id, areaOrDomain, kind);
        if (ids.Count == 0)
        {
            return new List<TI>();
        }
        return StaticData.Commands.Select.Tables.GetObjectsByIDs(ids)
            .Select(x => (TI)(T)Activator.CreateInstance(typeof(T), this, x))
            .ToList();
    }

    /// <summary>
    /// The procedure-like objects of the given kind linked to a domain or an area, each built as
    /// <typeparamref name="T"/>.
    /// </summary>
    public IList<TI> GetDomainOrAreaProcedureLikeObjects<TI, T>(int id, SharedObjectTypeEnum.ObjectType areaOrDomain, SharedObjectTypeEnum.ObjectType kind)
        where T : ProcedureLikeBaseObject, TI
    {
        List<int> ids = GetDomainOrAreaObjectIds(id, areaOrDomain, kind);
        if (ids.Count == 0)
        {
            return new List<TI>();
        }
        // Built the same way as table-like objects; T needs a constructor taking this repository
        // and the procedure row.
        return StaticData.Commands.Select.Procedures.GetObjectsByIDs(ids)
            .Select(x => (TI)(T)Activator.CreateInstance(typeof(T), this, x))
            .ToList();
    }

    private List<int> GetDomainOrAreaObjectIds(int id, SharedObjectTypeEnum.ObjectType areaOrDomain, SharedObjectTypeEnum.ObjectType kind)
    {
        string kindCode = SharedObjectTypeEnum.TypeToString(kind);
        // Areas are queried directly by the type code. For a domain, all its linked objects are
        // read, filtered by kind in memory and deduplicated.
        if (areaOrDomain == SharedObjectTypeEnum.ObjectType.Area)
        {
            return StaticData.Commands.Select.Areas.GetObjectIDsByAreaAndObjectType(id, kindCode);
        }
        return new LinkedObjectsService(StaticData.UnitOfWork).GetDomainLinkedObjects(id, SharedDatabaseClassEnum.DatabaseClass.Domain, false, null)
            .Where(x => x.ObjectType == kind)
            .Select(x => x.ObjectId)
            .Distinct()
            .ToList();
    }

    #endregion

    #region terms

    public IList<ITerm> GetRootTerms(int glossaryId)
    {
        // Each root term loads its children on demand, so the whole tree can be reached from here.
        return StaticData.UnitOfWork.Term.GetRootTerms(glossaryId)
            .Select(x => (ITerm)new Term(this, x))
            .ToList();
    }

    public IList<ITerm> GetTermsByIds(int[] termsIds)
    {
        // Null or empty ids return an empty list without a query.
        if (termsIds == null || termsIds.Length == 0)
        {
            return new List<ITerm>();
        }
        return StaticData.UnitOfWork.Term.GetTermsByIds(termsIds)
            .Select(x => (ITerm)new Term(this, x))
            .ToList();
    }

    /// <summary>
    /// The terms below a term.
    /// </summary>
    public IList<ITerm> GetChildTerms(int termId)
    {
        // Each child is a Term, so it can load its own children in turn.
        return StaticData.UnitOfWork.Term.GetChildTerms(termId)
            .Select(x => (ITerm)new Term(this, x))
            .ToList();
    }

    /// <summary>
    /// Terms linked to the object itself (not to one of its columns or parameters).
    /// </summary>
    public IList<ITerm> GetObjectLinkedTerms(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // A null ElementId marks a link on the object itself; links on its columns or parameters
        // carry the element id.
        return GetTermsOfLinks(GetDataLinks(objectId, objectType).Where(x => x.ElementId == null));
    }

    public IList<ITerm> GetTableLikeObjectLinkedTerms(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // Goes through the virtual table-like link getter, so an override also serves this call.
        return GetTermsOfLinks(GetTableLikeObjectDataLinks(objectId, objectType).Where(x => x.ElementId == null));
    }

    public IList<ITerm> GetLookupLinkedTerms(int lookupId)
    {
        return GetObjectLinkedTerms(lookupId, SharedObjectTypeEnum.ObjectType.Lookup);
    }

    /// <summary>
    /// Terms linked to one parameter, read from the term links of its procedure or report.
    /// </summary>
    public IList<ITerm> GetParameterLinkedTerms(int parentObjectId, int parameterId, IList<DataLinkObjectExtended> procedureDataLinkObjects)
    {
        // Links already read for the parent are reused; only when none are given is the parent
        // read, and then with the Procedure type.
        IEnumerable<DataLinkObjectExtended> links = procedureDataLinkObjects
            ?? GetDataLinks(parentObjectId, SharedObjectTypeEnum.ObjectType.Procedure);
        // Both the id and the parsed element type must match, because an element id alone does not
        // tell a column from a parameter.
        return GetTermsOfLinks(links.Where(x => x.ElementId == parameterId
            && SharedObjectTypeEnum.StringToType(x.ElementType) == SharedObjectTypeEnum.ObjectType.Parameter));
    }

    /// <summary>
    /// Terms linked to one column, read from the term links of its table or report.
    /// </summary>
    public IList<ITerm> GetColumnLinkedTerms(int columnId, IList<DataLinkObjectExtended> tableDataLinkObjects)
    {
        // Without the table's links nothing is read, so the result is empty.
        if (tableDataLinkObjects == null)
        {
            return new List<ITerm>();
        }
        return GetTermsOfLinks(tableDataLinkObjects.Where(x => x.ElementId == columnId
            && SharedObjectTypeEnum.StringToType(x.ElementType) == SharedObjectTypeEnum.ObjectType.Column));
    }

    private IList<ITerm> GetTermsOfLinks(IEnumerable<DataLinkObjectExtended> links)
    {
        // Null term ids are skipped and repeats dropped; links to terms 3, 3 and null give one
        // lookup of term 3, and ids whose term no longer exists are left out.
        int[] termsIds = links.Where(x => x.TermId != null).Select(x => x.TermId.Value).Distinct().ToArray();
        return termsIds.Select(GetTerm).Where(x => x != null).ToList();
    }

    private static List<DataLinkObjectExtended> GetDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // The first argument is passed as null; links are selected by object id and type code.
        return StaticData.Commands.Select.Glossaries.GetDataLinks<DataLinkObjectExtended>(null, objectId, SharedObjectTypeEnum.TypeToString(objectType));
    }

    #endregion

    #region lookups

    public IList<IObjectLinkedToLookup> GetLookupLinkedColumns(int lookupId)
    {
        // With NotDeletedOnly set, deleted columns are dropped; otherwise all of them are kept.
        return StaticData.Commands.Select.Lookups.GetColumnsLinkedToLookup(lookupId)
            .Where(x => !NotDeletedOnly || !x.IsDeleted)
            .Select(x => (IObjectLinkedToLookup)x)
            .ToList();
    }

    public IList<ILookupValue> GetApprovedLookupValues(int lookupId)
    {
        // Only the values the command returns as approved are wrapped.
        return StaticData.Commands.Select.Lookups.GetApprovedLookupValues(lookupId)
            .Select(x => (ILookupValue)new LookupValue(this, x))
            .ToList();
    }

    #endregion

    #region parts of objects

    public IList<IRelation> GetTableLikeObjectRelations(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // Relations count as the ForeignKey part of the object type, so excluding foreign keys
        // returns an empty list without a query.
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.ForeignKey))
        {
            return new List<IRelation>();
        }
        return GetRelations(objectId).Cast<IRelation>().ToList();
    }

    public IList<IKey> GetTableLikeObjectKeys(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // Excluding the Key part gives an empty list; otherwise the virtual GetKeys does the read.
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Key))
        {
            return new List<IKey>();
        }
        return GetKeys(objectId);
    }

    public IList<ITrigger> GetTableLikeObjectTriggers(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Trigger))
        {
            return new List<ITrigger>();
        }
        // The not-deleted variant of the query is used while NotDeletedOnly is set.
        var triggers = NotDeletedOnly
            ? StaticData.UnitOfWork.Triggers.GetNotDeletedTableTriggers(objectId)
            : StaticData.UnitOfWork.Triggers.GetTableTriggers(objectId);
        return triggers.Select(x => (ITrigger)new Trigger(this, x)).ToList();
    }

    public IDependencies GetTableLikeObjectDependencies(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // Excluded dependencies give null, not an empty Dependencies, so callers must handle null.
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Dependency))
        {
            return null;
        }
        // The object row is read again to get its documentation, schema, name and type for the
        // dependency queries.
        TableObject row = StaticData.Commands.Select.Tables.GetObject(objectId);
        return row == null ? null : GetDependencies(row.DatabaseId, row.Schema, row.Name, row.ObjectType);
    }

    public IDependencies GetProcedureLikeObjectDependencies(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Dependency))
        {
            return null;
        }
        ProcedureObject row = StaticData.Commands.Select.Procedures.GetObject(objectId);
        return row == null ? null : GetDependencies(row.DatabaseId, row.Schema, row.Name, row.ObjectType);
    }

    private IDependencies GetDependencies(int documentationId, string schema, string name, string objectType)
    {
        DocumentationObject documentation = StaticData.Commands.Select.Documentations.GetDocumentations(documentationId).FirstOrDefault();
        // When the documentation row is missing, null host and name are passed instead of failing.
        var uses = StaticData.Commands.Select.Dependencies.GetUses(documentationId, documentation?.Host, documentation?.Name, schema, name, objectType);
        // Only the used-by query takes the status filter.
        var usedBy = StaticData.Commands.Select.Dependencies.GetUsedBy(documentationId, documentation?.Host, documentation?.Name, schema, name, objectType, NotDeletedOnly ? NotWithStatus : null);
        return new Dependencies(
            uses.Select(x => (IDependency)new Dependency(x.ObjectId ?? 0)).ToList(),
            usedBy.Select(x => (IDependency)new Dependency(x.ObjectId ?? 0)).ToList());
    }

    public IList<IParameter> GetProcedureLikeObjectParameters(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // Procedure and report parameters come from different commands but are wrapped in the same
        // Parameter class.
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Parameter))
        {
            return new List<IParameter>();
        }
        return StaticData.Commands.Select.Parameters.GetParameters(objectId, NotDeletedOnly ? NotWithStatus : null)
            .Select(x => (IParameter)new Parameter(this, x))
            .ToList();
    }

    public IList<IParameter> GetReportLikeObjectParameters(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Parameter))
        {
            return new List<IParameter>();
        }
        return StaticData.Commands.Select.Parameters.GetReportParameters(objectId, NotDeletedOnly ? NotWithStatus : null)
            .Select(x => (IParameter)new Parameter(this, x))
            .ToList();
    }

    /// <summary>
    /// The columns of a table-like object as a tree (nested columns under their parent); null
    /// when columns of this type are excluded.
    /// </summary>
    public IList<IColumn> GetColumnsIfNotExcludedFromTableLikeObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        // Excluded columns give null, not an empty list.
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Column))
        {
            return null;
        }
        return BuildColumnsTree(StaticData.Commands.Select.Columns.GetTableColumns(objectId, NotDeletedOnly ? NotWithStatus : null));
    }

    public IList<IColumn> GetColumnsIfNotExcludedFromReportLikeObject(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (Excluded.IsExcluded(objectType, SharedObjectTypeEnum.ObjectType.Column))
        {
            return null;
        }
        return BuildColumnsTree(StaticData.Commands.Select.Columns.GetReportColumns(objectId, NotDeletedOnly ? NotWithStatus : null));
    }

    private IList<IColumn> BuildColumnsTree(List<Brivitro.Model.Data.Tables.Columns.ColumnObject> rows)
    {
        // The Sort value wins and falls back to the ordinal position when Sort is null; children
        // keep this order within their parent.
        List<Column> columns = rows.OrderBy(x => x.Sort ?? x.OrdinalPosition).Select(x => new Column(this, x)).ToList();
        // Grouping keeps only the first column per id, so duplicate ids cannot make ToDictionary
        // throw.
        Dictionary<int, Column> byId = columns.GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
        List<IColumn> roots = new List<IColumn>();
        foreach (Column column in columns)
        {
            // A column goes under its parent only if the parent is among these rows and is not the
            // column itself; otherwise it becomes a root, including when its parent was filtered
            // out. Columns 1 and 2, where 2's parent is 1, give one root 1 with child 2.
            if (column.ParentId != null && byId.TryGetValue(column.ParentId.Value, out Column parent) && parent != column)
            {
                parent.Children.Add(column);
            }
            else
            {
                roots.Add(column);
            }
        }
        return roots;
    }

    #endregion

    private bool IsDocumentationInScope(int? documentationId)
    {
        // A null scope admits everything, including null ids; with a scope, a null id is never in
        // scope.
        return scope == null || (documentationId != null && scope.IsSelected(documentationId.Value));
    }
}

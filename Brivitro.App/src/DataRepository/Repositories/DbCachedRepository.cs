/*
 * Wraps DbRepository so that each lookup by integer id reaches the base repository only on the
 * first request and later requests get the same stored object back. Every override follows one
 * pattern: take the lock on its own dictionary, then GetOrAdd with a factory that calls the base
 * method. Entries are never removed or refreshed by this class, so one instance reflects the data
 * as first read. Overloads for the same object kind share one dictionary keyed only by id.
 */
using DevExpress.Utils.Extensions;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Repositories.DbModels;
using Brivitro.App.Documentation;
using Brivitro.App.Domains;
using Brivitro.App.Tools.Export;
using Brivitro.Model.Data.Glossary;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.App.DataRepository.Repositories;
internal class DbCachedRepository : DbRepository
{
    /// <summary>
    /// Each dictionary is also the lock object for its own entries, so calls to different caches
    /// don't block each other.
    /// </summary>
    private readonly IDictionary<int, IDocumentation> documentations;

    private readonly IDictionary<int, ITable> tables;
    private readonly IDictionary<int, IList<Relation>> relations;
    private readonly IDictionary<int, IList<IKey>> keys;

    private readonly IDictionary<int, IGlossary> glossaries;
    private readonly IDictionary<int, ITerm> terms;

    /// <summary>
    /// The single-id overload and the (id, objectType) overload both write here under the id alone,
    /// so whichever runs first for an id decides the list returned to both afterwards.
    /// </summary>
    private readonly IDictionary<int, List<DataLinkObjectExtended>> tableLikeObjectDataLinks;
    private readonly IDictionary<int, List<DataLinkObjectExtended>> procedureLikeObjectDataLinks;
    private readonly IDictionary<int, List<DataLinkObjectExtended>> reportLikeObjectDataLinks;

    public DbCachedRepository(DocumentationModulesContainer scope = null, 
        ExcludedObjects excluded = null, 
        Tools.CustomFields.CustomFieldsSupport customFields = null,
        OtherFieldsSupport otherFields = null,
        DomainsWithAreasContainer domainsScope = null)
        : base(scope, excluded, customFields, otherFields, domainsScope)
    {
        documentations = new Dictionary<int, IDocumentation>();
        tables = new Dictionary<int, ITable>();
        relations = new Dictionary<int, IList<Relation>>();
        keys = new Dictionary<int, IList<IKey>>();
        glossaries = new Dictionary<int, IGlossary>();
        terms = new Dictionary<int, ITerm>();
        tableLikeObjectDataLinks = new Dictionary<int, List<DataLinkObjectExtended>>();
        procedureLikeObjectDataLinks = new Dictionary<int, List<DataLinkObjectExtended>>();
        reportLikeObjectDataLinks = new Dictionary<
            int, List<DataLinkObjectExtended>>();
    }

    public override IDocumentation GetDocumentation(int documentationId)
    {
        // The base call runs inside the lock, so concurrent misses are serialized and the factory
        // runs once per id rather than racing to load duplicates.
        lock (documentations)
            return documentations.GetOrAdd(documentationId, _ => base.GetDocumentation(documentationId));
    }

    public override ITable GetTable(int tableId)
    {
        lock (tables)
            return tables.GetOrAdd(tableId, _ => base.GetTable(tableId));
    }

    /// <summary>
    /// Callers receive the cached list instance itself, so any change a caller makes to it is seen
    /// by every later caller asking for that id.
    /// </summary>
    protected override IList<Relation> GetRelations(int objectId)
    {
        lock (relations)
            return relations.GetOrAdd(objectId, _ => base.GetRelations(objectId));
    }
    protected override IList<IKey> GetKeys(int objectId)
    {
        lock (keys)
            return keys.GetOrAdd(objectId, _ => base.GetKeys(objectId));
    }

    public override IGlossary GetGlossary(int glossaryId)
    {
        lock (glossaries)
            return glossaries.GetOrAdd(glossaryId, _ => base.GetGlossary(glossaryId));
    }
    public override ITerm GetTerm(int termId)
    {
        lock (terms)
            return terms.GetOrAdd(termId, _ => base.GetTerm(termId));
    }

    public override List<DataLinkObjectExtended> GetTableLikeObjectDataLinks(int? tableId)
    {
        // A null id has no int key to store under, so it goes straight to the base repository on
        // every call and is never cached.
        if (tableId == null)
            return base.GetTableLikeObjectDataLinks(tableId);

        lock (tableLikeObjectDataLinks)
            return tableLikeObjectDataLinks.GetOrAdd(tableId.Value, _ => base.GetTableLikeObjectDataLinks(tableId.Value));
    }

    /// <summary>
    /// objectType is passed to the base only on a miss; it is not part of the key, so a later call
    /// with the same id but another type returns the earlier list.
    /// </summary>
    public override List<DataLinkObjectExtended> GetTableLikeObjectDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        lock (tableLikeObjectDataLinks)
            return tableLikeObjectDataLinks.GetOrAdd(objectId, _ => base.GetTableLikeObjectDataLinks(objectId, objectType));
    }

    public override List<DataLinkObjectExtended> GetProcedureLikeObjectDataLinks(int procedureId)
    {
        lock (procedureLikeObjectDataLinks)
            return procedureLikeObjectDataLinks.GetOrAdd(procedureId, _ => base.GetProcedureLikeObjectDataLinks(procedureId));
    }

    /// <summary>
    /// Shares procedureLikeObjectDataLinks with the single-id overload above, with the same id-only
    /// keying.
    /// </summary>
    public override List<DataLinkObjectExtended> GetProcedureLikeObjectDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        lock (procedureLikeObjectDataLinks)
            return procedureLikeObjectDataLinks.GetOrAdd(objectId, _ => base.GetProcedureLikeObjectDataLinks(objectId, objectType));
    }

    public override List<DataLinkObjectExtended> GetReportLikeObjectDataLinks(int reportId)
    {
        lock (reportLikeObjectDataLinks)
            return reportLikeObjectDataLinks.GetOrAdd(reportId, _ => base.GetReportLikeObjectDataLinks(reportId));
    }

    /// <summary>
    /// Shares reportLikeObjectDataLinks with the single-id overload above, with the same id-only
    /// keying.
    /// </summary>
    public override List<DataLinkObjectExtended> GetReportLikeObjectDataLinks(int objectId, SharedObjectTypeEnum.ObjectType objectType)
    {
        lock (reportLikeObjectDataLinks)
            return reportLikeObjectDataLinks.GetOrAdd(objectId, _ => base.GetReportLikeObjectDataLinks(objectId, objectType));
    }
}

/*
 * Counts repository objects by whether they link to domains of a given class or to areas of those
 * domains. One method runs a SQL file with the class bound as a parameter. The other builds one
 * link query, the union of domain and area links, and reuses it as a filter over each kind of
 * object. It gathers the per-type, per-documentation counts of unlinked objects into one list.
 */
using Brivitro.App.StewardHub.Models;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.Sql.SqlServer.Helpers;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;
    public partial class NotLinkedToDomainsAreasRepository : Repository, INotLinkedToDomainsAreasRepository
    {
        private const string SQLFILE_COUNT_LINKED_TO_DOMAINS_AND_AREAS = "Select.StewardHub.CountLinkedToDomainsAndAreas.sql";

        public NotLinkedToDomainsAreasRepository(RepositoryDbContext repositoryDbContext) : base(repositoryDbContext)
        {
        }

        public async Task<int> GetLinkedToDomainsCounterAsync(string domainClass, CancellationToken cancellationToken)
        {
            var sqlFile = new SqlFileReader().ReadSqlFile(SQLFILE_COUNT_LINKED_TO_DOMAINS_AND_AREAS);

            // CountAsync counts the rows the raw query yields on the server, and domainClass is
            // bound as a SQL parameter rather than placed in the query text.
            return await context.Database.SqlQueryRaw<int>(sqlFile.GetQuery(), new SqlParameter("@domainClass", domainClass)).CountAsync(cancellationToken);
        }

        /// <summary>
        /// Counts, per object type and documentation, the objects linked neither to a domain of
        /// the class nor to an area of such a domain (the dashboard shows the linked share of all
        /// objects of each type). A documentation not linked itself gives one row under its own
        /// type (a glossary under BusinessGlossary), which tells the dashboard that its objects do
        /// not take a link from it.
        /// </summary>
        public async Task<List<ObjectsLinkedToDomainAreaSummaryRow>> GetNotLinkedToAnyDomainAreaCountGrouppedAsync(string domainClass, CancellationToken cancellationToken)
        {
            // This stays an unexecuted query of (ObjectType, ObjectId) pairs that each filter
            // below embeds. Union drops duplicate pairs, such as an object linked both to a domain
            // and to one of its areas.
            var links = context.DomainLinks
                .Where(link => link.Domain.Type == domainClass)
                .Select(link => new { link.ObjectType, link.ObjectId })
                .Union(context.AreaLinks
                    .Where(link => link.Area.Domain.Type == domainClass)
                    .Select(link => new { link.ObjectType, link.ObjectId }));

            // The queries below fill this list one after another, and each is awaited before the
            // next starts because a DbContext runs one operation at a time.
            var result = new List<ObjectsLinkedToDomainAreaSummaryRow>();

            // Tables, procedures and reports are linked under their own object type.
            result.AddRange(await context.Tables
                .Where(obj => !links.Any(link => link.ObjectType == obj.ObjectType && link.ObjectId == obj.TableId))
                .GroupBy(obj => new { obj.ObjectType, obj.DatabaseId })
                .Select(g => new ObjectsLinkedToDomainAreaSummaryRow(g.Count(), g.Key.ObjectType, g.Key.DatabaseId))
                .ToListAsync(cancellationToken));

            // The grouping key pairs object type with DatabaseId, so each documentation gets its
            // own row per type.
            result.AddRange(await context.Procedures
                .Where(obj => !links.Any(link => link.ObjectType == obj.ObjectType && link.ObjectId == obj.ProcedureId))
                .GroupBy(obj => new { obj.ObjectType, obj.DatabaseId })
                .Select(g => new ObjectsLinkedToDomainAreaSummaryRow(g.Count(), g.Key.ObjectType, g.Key.DatabaseId))
                .ToListAsync(cancellationToken));

            result.AddRange(await context.Reports
                .Where(obj => !links.Any(link => link.ObjectType == obj.ObjectType && link.ObjectId == obj.ReportId))
                .GroupBy(obj => new { obj.ObjectType, obj.DatabaseId })
                .Select(g => new ObjectsLinkedToDomainAreaSummaryRow(g.Count(), g.Key.ObjectType, g.Key.DatabaseId))
                .ToListAsync(cancellationToken));

            // Lookups, linked sources and terms carry no object type of their own; their links use
            // the fixed name of their kind.
            string lookupType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
            // Each row here takes the fixed lookup name as its type, and grouping is by DatabaseId
            // alone.
            result.AddRange(await context.Lookups
                .Where(obj => !links.Any(link => link.ObjectType == lookupType && link.ObjectId == obj.LookupId))
                .GroupBy(obj => obj.DatabaseId)
                .Select(g => new ObjectsLinkedToDomainAreaSummaryRow(g.Count(), lookupType, g.Key))
                .ToListAsync(cancellationToken));

            string linkedSourceType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.LinkedSource);
            result.AddRange(await context.LinkedSources
                .Where(obj => !links.Any(link => link.ObjectType == linkedSourceType && link.ObjectId == obj.LinkedSourceId))
                .GroupBy(obj => obj.DatabaseId)
                .Select(g => new ObjectsLinkedToDomainAreaSummaryRow(g.Count(), linkedSourceType, g.Key))
                .ToListAsync(cancellationToken));

            // Term links are stored under the GlossaryTerms name, but the rows report terms under
            // the Term name, so matching and reporting use different strings.
            string termLinkType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.GlossaryTerms);
            string termType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term);
            result.AddRange(await context.GlossaryTerms
                .Where(obj => !links.Any(link => link.ObjectType == termLinkType && link.ObjectId == obj.TermId))
                .GroupBy(obj => obj.DatabaseId)
                .Select(g => new ObjectsLinkedToDomainAreaSummaryRow(g.Count(), termType, g.Key))
                .ToListAsync(cancellationToken));

            string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);
            string glossaryType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
            string businessGlossaryType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.BusinessGlossary);
            // A documentation counts as linked when a link of either the database or the glossary
            // type carries its DatabaseId; only its id and Type are read back.
            var notLinkedDocumentations = await context.Databases
                .Where(obj => !links.Any(link => (link.ObjectType == databaseType || link.ObjectType == glossaryType) && link.ObjectId == obj.DatabaseId))
                .Select(obj => new { obj.DatabaseId, obj.Type })
                .ToListAsync(cancellationToken);
            // Each unlinked documentation adds a row with count 1. A Type equal to the glossary
            // name maps to BusinessGlossary and any other Type maps to Database, so a glossary
            // with id 7 gives (1, BusinessGlossary, 7).
            result.AddRange(notLinkedDocumentations.Select(obj =>
                new ObjectsLinkedToDomainAreaSummaryRow(1, obj.Type == glossaryType ? businessGlossaryType : databaseType, obj.DatabaseId)));

            // A type whose objects in a documentation are all linked produces no row for that
            // documentation. Rows come in the order tables, procedures, reports, lookups, linked
            // sources, terms, then documentations.
            return result;
        }
    }
}

/*
 * Builds an in-memory view of a documentation repository, with glossaries, documentations and
 * domains fetched lazily from the injected IRepository. The constructor then forces all three
 * loads at once. It does this to add objects that domains and their nested areas link to but the
 * full lists lack. Those objects are fetched as partial documentations or glossaries and appended
 * to the cached lists, so later reads of the sorted properties include them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.DataProcessing.Synchronize.Classes;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Repository : IRepositoryModel, Models.Aggregates.ICustomFieldsContainer
    {
        /// <summary>
        /// Stays -1 because no member of this class assigns it.
        /// </summary>
        public int Id { get; private set; } = -1;
        public string Title { get; private set; } = string.Empty;
        public string Description { get; private set; }
        private readonly IRepository repository;

        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<IGlossary>> glossaries;
        private readonly Lazy<IList<IDocumentation>> documentations;
        private readonly Lazy<IList<IDomain>> domains;

        public IList<ICustomField> CustomFields => customFields.Value;
        /// <summary>
        /// Each read sorts by Title into a new list, so adding to the returned list leaves the
        /// cached one unchanged.
        /// </summary>
        public IList<IGlossary> Glossaries => glossaries.Value.OrderBy(x => x.Title).ToList();
        public IList<IDocumentation> Documentations => documentations.Value.OrderBy(x => x.Title).ToList();
        public IList<IDomain> Domains => domains.Value.OrderBy(x => x.Title).ToList();

        public Repository(IRepository repository, bool includeGlossaries, bool includeGlossariesIgnoringRepository, string repositoryName)
        {
            this.repository = repository;

            // A null, empty or whitespace-only name falls back to the fixed title.
            Title = !String.IsNullOrWhiteSpace(repositoryName) ? repositoryName : "Repository";

            customFields = new Lazy<IList<ICustomField>>(
                () => new List<CustomFieldRowExtended>()
                    .Where(x => x.DocumentationVisibility)
                    .Select(x => new CustomField(null, x))
                    .ToList<ICustomField>()
            );

            // With includeGlossaries false the list starts empty, so every glossary a domain links
            // to is loaded as partial when includeGlossariesIgnoringRepository is true.
            glossaries = new Lazy<IList<IGlossary>>(() =>
            {
                if (!includeGlossaries)
                    return new List<IGlossary>();
                return this.repository.GetGlossaries();
            });

            if (!includeGlossaries)
                new List<IGlossary>();
            else
                this.repository.GetGlossaries();

            documentations = new Lazy<IList<IDocumentation>>(() =>
            {
                return this.repository.GetDocumentations();
            });

            domains = new Lazy<IList<IDomain>>(() =>
            {
                return this.repository.GetDomains();
            });

            // Runs last because it reads the values of domains, documentations and glossaries, so
            // each lazy load happens here rather than on first property access.
            AddDomainsAndAreasObjects(includeGlossariesIgnoringRepository);
        }

        private void AddDomainsAndAreasObjects(bool includeGlossaries)
        {
            // The id lists are snapshots taken before any partial object is added.
            List<IDataLink> domainLinks = GetDomainsLinks(domains.Value);
            List<int> availableDocumentationIds = documentations.Value.Select(x => x.Id).ToList();
            List<int> availableGlossaryIds = glossaries.Value.Select(x => x.Id).ToList();
            // One group per linked object, e.g. three links to documentation 7 of class Databases
            // form one group passed together to GetPartialDocumentation.
            foreach (var link in domainLinks.GroupBy(x => new { x.ObjectDocumentationId, x.ObjectDocumentationDatabaseClass }))
            {
                if (link.Key.ObjectDocumentationDatabaseClass == DatabaseClass.Databases || link.Key.ObjectDocumentationDatabaseClass == DatabaseClass.ServerLevelObjects)
                {
                    if(availableDocumentationIds.Contains(link.Key.ObjectDocumentationId))
                        continue;   
                    var documentation = repository.GetPartialDocumentation(link.Key.ObjectDocumentationId, link.ToList());
                    documentations.Value.Add(documentation);
                    continue;
                }

                if (link.Key.ObjectDocumentationDatabaseClass == DatabaseClass.BusinessGlossary)
                {
                    // This flag is the constructor's includeGlossariesIgnoringRepository; glossary
                    // links are skipped when it is false, and links of any other class than the
                    // three handled here are ignored.
                    if (includeGlossaries)
                    {
                        if (!availableGlossaryIds.Contains(link.Key.ObjectDocumentationId))
                        {
                            // Only distinct linked object ids are passed, so repeated links to one
                            // term count once.
                            var glossary = repository.GetPartialGlossary(link.Key.ObjectDocumentationId, link.Select(x => x.ObjectId).Distinct().ToArray());
                            glossaries.Value.Add(glossary);
                        }
                    }
                    continue;
                }
            }
        }

        private List<IDataLink> GetDomainsLinks(IList<IDomain> domains)
        {
            // Direct domain links come first, then area links in domain and area order; domains
            // whose Areas is null contribute only their own links.
            var links = domains.SelectMany(x => x.DomainLinks).ToList<IDataLink>();
            foreach (var domain in domains)
            {
                if (domain.Areas == null)
                    continue;
                foreach (var area in domain.Areas)
                {
                    var areaLinks = GetAreaLinks(area);
                    links.AddRange(areaLinks);
                }
            }
            return links;
        }

        private List<IDataLink> GetAreaLinks(IArea area)
        {
            // Recurses depth-first, collecting each area's links before those of its sub-areas.
            var links = area.AreaLinks.ToList<IDataLink>();
            foreach (var subArea in area.Areas)
            {
                links.AddRange(GetAreaLinks(subArea));
            }
            return links;
        }

        public object Clone()
        {
            // A shallow copy, so the clone shares the same repository and lazy caches, and partial
            // objects added to either show up in both.
            return this.MemberwiseClone();
        }
    }
}

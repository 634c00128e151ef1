/*
 * Wraps one domain row as an IDomain. Name, title, description and database class are copied in
 * the constructor, while custom fields, domain links and first-level areas are loaded from the
 * DbRepository only when their properties are first read. One constructor resolves the description
 * through the repository's other-field settings and forwards an optional area id filter. The other
 * takes a ready description and never filters areas. Clone gives a shallow copy.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.DataProcessing.Classes;
using Brivitro.Model.Data.Domain;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal abstract class Domain : ObjectWithLinkedObjects, IDomain, ICustomFieldsContainer
    {
        private readonly DbRepository repository;
        private readonly Lazy<IList<IDomainLink>> domainLinks;
        private readonly Lazy<IList<ICustomField>> customFields;
        private readonly Lazy<IList<IArea>> areas;
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string Description { get; private set; }
        public SharedDatabaseClassEnum.DatabaseClass DatabaseClass { get; private set; }
        public IList<IDomainLink> DomainLinks => domainLinks.Value;
        public IList<ICustomField> CustomFields => customFields.Value;
        public IList<IArea> Areas => areas.Value;

        /// <summary>
        /// Resolves the description from the row through OtherFields, then chains to the
        /// four-argument constructor, so an omitted areasIds still reaches GetDomainFirstLevelAreas
        /// there as null.
        /// </summary>
        public Domain(DbRepository repository, DomainObject row, int[] areasIds = null)
            : this(repository, row, repository.OtherFields.GetDescription(row), areasIds)
        {

        }
        public Domain(DbRepository repository, DomainObjectWithoutDescription row, string description)
             : base(repository, Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Domain, row.Id)
        {
            this.repository = repository;
            Name = PrepareValue.ToString(row.Name);
            Title = PrepareValue.ToString(row.Title);
            Description = description;
            // A row without a class falls back to Other, and this value is also passed to the link
            // and area queries below.
            DatabaseClass = row.Class ?? SharedDatabaseClassEnum.DatabaseClass.Other;
            // Keeps only custom field definitions with DomainVisibility set, each paired with this
            // row so its value can be read.
            customFields = new Lazy<IList<ICustomField>>(() => this.repository.GetCustomFields().Where(x => x.DomainVisibility).Select(x => new CustomField(row, x)).ToList<ICustomField>());
            domainLinks = new Lazy<IList<IDomainLink>>(() => this.repository.GetDomainLinks(Id, DatabaseClass));
            // This overload passes null where the four-argument constructor passes areasIds.
            areas = new Lazy<IList<IArea>>(() => this.repository.GetDomainFirstLevelAreas(Id, DatabaseClass, null));
        }

        public Domain(DbRepository repository, DomainObjectWithoutDescription row, string description, int[] areasIds)
             : base(repository, Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.Domain, row.Id)
        {
            this.repository = repository;
            Name = PrepareValue.ToString(row.Name);
            Title = PrepareValue.ToString(row.Title);
            Description = description;
            DatabaseClass = row.Class ?? SharedDatabaseClassEnum.DatabaseClass.Other;
            customFields = new Lazy<IList<ICustomField>>(() => this.repository.GetCustomFields().Where(x => x.DomainVisibility).Select(x => new CustomField(row, x)).ToList<ICustomField>());
            domainLinks = new Lazy<IList<IDomainLink>>(() => this.repository.GetDomainLinks(Id, DatabaseClass));
            areas = new Lazy<IList<IArea>>(() => this.repository.GetDomainFirstLevelAreas(Id, DatabaseClass, areasIds));
        }
        /// <summary>
        /// MemberwiseClone copies the Lazy references, so a clone and its source share the same
        /// loaded lists.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}

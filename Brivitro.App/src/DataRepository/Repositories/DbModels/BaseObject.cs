/*
 * Common base for database objects, filling shared properties from either an extended row with
 * custom fields or a lookup row. The extended-row constructor also sets schema, location, source,
 * script and import time; the lookup constructor sets the description instead. Both build lazy
 * custom fields and documentation, while derived classes supply the lazy linked terms, domains and
 * areas through abstract properties that the public LinkedTerms, LinkedDomains and LinkedAreas
 * read. When the row is null, only the repository is stored and every other member keeps its
 * default, including the Lazy fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.DataProcessing.Classes;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Lookups;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal abstract class BaseObject : IBaseObject
    {
        /// <summary>
        /// Protected so that lazy factories in derived classes can query the same repository.
        /// </summary>
        protected readonly DbRepository repository;
        private readonly Lazy<IDocumentation> documentation;
        protected readonly Lazy<IList<ICustomField>> customFields;

        /// <summary>
        /// Derived classes assign these in their own constructors, which run after this base
        /// constructor, so they must not be read during base construction.
        /// </summary>
        protected abstract Lazy<IList<ITerm>> LinkedTermsList { get; }
        protected abstract Lazy<IList<IDomain>> LinkedDomainsList { get; }
        protected abstract Lazy<IList<IArea>> LinkedAreasList { get; }


        public int Id { get; private set; }
        public int DocumentationId { get; private set; }
        public string Schema { get; private set; }
        public string Name { get; private set; }
        public string Title { get; private set; }
        public string Location { get; private set; }
        public string Description { get; protected set; }
        public UserTypeEnum.UserType Source { get; private set; }
        public SharedObjectSubtypeEnum.ObjectSubtype Subtype { get; private set; }
        public string Script { get; private set; }
        public DateTime? ImportedAt { get; private set; }
        public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }
        public IDocumentation Documentation { get { return documentation.Value; } }
        public IList<ICustomField> CustomFields { get { return customFields.Value; } }
        public IList<ITerm> LinkedTerms { get { return LinkedTermsList.Value; } }
        public IList<IDomain> LinkedDomains { get { return LinkedDomainsList.Value; } }
        public IList<IArea> LinkedAreas { get { return LinkedAreasList.Value; } }

        /// <summary>
        /// Public setters; neither constructor here assigns them.
        /// </summary>
        public IArea Area { get; set; }
        public IDomain Domain { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        protected BaseObject(DbRepository repository, ExtendedBaseDataObjectWithCustomFields row)
        {
            this.repository = repository;

            if (row == null)
                return;

            Id = row.Id;
            DocumentationId = row.DatabaseId;
            Schema = row.Schema;
            Name = row.Name;
            // Title is resolved through the repository's OtherFields rather than read straight
            // from the row.
            Title = this.repository.OtherFields.GetTitle(row);
            Location = row.Location;
            Source = UserTypeEnum.ObjectToType(row.Source).GetValueOrDefault();
            // An object type string that cannot be mapped becomes ObjectType.Unknown.
            ObjectType = SharedObjectTypeEnum.StringToType(row.ObjectType).GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Unknown);
            // Must follow the ObjectType assignment because the subtype is parsed relative to that
            // type.
            Subtype = SharedObjectSubtypeEnum.StringToType(ObjectType, row.Subtype);
            ImportedAt = PrepareValue.ToDateTime(row.SynchronizationDate);

            // Picks which script category is checked for exclusion: Type objects use
            // Type_Script_Type_Details, and any other type, for example a table, uses
            // Column_Type_Definition.
            SharedObjectTypeEnum.ObjectType scriptObjectType = (ObjectType == SharedObjectTypeEnum.ObjectType.Type) ? SharedObjectTypeEnum.ObjectType.Type_Script_Type_Details : SharedObjectTypeEnum.ObjectType.Column_Type_Definition;
            bool hasScript = !repository.Excluded.IsExcluded(ObjectType, scriptObjectType);
            // Script is the trimmed Definition only when that category is not excluded and the row
            // implements IDefinition; otherwise it is null. Description is not set by this
            // constructor and is left to derived classes through its protected setter.
            Script = hasScript ? (row as IDefinition)?.Definition?.Trim() : null;


            // CustomFields
            customFields = new Lazy<IList<ICustomField>>(() =>
            {
                // Keeps only custom fields visible for this object type; ObjectType is already set
                // when the Lazy runs, so the filter uses the parsed type.
                return this.repository.GetCustomFields()
                    .Where(x => x.IsFieldVisible(ObjectType, true))
                    .Select(x => new CustomField(row, x))
                    .ToList<ICustomField>();
            });

            // Documentation
            documentation = new Lazy<IDocumentation>(() =>
            {
                // Documentation is fetched by DocumentationId, which holds the row's DatabaseId.
                return this.repository.GetDocumentation(DocumentationId);
            });
        }

        /// <summary>
        /// Lookup rows carry no schema, location, source, script or import time, so those
        /// properties keep their defaults.
        /// </summary>
        protected BaseObject(DbRepository repository, LookupObject row)
        {
            this.repository = repository;

            if (row == null)
                return;

            Id = row.Id;
            DocumentationId = row.DatabaseId;
            Name = row.Name;
            Title = this.repository.OtherFields.GetTitle(row);
            Description = this.repository.OtherFields.GetDescription(row);
            ObjectType = SharedObjectTypeEnum.StringToType(row.ObjectType).GetValueOrDefault(SharedObjectTypeEnum.ObjectType.Unknown);
            // Passes a null subtype string, so the subtype is whatever StringToType yields for the
            // type alone.
            Subtype = SharedObjectSubtypeEnum.StringToType(ObjectType, null);


            // CustomFields
            customFields = new Lazy<IList<ICustomField>>(() =>
            {
                return this.repository.GetCustomFields()
                    .Where(x => x.IsFieldVisible(ObjectType, true))
                    .Select(x => new CustomField(row, x))
                    .ToList<ICustomField>();
            });

            // Documentation
            documentation = new Lazy<IDocumentation>(() =>
            {
                return this.repository.GetDocumentation(DocumentationId);
            });
        }
    }
}

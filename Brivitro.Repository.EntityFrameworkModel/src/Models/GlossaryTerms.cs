/*
 * Represents a glossary term inside one database, typed by TypeId, optionally nested under a
 * parent term, with several forms of its description, a workflow status and collections linking it
 * to mappings, relationships, child terms and suggestion links. The constructor fills every
 * collection with an empty list, while the single-valued navigations Database, Parent, Type and
 * WorkflowStatus start null. Counters marked Obsolete remain as properties but are flagged on any
 * use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class GlossaryTerms : CustomFieldsData, IDatabase, IMetadata, IDescription, IBaseDescription,
        ITitle, IBaseAiProperties, IWorkflow
    {
        /// <summary>
        /// Empty lists mean a new term can have mappings, relationships, child terms or suggestion
        /// links added without null checks.
        /// </summary>
        public GlossaryTerms()
        {
            GlossaryMappings = new List<GlossaryMappings>();
            GlossaryTermRelationshipsDestinationTerm = new List<GlossaryTermRelationships>();
            GlossaryTermRelationshipsSourceTerm = new List<GlossaryTermRelationships>();
            InverseParent = new List<GlossaryTerms>();
            SuggestionsLookupsTermLinks = new List<SuggestionsLookupsTermLinks>();
            SuggestionsLookupsTermLinksDetails = new List<SuggestionsLookupsTermLinksDetails>();
        }

        public int TermId { get; set; }
        public int DatabaseId { get; set; }
        public int TypeId { get; set; }
        /// <summary>
        /// ParentId is nullable; null means the term has no parent term.
        /// </summary>
        public int? ParentId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Description, DescriptionSearch and DescriptionPlain are independent strings here;
        /// nothing in this class derives one from another, so changing one leaves the others as
        /// they were.
        /// </summary>
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        /// <summary>
        /// DescriptionAi, its author DescriptionAiBy and the nullable DescriptionAiCreationDate
        /// form a separate description; the date stays null when none is recorded.
        /// </summary>
        public string DescriptionAi { get; set; }
        public string DescriptionAiBy { get; set; }
        public DateTime? DescriptionAiCreationDate { get; set; }

        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// The Obsolete counters are still ordinary properties on the type; any code that reads or
        /// writes them gets a warning.
        /// </summary>
        [Obsolete]
        public int CommentsCount { get; set; }

        [Obsolete]
        public decimal Rating { get; set; }

        [Obsolete]
        public int RatingCount { get; set; }

        [Obsolete]
        public int OpenWarningsCount { get; set; }

        [Obsolete]
        public int WarningsCount { get; set; }

        [Obsolete]
        public int OpenTodosCount { get; set; }

        [Obsolete]
        public int TodosCount { get; set; }

        public int WorkflowStatusId { get; set; }

        public virtual Databases Database { get; set; }
        public virtual GlossaryTerms Parent { get; set; }
        public virtual GlossaryTermTypes Type { get; set; }
        public virtual WorkflowStatuses WorkflowStatus { get; set; }
        public virtual ICollection<GlossaryMappings> GlossaryMappings { get; set; }
        public virtual ICollection<GlossaryTermRelationships> GlossaryTermRelationshipsDestinationTerm { get; set; }
        public virtual ICollection<GlossaryTermRelationships> GlossaryTermRelationshipsSourceTerm { get; set; }
        /// <summary>
        /// InverseParent is the collection opposite Parent, holding the terms nested under this
        /// one.
        /// </summary>
        public virtual ICollection<GlossaryTerms> InverseParent { get; set; }
        public virtual ICollection<SuggestionsLookupsTermLinks> SuggestionsLookupsTermLinks { get; set; }
        public virtual ICollection<SuggestionsLookupsTermLinksDetails> SuggestionsLookupsTermLinksDetails { get; set; }
    }
}

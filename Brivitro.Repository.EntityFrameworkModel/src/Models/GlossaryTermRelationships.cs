/*
 * Stores one directed relationship between two glossary terms, from SourceTermId to
 * DestinationTermId, of the kind given by TypeId, with an optional Description and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class GlossaryTermRelationships : IBaseDescription, IMetadata
    {
        public int RelationshipId { get; set; }
        public int SourceTermId { get; set; }
        public int DestinationTermId { get; set; }
        public int TypeId { get; set; }

        public string Description { get; set; }

        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        /// <summary>
        /// DestinationTerm, SourceTerm and Type are the navigations that match the three ids above,
        /// and all three start null on a new instance.
        /// </summary>
        public virtual GlossaryTerms DestinationTerm { get; set; }
        public virtual GlossaryTerms SourceTerm { get; set; }
        public virtual GlossaryTermRelationshipTypes Type { get; set; }
    }
}

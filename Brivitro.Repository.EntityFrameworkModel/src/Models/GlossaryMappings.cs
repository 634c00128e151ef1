/*
 * Maps a glossary term, by TermId, onto an object given by ObjectType and ObjectId, optionally
 * narrowed to an element of it, with a free-text Description and audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class GlossaryMappings : ILink, IObjectType, IMetadata
    {
        public int MappingId { get; set; }
        public int TermId { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        /// <summary>
        /// ElementId is nullable and ElementType is a plain string; neither is required, so a
        /// mapping may carry no element at all.
        /// </summary>
        public int? ElementId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public string Description { get; set; }
        public string ElementType { get; set; }

        public virtual GlossaryTerms Term { get; set; }
    }
}

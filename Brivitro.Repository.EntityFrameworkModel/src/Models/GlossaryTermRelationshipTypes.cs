/*
 * Defines a kind of relationship between glossary terms, with forward and reverse titles, forward
 * and reverse sort values, an IsSymmetrical flag and the relationships of that kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class GlossaryTermRelationshipTypes : IMetadata
    {
        public GlossaryTermRelationshipTypes()
        {
            // Starting with an empty list lets code add relationships to a new type without a null
            // check.
            GlossaryTermRelationships = new List<GlossaryTermRelationships>();
        }

        public int TypeId { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// TitleReverse and SortReverse pair with Title and Sort; nothing in this class derives one
        /// from the other, even when IsSymmetrical is true.
        /// </summary>
        public string TitleReverse { get; set; }
        public bool IsSymmetrical { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public int Sort { get; set; }
        public int SortReverse { get; set; }
        public string Code { get; set; }
        public virtual ICollection<GlossaryTermRelationships> GlossaryTermRelationships { get; set; }
    }
}

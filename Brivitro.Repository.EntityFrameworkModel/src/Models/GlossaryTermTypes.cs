/*
 * Defines a category of glossary terms and the terms in it; GlossaryTermTypeWithTermCount pairs
 * one such category with a term count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class GlossaryTermTypes : IMetadata
    {
        public GlossaryTermTypes()
        {
            // An empty list from the start lets callers add terms to a new type without a null
            // check.
            GlossaryTerms = new List<GlossaryTerms>();
        }
        
        public int TermTypeId { get; set; }
        public string Title { get; set; }
        public int? IconId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int Sort { get; set; }
        public int? SourceId { get; set; }
        public string Code { get; set; }
        public string ListName { get; set; }

        public virtual ICollection<GlossaryTerms> GlossaryTerms { get; set; }
    }
    
    /// <summary>
    /// A plain holder: TermCount is whatever the code filling it supplies, since nothing here
    /// computes it from GlossaryTerms.
    /// </summary>
    public class GlossaryTermTypeWithTermCount
    {
        public GlossaryTermTypes GlossaryTermType { get; set; }
        public int TermCount { get; set; }
    }
}

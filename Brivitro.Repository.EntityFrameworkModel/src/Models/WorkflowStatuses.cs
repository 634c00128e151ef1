/*
 * Entity for one status within a workflow: its name, call-to-action text, theme colors, publish
 * flag, sort position and audit fields. It also carries a Workflow navigation and collections of
 * the areas, domains, glossary terms, lookups, history rows and rules that reference it. Nullable
 * reference annotations are turned off for this file.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

#nullable disable

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class WorkflowStatuses : IMetadata
    {
        /// <summary>
        /// Every collection starts empty, so a new status can be filled and enumerated without null
        /// checks.
        /// </summary>
        public WorkflowStatuses()
        {
            this.Areas = new List<Areas>();
            this.Domains = new List<Domains>();
            this.GlossaryTerms = new List<GlossaryTerms>();
            this.Lookups = new List<Lookups>();
            WorkflowStatusHistories = new List<WorkflowStatusHistory>();
            this.WorkflowRules = new List<WorkflowRules>();
        }

        public int WorkflowStatusId { get; set; }
        public int WorkflowId { get; set; }
        public bool Published { get; set; }
        public string Name { get; set; }
        public string CtaText { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The light and dark themes each get their own color.
        /// </summary>
        public string ColorLightTheme { get; set; }
        public string ColorDarkTheme { get; set; }
        public string ColorName { get; set; }
        public int Sort { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual Workflows Workflow { get; set; }
        public virtual ICollection<Areas> Areas { get; set; }
        public virtual ICollection<Domains> Domains { get; set; }
        public virtual ICollection<GlossaryTerms> GlossaryTerms { get; set; }
        public virtual ICollection<Lookups> Lookups { get; set; }
        public virtual ICollection<WorkflowStatusHistory> WorkflowStatusHistories { get; set; }
        public virtual ICollection<WorkflowRules> WorkflowRules { get; set; }
    }
}

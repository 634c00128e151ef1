/*
 * Definition of one custom field: its name, title, code, type, format and a set of flags saying
 * which kinds of objects show it. It can belong to a CustomFieldClasses group through the optional
 * CustomFieldClassId, and its values are stored as CustomFieldsValues rows. The constructor sets
 * all eight collections to empty lists so related rows can be added to a new instance at once.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class CustomFields : IMetadata
    {
        public CustomFields()
        {
            ClassificatorsCustomField1 = new List<Classificators>();
            ClassificatorsCustomField2 = new List<Classificators>();
            ClassificatorsCustomField3 = new List<Classificators>();
            ClassificatorsCustomField4 = new List<Classificators>();
            ClassificatorsCustomField5 = new List<Classificators>();
            CustomFieldsValues = new List<CustomFieldsValues>();
            DocumentationCustomFields = new List<DocumentationCustomFields>();
            WorkflowRules = new List<WorkflowRules>();
        }

        public int CustomFieldId { get; set; }
        public int OrdinalPosition { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Each visibility flag is a bool?, so it has three states; the class gives no default, so
        /// code that tests a flag must decide how it reads null.
        /// </summary>
        public bool? TableVisibility { get; set; }
        public bool? ProcedureVisibility { get; set; }
        public bool? ColumnVisibility { get; set; }
        public bool? RelationVisibility { get; set; }
        public bool? KeyVisibility { get; set; }
        public bool? TriggerVisibility { get; set; }
        public bool? ParameterVisibility { get; set; }
        /// <summary>
        /// ModuleVisibility is still a property, but its Obsolete message points to domains and
        /// areas, which have their own DomainVisibility and AreaVisibility flags below.
        /// </summary>
        [Obsolete("Do not use - replaced by domains and areas")]
        public bool? ModuleVisibility { get; set; }
        public bool? DocumentationVisibility { get; set; }
        public bool? TermVisibility { get; set; }
        public bool? LookupVisibility { get; set; }
        public bool? LookupValueVisibility { get; set; }
        public bool? ReportVisibility { get; set; }
        public bool? DomainVisibility { get; set; }
        public bool? AreaVisibility { get; set; }
        public bool? ColumnLineageVisibility { get; set; }
        public string Type { get; set; }
        public string Definition { get; set; }
        public int? CustomFieldClassId { get; set; }
        /// <summary>
        /// Pinned and IsOverridingNormalField are plain bools, false unless set.
        /// </summary>
        public bool Pinned { get; set; }
        public bool IsOverridingNormalField { get; set; }
        public string Format { get; set; }
        public int? SourceId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public virtual CustomFieldClasses CustomFieldClass { get; set; }
        /// <summary>
        /// Five Classificators collections of one type, each tied to its own reference on
        /// Classificators, matching the five numbered slots on CustomFieldClasses.
        /// </summary>
        public virtual ICollection<Classificators> ClassificatorsCustomField1 { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField2 { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField3 { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField4 { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField5 { get; set; }
        public virtual ICollection<CustomFieldsValues> CustomFieldsValues { get; set; }
        public virtual ICollection<DocumentationCustomFields> DocumentationCustomFields { get; set; }
        public virtual ICollection<WorkflowRules> WorkflowRules { get; set; }
    }
}

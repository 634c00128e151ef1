/*
 * Group for custom fields, with a Code, a Name and a Sort order. The constructor sets all six
 * collections to empty lists. The five Classificators collections have the same type, so each maps
 * to a different reference on Classificators, one for each numbered custom field slot from 1 to 5.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class CustomFieldClasses
    {
        public CustomFieldClasses()
        {
            ClassificatorsCustomField1Class = new List<Classificators>();
            ClassificatorsCustomField2Class = new List<Classificators>();
            ClassificatorsCustomField3Class = new List<Classificators>();
            ClassificatorsCustomField4Class = new List<Classificators>();
            ClassificatorsCustomField5Class = new List<Classificators>();
            CustomFields = new List<CustomFields>();
        }

        public int CustomFieldClassId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Sort { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        /// <summary>
        /// SourceId is nullable, so a class does not need to be tied to a source.
        /// </summary>
        public int? SourceId { get; set; }

        /// <summary>
        /// Numbered 1 to 5 to match the ClassificatorsCustomField1 to ClassificatorsCustomField5
        /// collections on CustomFields.
        /// </summary>
        public virtual ICollection<Classificators> ClassificatorsCustomField1Class { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField2Class { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField3Class { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField4Class { get; set; }
        public virtual ICollection<Classificators> ClassificatorsCustomField5Class { get; set; }
        public virtual ICollection<CustomFields> CustomFields { get; set; }
    }
}

/*
 * Ties one custom field to one database through CustomFieldId and DatabaseId. It also holds an
 * extended-property string, an UpdateValues flag, an optional SourceId and audit fields.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DocumentationCustomFields
    {
        public int DocumentationCustomFieldId { get; set; }
        public int CustomFieldId { get; set; }
        public int DatabaseId { get; set; }
        public string ExtendedProperty { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        /// <summary>
        /// This is a plain bool, so it is false until set.
        /// </summary>
        public bool UpdateValues { get; set; }

        public virtual CustomFields CustomField { get; set; }
        public virtual Databases Database { get; set; }
    }
}

/*
 * Key and value strings with audit fields; CreationDate may be null while LastModificationDate is
 * required, and IsDefault is false unless set.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Configuration
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public DateTime? CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public bool IsDefault { get; set; }
    }
}

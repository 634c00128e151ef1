/*
 * Plain version row with a required Version1 number, optional Update and Release numbers, a
 * nullable Stable flag, installation details and audit fields, and no navigation properties.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class Version
    {
        public int VersionEntryId { get; set; }
        public int Version1 { get; set; }
        public int? Update { get; set; }
        public bool? Stable { get; set; }
        public DateTime? InstallationDate { get; set; }
        public string InstalledBy { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? Release { get; set; }
    }
}

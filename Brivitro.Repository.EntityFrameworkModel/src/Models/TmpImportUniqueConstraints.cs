using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one unique constraint or primary key, tied to its table by name and
    /// schema; its columns are staged in TmpImportUniqueConstraintsColumns.
    /// </summary>
    public class TmpImportUniqueConstraints : CustomFieldsData
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public int? UpdateId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public bool? PrimaryKey { get; set; }
        public bool? Disabled { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Join entity that links one table to one module through TableId and ModuleId, with audit fields
 * and both navigation properties. It carries the Obsolete attribute, so any use raises a compiler
 * warning.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    [Obsolete("Do not use - replaced by domains and areas")]
    public class TablesModules
    {
        public TablesModules()
        {
        }

        public int TableModuleId { get; set; }
        public int TableId { get; set; }
        public int ModuleId { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        public virtual Modules Module { get; set; }
        public virtual Tables Table { get; set; }
    }
}

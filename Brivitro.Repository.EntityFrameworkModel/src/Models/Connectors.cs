/*
 * Connector entry with a numeric id, a Code and a Title plus creation and modification audit
 * fields; it has no navigation properties.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Connectors
    {
        public int ConnectorId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}

/*
 * Entity linking a DomainId to an ObjectId and ObjectType, with an optional DatabaseId and
 * AssetId, and with no navigation properties.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class DwhDomainAssets
    {
        public int Id { get; set; }
        public int DomainId { get; set; }
        public int? DatabaseId { get; set; }
        public int? AssetId { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}

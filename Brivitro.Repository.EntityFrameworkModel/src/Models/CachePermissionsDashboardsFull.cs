/*
 * Adds ObjectId and a nullable CreationDate to PermissionObject, in the same shape as
 * CachePermissionsDashboardsDatasetsFull.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsDashboardsFull : PermissionObject
    {
        public int ObjectId { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}

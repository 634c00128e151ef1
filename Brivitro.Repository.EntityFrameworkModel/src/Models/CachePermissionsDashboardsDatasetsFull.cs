/*
 * Adds an object id and an optional creation timestamp to whatever PermissionObject declares;
 * unlike CachePermissionsDashboardsDatasets, it declares no UserId of its own.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsDashboardsDatasetsFull : PermissionObject
    {
        public int ObjectId { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}

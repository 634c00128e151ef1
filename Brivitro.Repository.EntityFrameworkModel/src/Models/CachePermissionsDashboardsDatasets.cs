/*
 * Row shape with the same three fields as CachePermissionsDashboards, declared separately and
 * without a shared base.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsDashboardsDatasets
    {
        public int UserId { get; set; }
        public int ObjectId { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}

/*
 * Plain row shape that links a user id to an object id, with an optional creation timestamp.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class CachePermissionsDashboards
    {
        public int UserId { get; set; }
        public int ObjectId { get; set; }
        public DateTime? CreationDate { get; set; }
    }
}

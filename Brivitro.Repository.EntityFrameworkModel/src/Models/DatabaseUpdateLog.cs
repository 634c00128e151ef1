/*
 * Logs one change under a version number, with an optional Executed time, a nullable Stable flag
 * and an error message.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class DatabaseUpdateLog
    {
        public Guid Id { get; set; }
        public string VersionNo { get; set; }
        public string ChangeNo { get; set; }
        public DateTime? Executed { get; set; }
        public bool? Stable { get; set; }
        public string ErrorMessage { get; set; }
    }
}

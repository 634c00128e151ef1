// Stand-in for the EFCore.BulkExtensions package: the settings of a bulk operation that the project
// sets. The stand-in writes through SaveChanges, which always reads generated keys back, checks
// constraints and fires triggers, so SetOutputIdentity and SqlBulkCopyOptions change nothing here.
using Microsoft.Data.SqlClient;

namespace EFCore.BulkExtensions
{
    /// <summary>
    /// Settings of one bulk operation.
    /// </summary>
    public class BulkConfig
    {
        /// <summary>
        /// Write the generated identity values back onto the inserted entities.
        /// </summary>
        public bool SetOutputIdentity { get; set; }

        /// <summary>
        /// Options of the bulk copy (SqlServer).
        /// </summary>
        public SqlBulkCopyOptions SqlBulkCopyOptions { get; set; }

        /// <summary>
        /// Command timeout in seconds for the operation; 0 means no limit, null keeps the context's
        /// timeout.
        /// </summary>
        public int? BulkCopyTimeout { get; set; }
    }
}

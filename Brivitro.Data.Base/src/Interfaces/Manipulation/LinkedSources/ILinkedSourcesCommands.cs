/*
 * Declares commands that create, rename, update, move and delete linked sources. It also includes
 * an update shaped for synchronization and a bulk update of one field across many ids.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Parameters.Types.Synchronization;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.LinkedSources
{
    public interface ILinkedSourcesCommands
    {
        void DeleteLinkedSources(IEnumerable<int> linkedSourcesIds, DbTransaction transaction = null);
        void UpdateLinkedSource(LinkedSource linkedSource, DbTransaction transaction = null);
        void UpdateLinkedSourceWithLinkedDomainAndAreas(LinkedSource linkedSource, DbTransaction transaction = null);
        void UpdateLinkedSourceName(int linkedSourceId, string name, DbTransaction transaction = null);
        void UpdateLinkedSourcesDatabase(IEnumerable<int> linkedSourcesIds, int targetDatabaseId, DbTransaction transaction = null);
        /// <summary>
        /// Returns a nullable new id. The three optional description parameters come before
        /// transaction, so a caller passing only a transaction must name it. For named arguments,
        /// use external_id and descrptionSearch exactly as written.
        /// </summary>
        int? CreateLinkedSource(string name, string external_id, int databaseId, string source, int? sourceDatabaseId,
            string sqlDialect, string defaultSchema, string connectionDetails, string description = null, string descriptionPlain = null, string descrptionSearch = null, 
            DbTransaction transaction = null);

        void UpdateLinkedSourceForSynchronization(
            LinkedSourceForSynchronization dataSource, DbTransaction transaction = null);
        /// <summary>
        /// Carries an explicit public modifier, which interface members allow from C# 8 on.
        /// Interface members are public by default, so it changes nothing for implementers.
        /// </summary>
        public void BulkCopyLinkedSourcesUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
    }
}

/*
 * Declares commands for lookups and their values: creating, renaming, moving, updating from the
 * designer or with custom fields, deleting, and linking or unlinking columns. Synchronous and
 * asynchronous methods are mixed. The async ones take a CancellationToken before the optional
 * transaction, and several also take an int minorActionStep or a bool stepProgress.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Commands.Results;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Lookups
{
    public interface ILookupsCommands
    {
        void DeleteLookups(IEnumerable<int> lookupsIds, DbTransaction transaction = null);
        Task DeleteLookupValuesAsync(IEnumerable<int> valuesIds, CancellationToken cancellationToken, DbTransaction transaction = null);
        /// <summary>
        /// Applies inserts, updates and deletes in one call. New and changed values come as
        /// LookupValue arrays, while removed ones come as plain int ids.
        /// </summary>
        Task UpdateLookupFromDesignerAsync(int lookupId, string name, string title,
            LookupValue[] valuesForInserting, LookupValue[] valuesForUpdate,
            int[] valuesForDeleting, CancellationToken cancellationToken, int minorActionStep, DbTransaction transaction = null);
        void UpdateLookupWithCustomFields(Lookup lookup, DbTransaction transaction = null);
        void UpdateLookupWithCustomFieldsAndLinkedDomainAndAreas(Lookup lookup, DbTransaction transaction = null);
        Task UpdateValuesWithCustomFieldsAsync(LookupValue[] lookupValues, CancellationToken cancellationToken, DbTransaction transaction = null);
        void UpdateLookupsDatabase(IEnumerable<int> lookupsIds, int targetDatabaseId, DbTransaction transaction = null);
        void UpdateLookupNameTitle(int lookupId, string name, string title, DbTransaction transaction = null);
        /// <summary>
        /// Returns a nullable lookup id wrapped in a task. A workflowStatusId is required at
        /// creation.
        /// </summary>
        Task<int?> CreateLookupAsync(string lookupName, string title, int databaseId, int workflowStatusId, 
            CancellationToken cancellationToken, DbTransaction transaction = null);
        /// <summary>
        /// Takes the column values as an array and returns a plain Task.
        /// LinkColumnAndAddValuesAsync below takes a List instead and returns a
        /// LinkColumnWithValuesResult.
        /// </summary>
        Task LinkColumnAndAddValuesAfterCreatingLookupAsync(int lookupId, int columnId, LookupValueFromDatabase[] columnValues, CancellationToken cancellationToken, int minorActionStep, DbTransaction transaction = null);
        /// <summary>
        /// lookupId is nullable here, unlike in the other lookup commands, so a null id can be
        /// passed.
        /// </summary>
        void LinkColumnsToLookup(int? lookupId, IEnumerable<int> columnsIds, DbTransaction transaction = null);
        Task<LinkColumnWithValuesResult> LinkColumnAndAddValuesAsync(int lookupId, int columnId,
            List<LookupValueFromDatabase> columnValues, CancellationToken cancellationToken, int minorActionStep, DbTransaction transaction = null);
        /// <summary>
        /// Updates one id with a string-keyed dictionary of values, while BulkCopyLookupsUpdate
        /// applies one value of one field to a list of ids.
        /// </summary>
        void BulkCopyLookupsUpdateSingle(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null);
        void BulkCopyLookupsUpdate(List<int> ids, string value, string fieldName, DbTransaction transaction = null);
        Task InsertValuesWithCustomFieldsAsync(int lookupId, LookupValue[] lookupValues, CancellationToken cancellationToken, bool stepProgress, DbTransaction transaction = null);
        void UnlinkColumnsFromLookup(IEnumerable<int> columnsIds, DbTransaction transaction = null);
    }
}

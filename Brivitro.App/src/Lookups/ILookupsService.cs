/*
 * Declares the contract for working with lookups. It covers reading lookups as menu objects,
 * creating them and linking them to columns, and editing their values from a designer. It also
 * covers moving lookups to another database, deleting them and refreshing their values. Most
 * asynchronous members return a task wrapping a result type and take a CancellationToken. The
 * synchronous members report a bool and take either a Form owner or an IExceptionHandler.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Lookups;
using Brivitro.App.Data.General.Results;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Shared.Tools.Utils;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Lookups
{
    public interface ILookupsService
    {
        ObjectForMenuObject GetLookupForMenuObject(int lookupId);

        IEnumerable<ObjectForMenuObject> GetLookupsByDatabaseForMenu(int databaseId);

        /// <summary>
        /// Takes the column values as a List of LookupValueFromDatabase, together with the lookup
        /// name and the database, workflow status and column ids. It returns a with-values result,
        /// not the BaseResult&lt;int?&gt; of the variant without values.
        /// </summary>
        Task<CreateLookupWithValuesResult> CreateLookupLinkColumnsAndAddValuesAsync(
            string lookupName,
            int databaseId,
            int workflowStatusId,
            int columnId,
            List<LookupValueFromDatabase> columnValues,
            CancellationToken cancellationToken);

        /// <summary>
        /// The created id comes back as int?, so callers must handle a null value.
        /// </summary>
        Task<BaseResult<int?>> CreateLookupAndLinkColumnsAsync(
            string lookupName,
            int databaseId,
            int workflowStatusId,
            int columnId,
            CancellationToken cancellationToken);

        /// <summary>
        /// Takes a CancellationTokenSource rather than a token, unlike the other async members.
        /// </summary>
        Task<CreateLookupWithValuesResult> CreateLookupFromDesignerAsync(
            string name,
            string title,
            int databaseId,
            int workflowStatusId,
            LookupValueRow[] valuesForInserting,
            CancellationTokenSource cancellationTokenSource,
            int minorActionStep);

        /// <summary>
        /// Inserts, updates and deletes are passed as separate arrays; deletions are given by id
        /// only.
        /// </summary>
        Task<BaseResult<bool>> UpdateLookupFromDesignerAsync(
            int lookupId,
            string name,
            string title,
            LookupValueRow[] valuesForInserting,
            LookupValueRow[] valuesForUpdate,
            int[] valuesForDeleting,
            CancellationToken cancellationToken,
            int minorActionStep);

        /// <summary>
        /// Accepts many lookup ids and one target database id, and returns a single bool for the
        /// whole batch rather than one per id.
        /// </summary>
        bool UpdateLookupsDatabase(IEnumerable<int> lookupsIDs, int targetDatabaseId, IExceptionHandler exceptionHandler);

        /// <summary>
        /// This member and UpdateLookup are the only ones that take a Form owner, so callers need a
        /// window to pass in.
        /// </summary>
        bool DeleteLookups(IEnumerable<int> ids, Form owner);

        Task<BaseResult<bool>> UpdateLookupValuesAsync(IEnumerable<LookupValueRow> lookupValuesRows, CancellationToken cancellationToken);

        bool UpdateLookup(LookupRow row, Form owner);

        /// <summary>
        /// Links an existing lookup, given by id, to one column. Like the designer members, it
        /// needs minorActionStep as a plain int with no default.
        /// </summary>
        Task<LinkColumnWithValuesResultExtended> LinkColumnAndAddValuesAsync(
            int lookupId,
            int columnId,
            List<LookupValueFromDatabase> allColumnValues,
            CancellationToken cancellationToken,
            int minorActionStep);

        /// <summary>
        /// Returns a plain Task with no result value and takes no CancellationToken, unlike the
        /// create and update members.
        /// </summary>
        Task RefreshLookupValuesAsync(int lookupId, IExceptionHandler exceptionHandler);

        /// <summary>
        /// Works on a whole DatabaseRow rather than an id and also takes a command-line tools Log.
        /// Like the single-lookup refresh, it cannot be cancelled by token.
        /// </summary>
        Task<Result> RefreshLookupsValuesByDatabaseIdAsync(
            DatabaseRow databaseRow,
            IExceptionHandler exceptionHandler,
            Tools.CommandLine.Tools.Log log);

    }
}

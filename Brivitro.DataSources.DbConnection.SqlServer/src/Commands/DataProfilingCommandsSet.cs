/*
 * Samples rows from a SQL Server table or view for profiling, and answers encryption and
 * memory-optimization questions about it. Each query loads its SQL text through GetCommand under
 * the name from MethodName.GetMethodName(), then fills the template's named parameters.
 * GetObjectSampleData drives the others. It first flags encrypted fields, then builds the sample
 * query. It adds a TABLESAMPLE clause only when the table is not reported as memory-optimized. The
 * helper checks catch every exception and fall back to an empty or false answer, so a failed check
 * does not stop sampling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.DataSources.DbConnection.SqlServer.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<SqlConnection>
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection) { }

        #region Custom common part
        /// <summary>
        /// A null scalar becomes false through GetValueOrDefault, and so does any exception. Either
        /// way the table is treated as not memory-optimized, which lets sampling add a TABLESAMPLE
        /// clause.
        /// </summary>
        public async Task<bool> CheckIfTableMemoryOptimized(string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                return (await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .ExecuteScalarManagedAsync<bool?>(cancellationToken))
                    .GetValueOrDefault();
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// On failure this returns an empty list, so no field gets marked as encrypted.
        /// </summary>
        public override async Task<List<string>> GetEncryptedColumns(string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                                .ExecuteForValuesAsync<string>(cancellationToken);
            }
            catch
            {
                return new List<string>();
            }
        }

        public override async Task<bool> CheckIfColumnIsEncrypted(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                var count = await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                    .AddCustomParameter("COLUMN_NAME", columnFieldName)
                    .ExecuteScalarManagedAsync<int?>(cancellationToken);

                // A count of 2 gives true. A null result becomes 0 and gives false.
                return count.GetValueOrDefault() > 0;
            }
            catch
            {
                return false;
            }
        }

        public override async Task<SampleData> GetObjectSampleData(string objectSchema, string objectName, List<ProfilingField> fieldNames, int? maxResults, 
            CancellationToken cancellationToken, long rowsCount, bool returnOnlyNotNullValues, DbTransaction transaction = null, 
            bool objectIsView = false, string profileCondition=null)
        {
            var encryptedColumns = await GetEncryptedColumns(objectSchema, objectName, cancellationToken, transaction);
            if(encryptedColumns != null && encryptedColumns.Any())
            {
                foreach (var column in encryptedColumns)
                {
                    // Names must match exactly, and only the first field with that name is
                    // flagged. Encrypted columns that are not among the requested fields are
                    // ignored.
                    var field = fieldNames.Where(x => x.FieldName == column).FirstOrDefault();
                    if(field is not null)
                        field.IsEncrypted = true;
                }
            }

            // This runs only after the encrypted flags are set, so the select list is built from
            // the updated fields.
            var selectArgument = GetFieldNames(fieldNames);

            var sampleData = new SampleData()
            {
                FieldNames = fieldNames.Select(x => x.FieldName).ToArray(),
            };

            // The percent comes from the known row count and the inherited rowsToReturnCount.
            var percent = TableSample.GetSamplePercent(rowsCount, rowsToReturnCount);

            var data = GetCommand(MethodName.GetMethodName(), transaction)
                .AddCustomParameter("MAX_RESULTS_QUERY_PART", QueryBuilderHelpers.GetMaxResultsQueryPart(maxResults))
                .AddCustomParameter("FIELD_NAME", selectArgument)
                .AddCustomParameter("OBJECT_NAME", QueryBuilderHelpers.GetObjectName(objectSchema, objectName))
                .AddCustomParameter("NOT_NULL_RESULTS_QUERY_PART", GetNotNullQueryPart(fieldNames, returnOnlyNotNullValues))
                .AddCustomParameter("ROW_FILTER", string.IsNullOrEmpty(profileCondition)? "1 = 1" : profileCondition);

            var tableIsMemoryOptimized = await CheckIfTableMemoryOptimized(objectSchema, objectName, cancellationToken, transaction);

            var tableSample = string.Empty;
            // For a memory-optimized table the TABLESAMPLE parameter stays an empty string, so the
            // query reads without sampling.
            if (!tableIsMemoryOptimized)
                tableSample = QueryBuilderHelpers.GetTableSample(percent, objectIsView, maxResults, false, false);

            // This parameter is added after the other parameters because its value depends on the
            // memory-optimization check. The command runs only in the next step.
            data.AddCustomParameter("TABLESAMPLE", tableSample);

            var rawData = await data.ExecuteForObjectsAsync<InitializableRawData>(cancellationToken);
            // Each raw row's Data becomes one array in Values.
            sampleData.Values = rawData.Select(x => x.Data.ToArray()).ToArray();

            return sampleData;
        }
    }
}

/*
 * Provides the base command set for primary key and foreign key tests over any ADO.NET connection
 * type. It passes the prefix PKFKTests to CommandsBase, so GetCommand in a derived type loads SQL
 * resources named under that prefix. Each test method is virtual and here only returns a completed
 * task holding null. Callers therefore get null for any test a derived type does not override.
 */
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Commands.Base;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling
{
    public class PKFKTestsCommandsSetBase<ConnectionType> : CommandsBase<ConnectionType>, IPKFKTestsCommandsSet
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Unlike the data quality set, this class does not call KeepAndUseOneConnection. A command
        /// therefore gets a new connection unless a transaction supplies one.
        /// </summary>
        public PKFKTestsCommandsSetBase(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, "PKFKTests", connection)
        {
        }

        public virtual async Task<string> CheckColumnType(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken,
            DbTransaction transaction = null)
        {
            return await Task.FromResult<string>(null);
        }

        /// <summary>
        /// Every method takes an optional transaction, which an override can pass to GetCommand so
        /// the test's command joins that transaction.
        /// </summary>
        public virtual async Task<PKTestResult> PKTest(string objectSchema, string objectName, List<PKFKColumn> columns,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await Task.FromResult<PKTestResult>(null);
        }

        public virtual async Task<FailResult> PKFailList(string objectSchema, string objectName, List<PKFKColumn> columns,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await Task.FromResult<FailResult>(null);
        }

        public virtual async Task<FKTestResult> FKTest(string pkObjectSchema, string pkObjectName, string pkDatabaseName,
            string fkObjectSchema, string fkObjectName, string fkDatabaseName,
            List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await Task.FromResult<FKTestResult>(null);
        }

        public virtual async Task<FailResult> FKFailList(string pkDatabaseName, string pkObjectSchema, string pkObjectName,
            string fkDatabaseName, string fkObjectSchema, string fkObjectName,
            List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            return await Task.FromResult<FailResult>(null);
        }
    }
}

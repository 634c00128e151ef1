/*
 * Contract for primary key and foreign key tests: checking a column's type, testing key columns,
 * and returning failures grouped by type as FailResult. The foreign key methods take each side's
 * database, schema and object names, so the two tables can sit in different databases. FKTest and
 * FKFailList order those names differently, so check positions when calling.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Base.PKFKTester.Model;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.Base.Interfaces
{
    public interface IPKFKTestsCommandsSet
    {
        /// <summary>
        /// Takes the column name first and returns the type as a plain string.
        /// </summary>
        Task<string> CheckColumnType(string columnFieldName, string objectSchema, string objectName, CancellationToken cancellationToken, DbTransaction transaction = null);
        Task<PKTestResult> PKTest(string objectSchema, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null);
        Task<FailResult> PKFailList(string objectSchema, string objectName, List<PKFKColumn> columns, CancellationToken cancellationToken, DbTransaction transaction = null);
        Task<FKTestResult> FKTest(string pkObjectSchema, string pkObjectName, string pkDatabaseName, string fkObjectSchema, string fkObjectName, string fkDatabaseName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null);
        Task<FailResult> FKFailList(string pkDatabaseName, string pkObjectSchema, string pkObjectName, string fkDatabaseName, string fkObjectSchema, string fkObjectName, List<PKFKColumn> fkColumns, List<PKFKColumn> pkColumns, CancellationToken cancellationToken, DbTransaction transaction = null);
    }
}

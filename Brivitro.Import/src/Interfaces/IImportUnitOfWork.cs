/*
 * Groups one repository database context, its bulk configuration and each import repository
 * operations object behind one disposable unit, with transaction control. BeginTransaction takes
 * an isolation level and returns the EF Core transaction; CommitTransaction or RollbackTransaction
 * then ends it.
 */
using Brivitro.Import.ImportRepositoryOperations;
using Brivitro.Repository.EntityFrameworkModel.Context;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Data;


namespace Brivitro.Import.Interfaces;

public interface IImportUnitOfWork : IDisposable
{
	RepositoryDbContext Context { get; set; }
	/// <summary>
	/// BulkConfig is read-only and comes from EFCore.BulkExtensions, where it configures bulk
	/// insert and update calls.
	/// </summary>
	BulkConfig BulkConfig { get; }
	IObjectsOperations ObjectsOperations { get; set; }
	ITablesOperations TablesOperations { get; set; }
	IProceduresOperations ProceduresOperations { get; set; }
	IReportsOperations ReportsOperations { get; set; }
	ITmpImportObjectsOperations TmpImportObjectsOperations { get; set; }
	ITmpImportColumnsOperations TmpImportColumnsOperations { get; set; }
	ITmpImportParametersOperations TmpImportParametersOperations { get; set; }
	ITmpImportTriggersOperations TmpImportTriggersOperations { get; set; }
	ITmpImportUniqueConstraintsOperations TmpImportUniqueConstraintsOperations { get; set; }
	ITmpImportUniqueConstraintsColumnsOperations TmpImportUniqueConstraintsColumnsOperations { get; set; }
	ITmpImportRelationshipsOperations TmpImportRelationshipsOperations { get; set; }
	ITmpImportRelationshipsColumnsOperations TmpImportRelationshipsColumnsOperations { get; set; }
	ILinkedSourcesOperations LinkedSourcesOperations { get; set; }
	IIgnoredObjectsOperations IgnoredObjectsOperations { get; set; }
	ITmpImportDependenciesOperations TmpImportDependenciesOperations { get; set; }
	IDbContextTransaction BeginTransaction(IsolationLevel isolationLevel);
	void CommitTransaction();
	void RollbackTransaction();
}

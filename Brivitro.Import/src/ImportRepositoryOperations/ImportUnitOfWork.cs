/*
 * Gathers every import repository operation around one RepositoryDbContext and controls that
 * context's transaction and lifetime. The constructor gives each operations object the same
 * context, so their queries, tracked changes and any open transaction are shared. Callers open a
 * transaction with BeginTransaction, do their work through the operation properties, then call
 * CommitTransaction or RollbackTransaction. Disposing the unit of work disposes the context as
 * well, after which none of the operations can be used.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using System;
using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Data;

namespace Brivitro.Import.ImportRepositoryOperations
{
	public class ImportUnitOfWork : IImportUnitOfWork, IDisposable
	{
		public RepositoryDbContext Context { get; set; }
		public BulkConfig BulkConfig => BulkConfigStatic;
		/// <summary>
		/// A new BulkConfig is built on every read, so changing a returned instance leaves later
		/// reads unaffected. BulkCopyTimeout 0 removes the time limit on bulk copies.
		/// </summary>
		public static BulkConfig BulkConfigStatic => new BulkConfig { BulkCopyTimeout = 0 };

		public IObjectsOperations ObjectsOperations { get; set; }
		public ITablesOperations TablesOperations { get; set; }
		public IProceduresOperations ProceduresOperations { get; set; }
		public IReportsOperations ReportsOperations { get; set; }
		public ITmpImportObjectsOperations TmpImportObjectsOperations { get; set; }
		public ITmpImportColumnsOperations TmpImportColumnsOperations { get; set; }
		public ITmpImportParametersOperations TmpImportParametersOperations { get; set; }
		public ITmpImportTriggersOperations TmpImportTriggersOperations { get; set; }
		public ITmpImportUniqueConstraintsOperations TmpImportUniqueConstraintsOperations { get; set; }
		public ITmpImportUniqueConstraintsColumnsOperations TmpImportUniqueConstraintsColumnsOperations { get; set; }
		public ITmpImportRelationshipsOperations TmpImportRelationshipsOperations { get; set; }
		public ITmpImportRelationshipsColumnsOperations TmpImportRelationshipsColumnsOperations { get; set; }
		public ILinkedSourcesOperations LinkedSourcesOperations { get; set; }
		public IIgnoredObjectsOperations IgnoredObjectsOperations { get; set; }
		public ITmpImportDependenciesOperations TmpImportDependenciesOperations { get; set; }
		/// <summary>
		/// Every operations object gets the same context instance, so writes made through one are
		/// visible to the others and join the same transaction.
		/// </summary>
		public ImportUnitOfWork(RepositoryDbContext context)
		{
			this.Context = context;
			this.ObjectsOperations = new ObjectsOperations(context);
			this.TablesOperations = new TablesOperations(context);
			this.ProceduresOperations = new ProceduresOperations(context);
			this.ReportsOperations = new ReportsOperations(context);
			this.TmpImportObjectsOperations = new TmpImportObjectsOperations(context);
			this.TmpImportColumnsOperations = new TmpImportColumnsOperations(context);
			this.TmpImportParametersOperations = new TmpImportParametersOperations(context);
			this.TmpImportTriggersOperations = new TmpImportTriggersOperations(context);
			this.TmpImportUniqueConstraintsOperations = new TmpImportUniqueConstraintsOperations(context);
			this.TmpImportUniqueConstraintsColumnsOperations = new TmpImportUniqueConstraintsColumnsOperations(context);
			this.TmpImportRelationshipsOperations = new TmpImportRelationshipsOperations(context);
			this.TmpImportRelationshipsColumnsOperations = new TmpImportRelationshipsColumnsOperations(context);
			this.LinkedSourcesOperations = new LinkedSourcesOperations(context);
			this.IgnoredObjectsOperations = new IgnoredObjectsOperations(context);
			this.TmpImportDependenciesOperations = new TmpImportDependenciesOperations(context);
		}

		/// <summary>
		/// Disposing the context ends it for all the operations objects that hold it.
		/// </summary>
		public void Dispose()
		{
			Context.Dispose();
		}

		public IDbContextTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			// If a transaction is already open it is returned as is and the requested isolation
			// level is ignored, so nested calls join the outer transaction instead of failing.
			return Context.Database.CurrentTransaction ?? Context.Database.BeginTransaction(isolationLevel);
		}
		
		public void CommitTransaction()
		{
			// Does nothing when no transaction is open.
			Context.Database.CurrentTransaction?.Commit();
		}

		public void RollbackTransaction()
		{
			// Rolls back only when a transaction exists and its underlying database transaction
			// still reports a connection. If either is missing, the call does nothing.
			if (Context.Database.CurrentTransaction != null && Context.Database.CurrentTransaction.GetDbTransaction()?.Connection != null)
			{
				Context.Database.CurrentTransaction?.Rollback();
			}
		}
	}
}
